/*
 * Tracks the open popup GameObjects in a list, and exposes the instance that last ran Awake
 * through a static field. ShowPopUp and HidePopUp move each popup's direct children between the
 * "Default" and "Hide" layers without destroying them. CleareList destroys the popups and empties
 * the list. EnableInput forwards to the ScreenManager.
 */
using UnityEngine;
using System.Collections.Generic;
public class PopupManger : MonoBehaviour {

    public static PopupManger instance;
  public  ScreenManager _ScreenManager;
    public ScreenManager _PopUpSubScreen;
    public List<GameObject> mlistcurrentPopUps = new List<GameObject>();
    
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }
    void Start()
    {

    }   
    void Update()
    {
        

    }
    public void CreatePopUp(PopUpType pePopUptype)
    {
        switch (pePopUptype)
        {
            case PopUpType.HiScore:
                break;
           
            default:
                break;
           
        }
        
    }

    public void AddToList(GameObject obj)
    {
        mlistcurrentPopUps.Add(obj);
    }
    public void RemoveFromList(GameObject obj)
    {
        mlistcurrentPopUps.Remove(obj);
    }
    public void CleareList()
    {
        int count = mlistcurrentPopUps.Count;
        // Walks backwards so RemoveAt never shifts an entry not yet visited. Null entries are
        // removed without calling Destroy.
        for (int i = count - 1; i >= 0; i--)
        {
            if (mlistcurrentPopUps[i] != null)
            {
                Destroy(mlistcurrentPopUps[i]);
            }
            mlistcurrentPopUps.RemoveAt(i);
        }

    }
    public void HidePopUp()
    {
        int count = mlistcurrentPopUps.Count;
        for (int i = 0; i < count; i++)
        {
            if (mlistcurrentPopUps[i] != null)
            {
                // Only direct children change layer; the popup root and deeper descendants keep
                // theirs.
                foreach (Transform a in mlistcurrentPopUps[i].transform)
                {
                    a.gameObject.layer = LayerMask.NameToLayer("Hide");
                }
            }
        }
    }
    public void ShowPopUp()
    {
        int count = mlistcurrentPopUps.Count;
        for (int i = 0; i < count; i++)
        {
            if (mlistcurrentPopUps[i] != null)
            {
                foreach (Transform a in mlistcurrentPopUps[i].transform)
                {
                    a.gameObject.layer = LayerMask.NameToLayer("Default");
                }
            }
        }
    }

    public void EnableInput(bool istrue)
    {
        if (istrue)
        {
            _ScreenManager.EnableInput();
        }
        else
        {
            _ScreenManager.DisableInput();
        }
    }
}
