/// <summary>
/// Bot kinds with fixed numbers: Normal 0, Insidious 1, Brave 2.
/// </summary>
public enum EnumRobotType
{
    Normal = 0,
    Insidious = 1,
    Brave = 2,
}
