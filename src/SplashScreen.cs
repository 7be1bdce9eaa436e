/*
 * Splash screen that initializes its GUI items, waits five seconds, requests a full-screen ad,
 * then loads the GamePlay scene.
 */
using System.Collections;
using UnityEngine;

public class SplashScreen : GUIItemsManager {
    public float runningTime;

    private void Start()
    {
        base.Init();
        StartCoroutine(LoadMainMenu());
    }

    private void Update()
    {
    }

    public override void OnEntryAnimationCompleted()
    {
    }

    private IEnumerator LoadMainMenu()
    {
        // Real-time wait started from Start; the ad request and scene load both run after it.
        yield return new WaitForSeconds(5f);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
        Application.LoadLevel("GamePlay");
    }
}
