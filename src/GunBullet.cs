/// <summary>
/// A gun's bullet; the bazooka fires one too.
/// </summary>
public class GunBullet : Bullet
{
}
