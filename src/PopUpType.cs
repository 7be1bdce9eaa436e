/// <summary>
/// An enum with a single member, HiScore; nothing more is declared.
/// </summary>
public enum PopUpType
{
    HiScore
}
