/// <summary>
/// Identifies the OK and Cancel buttons of a dialog.
/// </summary>
public enum ID_BUTTON
{
    ID_OK,
    ID_CANCEL,
}
