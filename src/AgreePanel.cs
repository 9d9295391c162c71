/*
 * Agreement screen: agreeing hides this panel and shows the assigned user panel, and exit calls
 * the game's exit routine.
 */
using UnityEngine;

public class AgreePanel : MonoBehaviour {
    public GameObject UserAPanel;
    void Start () {

    }


    void Update () {

    }

    public void ExitBtnClick () {
        Utils.ExitGame ();
    }

    public void AgreeBtnClick () {
        gameObject.SetActive (false);
        UserAPanel.SetActive (true);
    }
}
