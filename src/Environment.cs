/// <summary>
/// The look of the track PathHandler lays. None is the saved value before any choice.
/// </summary>
public enum Environment
{
    None,
    City,
    Forest,
    Desert,
    Hilli
}
