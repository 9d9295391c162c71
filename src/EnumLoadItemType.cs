/// <summary>
/// Which timed load CureInfo is running: a cure or a box.
/// </summary>
public enum EnumLoadItemType
{
    Cure,
    Box,
}
