/// <summary>
/// The steps a bot's AI may take, from Idel to Attack.
/// </summary>
public enum EnumAIAction
{
    Idel,
    MoveGrass,
    SearchRole,
    Roll,
    MoveSafeZone,
    Attack,
}
