using UnityEngine;

/// <summary>
/// A tap (pressed and released on its own GUITexture or GUIText while its screen takes input)
/// goes to its manager's OnSelectedEvent.
/// </summary>
public class GUIItem : MonoBehaviour
{
    /// <summary>
    /// Set by GUIItemsManager.Init.
    /// </summary>
    public GUIItemsManager _Manager;

    private bool mbPressed;

    #region Properties
    protected virtual bool IsTappable
    {
        get
        {
            return true;
        }
    }
    #endregion

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            mbPressed = IsTouched();
        }
        if (Input.GetMouseButtonUp(0))
        {
            bool bTapped = mbPressed && IsTouched() && IsTappable;
            mbPressed = false;
            if (bTapped)
            {
                _Manager.OnSelectedEvent(this);
            }
        }
    }

    /// <summary>
    /// Checked at press and release, so a press made while input was off is no tap.
    /// </summary>
    private bool IsTouched()
    {
        Vector3 point = Input.mousePosition;
        return _Manager != null && (_Manager._screenManager == null || _Manager._screenManager.IsInputEnabled)
            && ((guiTexture != null && guiTexture.HitTest(point)) || (guiText != null && guiText.HitTest(point)));
    }
}
