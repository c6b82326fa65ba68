/*
 * Sends warning text to Unity's console through Debug.LogWarning.
 */
using UnityEngine;

public static class Log
{
    public static void Warning(string _text)
    {
        Debug.LogWarning(_text);
    }
}
