/// <summary>
/// Declared by the game, no member of it is used yet.
/// </summary>
public enum eCrayonType
{
}
