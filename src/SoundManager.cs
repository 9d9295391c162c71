using UnityEngine;

/// <summary>
/// The match's sounds: background music, one-shot effects and the player's running loop. Nothing is heard here; what
/// plays is kept.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public string curBGM = string.Empty;
    public string curSFX = string.Empty;
    public bool isPlayerRunSFX;

    public void GenerateAndPlayAuidoSFX(string path)
    {
        curSFX = path;
    }

    public void StopAudioSFX()
    {
        curSFX = string.Empty;
    }

    public void PlayAudioPlayerRunSFX()
    {
        isPlayerRunSFX = true;
    }

    public void StopAudioPlayerRunSFX()
    {
        isPlayerRunSFX = false;
    }

    public void StopAuioBGM()
    {
        curBGM = string.Empty;
    }
}
