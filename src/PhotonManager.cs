using UnityEngine;

/// <summary>
/// The Photon session for matches, kept over every scene.
/// </summary>
public class PhotonManager : MonoBehaviour
{
    public static PhotonManager instance;

    void Awake()
    {
        instance = this;
    }

    public void Connect()
    {
        Debug.Log("[PhotonManager] Connect " + PlayerData.Instance.photonAppId);
    }
}
