/// <summary>
/// Where an attack's direction comes from: none, or the joystick.
/// </summary>
public enum EnumAttackDir
{
    None,
    Joystick,
}
