/// <summary>
/// Item refresh groups an ItemPosInfo names: Normal 0, Guide 1.
/// </summary>
public enum EnumRefreshID
{
    Normal = 0,
    Guide = 1,
}
