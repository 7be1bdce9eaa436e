using UnityEngine;

/// <summary>
/// Once started, moves the item to _EndPos (read each frame) at _Speed viewport units a second.
/// </summary>
public class MenuItemEntryAnim : MonoBehaviour
{
    public Vector3 _EndPos;
    public float _Speed = 3f;

    private bool mbMoving;

    #region Properties
    /// <summary>
    /// False only while the entry is under way.
    /// </summary>
    public bool HasArrived
    {
        get
        {
            return !mbMoving;
        }
    }
    #endregion

    public void StartEntry()
    {
        mbMoving = true;
    }

    private void Update()
    {
        if (mbMoving)
        {
            transform.position = Vector3.MoveTowards(transform.position, _EndPos, _Speed * Time.deltaTime);
            mbMoving = transform.position != _EndPos;
        }
    }
}
