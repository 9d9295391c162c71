/// <summary>
/// Names the UI screens, from Main through Setting.
/// </summary>
public enum EnumUIType
{
    Main,
    Store,
    Rank,
    Vitality,
    Task,
    Setting,
}
