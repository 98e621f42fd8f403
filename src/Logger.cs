/*
 * Writes a log line tagged with its area; errors go to the error log.
 */
using UnityEngine;

public static class Logger
{
    public static void Log(LogMode _mode, LoggerLogType _type, params object[] _message)
    {
        string line = string.Format("[{0}] {1}", _type, string.Concat(_message));
        if (_mode == LogMode.Error)
        {
            Debug.LogError(line);
        }
        else
        {
            Debug.Log(line);
        }
    }
}
