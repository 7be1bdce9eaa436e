/// <summary>
/// The trucks in the order of their index: InitialCarProperties casts 0 to 5 to this type.
/// </summary>
public enum CarType
{
    RedMonster,
    YellowMonster,
    GreenMonster,
    BlueMonster,
    BlueMonster1,
    BlueMonster2
}
