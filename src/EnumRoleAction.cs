/// <summary>
/// Role actions. Actor compares these by value, so FORWARD through BACKWARD must stay 5 to 6.
/// </summary>
public enum EnumRoleAction
{
    IDLE = 0,
    RUN = 1,
    ROLL = 2,
    CAST = 3,
    ATK_SNIPER_START = 4,
    FORWARD = 5,
    BACKWARD = 6,
    ATTACK = 7,
    CURE = 20,
}
