/*
 * Loads a scene in the background.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public static class SceneLoader
{
    public static AsyncOperation LoadSceneAsync(string _sceneName, LoadSceneMode _mode)
    {
        Logger.Log(LogMode.Normal, LoggerLogType.Loading, "loading scene ", _sceneName);
        return SceneManager.LoadSceneAsync(_sceneName, _mode);
    }
}
