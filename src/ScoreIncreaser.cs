/*
 * Flying score pop-up. Its entry animation ends at the HUD multiplier text, and on arrival it
 * destroys itself and has the HUD refresh and pulse the multiplier.
 */
using UnityEngine;

public class ScoreIncreaser : GUIItemsManager 
{
    public GUIText _ScoreIncreasor;
    void Start()
    {
        Init();
        // With no HUD instance, the entry animation keeps the end position it already has.
        if (GamePlayScreenManager.instance!=null)
        {
            _ScoreIncreasor.GetComponent<MenuItemEntryAnim>()._EndPos = GamePlayScreenManager.instance._multiplierValue.transform.position;  
        }
    }
    void Update()
    {
    }

    // destroying object
    public override void OnEntryAnimationCompleted()
    {
        Destroy(this.gameObject);
        GamePlayScreenManager.instance.UpdateMultiplier();
        GamePlayScreenManager.instance.ChangeFonSize();
    }
}
