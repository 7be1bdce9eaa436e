/// <summary>
/// An item that ignores taps while disabled.
/// </summary>
public class GUIItemButton : GUIItem
{
    private bool mbDisabled;

    #region Properties
    protected override bool IsTappable
    {
        get
        {
            return !mbDisabled;
        }
    }
    #endregion

    public void setDisabled(bool pbDisabled)
    {
        mbDisabled = pbDisabled;
    }
}
