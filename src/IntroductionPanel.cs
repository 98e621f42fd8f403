using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

/// <summary>
/// Plays the intro video, then loads the Main scene. The load starts when the video ends, on the
/// first touch or key press, or at once when no video player is assigned.
/// </summary>
public class IntroductionPanel : BasePanel
{
    [SerializeField]
    private VideoPlayer videoPlayer;

    private bool skipVideo = true;

	protected override void Awake()
	{
		base.Awake();
		// Input-based closing is blocked for this panel, so taps reach Update's skip check
		// instead.
		blockInputClose = true;
	}
	void Start ()
    {
        skipVideo = true;
        if (videoPlayer != null)
        {
            videoPlayer.loopPointReached += OnVideoEnd;
            videoPlayer.Play(); 
        } else
        {
            StartCoroutine(LoadNextScene()); 
        }        
    }

    void OnVideoEnd(VideoPlayer source)
    {
        StartCoroutine(LoadNextScene());
    }

    void Update()
    {
        // The flag is cleared when a load starts, so a touch or key press can't start another.
        if (skipVideo && (Input.touchCount > 0 || Input.anyKey))
        {
            StartCoroutine(LoadNextScene()); 
        }
    }

    IEnumerator LoadNextScene()
    {
        skipVideo = false;
        if (videoPlayer != null)
        {
            // The video is paused so it stops during the async load of Main, which replaces the
            // current scene.
            videoPlayer.Pause();  
        } 
        yield return SceneManager.LoadSceneAsync ("Main", LoadSceneMode.Single);
        Logger.Log (LogMode.Normal, LoggerLogType.Loading, "main scene loaded");

    }


}
