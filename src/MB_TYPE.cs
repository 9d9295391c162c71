/// <summary>
/// A message box kind; MB_SCALE_TEXT is its one member.
/// </summary>
public enum MB_TYPE
{
    MB_SCALE_TEXT,
}
