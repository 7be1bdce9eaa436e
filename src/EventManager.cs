/*
 * Hub for game-flow events plus a static list of spawned objects. GameStartTrigger, HomeTrigger
 * and GameOverTrigger destroy every non-null object in ActiveObjects, empty the list, then raise
 * their event. ResumeTrigger and PauseTrigger only raise. If no handler is attached, the list
 * stays as it is and a message is logged. Awake turns the component off; all work goes through
 * static members.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventManager : MonoBehaviour {
    /// <summary>
    /// A static list, so it keeps its contents across scene loads until a trigger clears it.
    /// </summary>
    private static List<GameObject> _activeObjects = new List<GameObject>();
    public static bool _IsGameOver = false;

    public static event EventManager.GameEvent GameStart;
    public static event EventManager.GameEvent Home;
    public static event EventManager.GameEvent GameOver;
    public static event EventManager.GameEvent Resume;
    public static event EventManager.GameEvent Pause;

    public static List<GameObject> ActiveObjects
    {
        get
        {
            return EventManager._activeObjects;
        }
        set
        {
        }
    }

    private void Awake()
    {
        this.enabled = false;
    }

    public static void GameStartTrigger()
    {
        if (EventManager.GameStart != null)
        {
            if (EventManager.ActiveObjects.Count > 0)
            {
                foreach (GameObject gameObject in EventManager.ActiveObjects)
                {
                    // Objects already destroyed elsewhere compare equal to null in Unity, so they
                    // are skipped.
                    if (gameObject != null)
                        UnityEngine.Object.Destroy(gameObject);
                }
            }
            // The list is cleared before the event fires, so handlers that add new objects start
            // from an empty list.
            EventManager.ActiveObjects.Clear();
            EventManager.GameStart();
        }
        else
            Debug.Log("reference is missing");
        // Set even when no GameStart handler ran; GameOverTrigger sets it back to true the same
        // way.
        EventManager._IsGameOver = false;
    }

    public static void HomeTrigger()
    {
        if (EventManager.Home != null)
        {
            if (EventManager.ActiveObjects.Count > 0)
            {
                foreach (GameObject gameObject in EventManager.ActiveObjects)
                {
                    if (gameObject != null)
                        UnityEngine.Object.Destroy(gameObject);
                }
            }
            EventManager.ActiveObjects.Clear();
            EventManager.Home();
        }
        else
            Debug.Log("reference is missing");
    }

    public static void GameOverTrigger()
    {
        if (EventManager.GameOver != null)
        {
            if (EventManager.ActiveObjects.Count > 0)
            {
                foreach (GameObject gameObject in EventManager.ActiveObjects)
                {
                    if (gameObject != null)
                        UnityEngine.Object.Destroy(gameObject);
                }
            }
            EventManager.ActiveObjects.Clear();
            if (EventManager.GameOver != null)
                EventManager.GameOver();
        }
        else
            Debug.Log("reference is missing");
        EventManager._IsGameOver = true;
    }

    public static void ResumeTrigger()
    {
        if (EventManager.Resume != null)
            EventManager.Resume();
        else
            Debug.Log("reference is missing");
    }

    public static void PauseTrigger()
    {
        if (EventManager.Pause != null)
            EventManager.Pause();
        else
            Debug.Log("reference is missing");
    }

    public delegate void GameEvent();
}
