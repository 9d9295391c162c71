/// <summary>
/// Tells the move joystick apart from the skill joystick.
/// </summary>
public enum EnumJoystickType
{
    Move,
    Skill,
}
