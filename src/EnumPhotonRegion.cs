/// <summary>
/// Photon server regions with fixed numbers: Eu 0, Us 1, Asia 2.
/// </summary>
public enum EnumPhotonRegion
{
    Eu = 0,
    Us = 1,
    Asia = 2,
}
