/// <summary>
/// Two tutorial kinds, named Title and Game.
/// </summary>
public enum GuideType
{
    Title,
    Game,
}
