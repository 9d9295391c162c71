/// <summary>
/// Keys of RoleData.propDict; Hp is the only key, with value 0.
/// </summary>
public enum RolePropKey
{
    Hp,
}
