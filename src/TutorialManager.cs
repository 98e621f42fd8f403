/*
 * Runs the tutorial steps, saves which step the player is in so MainController can resume it, and
 * sends the tutorial events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TutorialManager
{
    private const string TUTORIAL_STEP_KEY = "tutorial_step";

    private static BaseTutorialStep currentStep;

    public static void StartTutorial(BaseTutorialStep _step)
    {
        currentStep = _step;
        PlayerPrefs.SetString(TUTORIAL_STEP_KEY, _step.GetType().Name);
        PlayerPrefs.Save();
        _step.StartStep();
    }

    /// <summary>
    /// Starts again the step the player was in when the game was left.
    /// </summary>
    public static void ResumeTutorial()
    {
        string savedStep = PlayerPrefs.GetString(TUTORIAL_STEP_KEY, null);
        if (!string.IsNullOrEmpty(savedStep))
        {
            StartTutorial((BaseTutorialStep)Activator.CreateInstance(Type.GetType(savedStep)));
        }
    }

    public static void OnTutorialComplited(BaseTutorialStep _step)
    {
        if (currentStep == _step)
        {
            currentStep = null;
            PlayerPrefs.SetString(TUTORIAL_STEP_KEY, string.Empty);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Sends the event to the server when the player is logged in.
    /// </summary>
    public static void CheckToSendTutorialEvent(string _eventName)
    {
        if (!AccountManager.UserLogedIn)
        {
            return;
        }
        PlayfabWrapper.PostCustomEvent(_eventName, new Dictionary<string, object>(), null, error => AccountManager.ProcessError(error, _eventName + " failed", null));
    }

    public static void CheckToStartESportStep2Tutorial()
    {
        // The e-sports tutorial steps are not in this program, so there is nothing to start.
    }
}
