/*
 * Sends pause, resume and restart signals through static events. Each trigger method raises its
 * event only when a handler is attached, so a call with no subscribers does nothing.
 */
using System;
using UnityEngine;

public class EventHandler : MonoBehaviour {
    public static event EventHandler.GameEventHandler GamePause;
    public static event EventHandler.GameEventHandler GameResume;
    public static event EventHandler.GameEventHandler GameRestart;

    public static void ResumeGame()
    {
        if (EventHandler.GameResume == null)
            return;
        EventHandler.GameResume();
    }

    public static void PauseGame()
    {
        if (EventHandler.GamePause == null)
            return;
        EventHandler.GamePause();
    }

    public static void RestartGame()
    {
        if (EventHandler.GameRestart == null)
            return;
        EventHandler.GameRestart();
    }

    /// <summary>
    /// Handlers take no arguments, so subscribers read any game state from other shared data.
    /// </summary>
    public delegate void GameEventHandler();
}
