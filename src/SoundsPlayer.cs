/*
 * Plays the interface sounds. It is made on first use and kept across scenes.
 */
using UnityEngine;

public class SoundsPlayer : MonoBehaviour
{
    private static SoundsPlayer instance;

    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private AudioClip buttonClick;

    public static SoundsPlayer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Instantiate(Resources.Load<SoundsPlayer>("SoundsPlayer"));
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    public void OnButtonClick()
    {
        audioSource.PlayOneShot(buttonClick);
    }
}
