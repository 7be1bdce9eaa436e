/*
 * Shows a crash panel with a random texture and, just over one second after its entry animation
 * ends, opens the Continue screen and counts one revive.
 */
using UnityEngine;

public class CrashedPop : GUIItemsManager
{

    public static CrashedPop instance;
    float startTime;
    bool isTriger;
    public Texture2D[] CrashTextures;
    public GUITexture CrashBGObject;
    void Awake()
    {
        instance = this;
        CrashBGObject.texture = CrashTextures[Random.Range(0, CrashTextures.Length)];
    }

    void Start()
    {
        Init();
    }

    public override void OnEntryAnimationCompleted()
    {
        isTriger = true;
        startTime = Time.time;
    }

    public override void OnSelectedEvent(GUIItem item)
    {
    }

    void Update()
    {
        // Clearing isTriger makes this fire only once per entry animation.
        if (isTriger && Time.time - startTime > 1f)
        {
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Continue");
            DataHadler._ReviveNo++;
            isTriger = false;
        }
    }
}
