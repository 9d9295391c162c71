/*
 * Confirmation dialog. Close hides it and shows AboutPanel, Cancel only hides it, and Restore
 * stores collect data through a singleton manager and then exits the game.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoCode;

public class CollectPanel : MonoBehaviour
{
    public GameObject AboutPanel;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CloseBtnClick()
    {
        this.gameObject.SetActive(false);
        AboutPanel.SetActive(true);
    }

    public void CancelBtnClick()
    {
        this.gameObject.SetActive(false);
    }

    public void ReStoreBtnClick()
    {
        Singleton<MopubADManager>.Instance.SetCollectData();
        Utils.ExitGame();
    }
}
