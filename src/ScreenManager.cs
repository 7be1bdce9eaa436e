using UnityEngine;

/// <summary>
/// Shows one screen at a time under itself. A screen is a prefab of _Screens, named by the prefab's
/// name; while input is off, none of its screens take taps or the back key.
/// </summary>
public class ScreenManager : MonoBehaviour
{
    public GameObject[] _Screens;
    /// <summary>
    /// Loaded by Start when not empty.
    /// </summary>
    public string _FirstScreen;
    public string userdata;

    private GameObject mCurrentScreen;
    private string msCurrentScreenName;
    private bool mbInputEnabled = true;

    #region Properties
    public string CurrentScreenName
    {
        get
        {
            return mCurrentScreen == null ? null : msCurrentScreenName;
        }
    }

    public bool IsInputEnabled
    {
        get
        {
            return mbInputEnabled;
        }
    }
    #endregion

    private void Start()
    {
        if (!string.IsNullOrEmpty(_FirstScreen))
        {
            LoadScreen(_FirstScreen);
        }
    }

    /// <summary>
    /// Ends the shown screen (exit positions, OnExitAnimationCompleted, Destroy) and shows the
    /// named one, handing it this manager before its Start runs.
    /// </summary>
    public void LoadScreen(string psScreenName)
    {
        GameObject oldScreen = mCurrentScreen;
        mCurrentScreen = null;
        if (oldScreen != null)
        {
            foreach (MenuItemExitAnim exit in oldScreen.GetComponentsInChildren<MenuItemExitAnim>(true))
            {
                exit.Exit();
            }
            GUIItemsManager oldManager = oldScreen.GetComponent<GUIItemsManager>();
            if (oldManager != null)
            {
                oldManager.OnExitAnimationCompleted();
            }
            Destroy(oldScreen);
        }
        foreach (GameObject prefab in _Screens)
        {
            if (prefab != null && prefab.name == psScreenName)
            {
                mCurrentScreen = (GameObject)Instantiate(prefab);
                msCurrentScreenName = psScreenName;
                mCurrentScreen.transform.parent = transform;
                GUIItemsManager manager = mCurrentScreen.GetComponent<GUIItemsManager>();
                if (manager != null)
                {
                    manager._screenManager = this;
                }
                return;
            }
        }
        Debug.Log("ScreenManager " + name + ": no screen named " + psScreenName);
    }

    public void DisableInput()
    {
        mbInputEnabled = false;
    }

    public void EnableInput()
    {
        mbInputEnabled = true;
    }
}
