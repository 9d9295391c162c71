/// <summary>
/// A role's sex, stored by RoleData.initData; Man is 0, Woman 1.
/// </summary>
public enum RoleSex
{
    Man,
    Woman,
}
