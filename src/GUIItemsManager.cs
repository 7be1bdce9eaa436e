using System.Collections;
using UnityEngine;

/// <summary>
/// Base of every screen: its child items enter, taps on them arrive in OnSelectedEvent and the
/// back key in OnBackButton.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
    public ScreenManager _screenManager;

    /// <summary>
    /// Hands the child items this manager and starts their entry; OnEntryAnimationCompleted
    /// follows once all have arrived, at the earliest next frame.
    /// </summary>
    public void Init()
    {
        foreach (GUIItem item in GetComponentsInChildren<GUIItem>(true))
        {
            item._Manager = this;
        }
        MenuItemEntryAnim[] entries = GetComponentsInChildren<MenuItemEntryAnim>(true);
        foreach (MenuItemEntryAnim entry in entries)
        {
            entry.StartEntry();
        }
        StartCoroutine(WaitForEntry(entries));
    }

    /// <summary>
    /// An entry on a hidden item or a disabled entry cannot move, so it is not waited for.
    /// </summary>
    private IEnumerator WaitForEntry(MenuItemEntryAnim[] pEntries)
    {
        bool bMoving = true;
        while (bMoving)
        {
            yield return null;
            bMoving = false;
            foreach (MenuItemEntryAnim entry in pEntries)
            {
                bMoving |= entry != null && entry.enabled && entry.gameObject.activeInHierarchy && !entry.HasArrived;
            }
        }
        foreach (PostEntryScale pulse in GetComponentsInChildren<PostEntryScale>(true))
        {
            StartCoroutine(pulse.Pulse());
        }
        OnEntryAnimationCompleted();
    }

    public virtual void OnEntryAnimationCompleted()
    {
    }

    public virtual void OnExitAnimationCompleted()
    {
    }

    public virtual void OnSelectedEvent(GUIItem item)
    {
    }

    public virtual void OnBackButton()
    {
    }

    /// <summary>
    /// Turns the back key (Escape) into OnBackButton while this screen's manager takes input.
    /// </summary>
    public void checkUserButtonInput()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && (_screenManager == null || _screenManager.IsInputEnabled))
        {
            OnBackButton();
        }
    }

    private void Update()
    {
        checkUserButtonInput();
    }
}
