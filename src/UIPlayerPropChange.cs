/*
 * Shows a player value with a floating change amount. RefreshProp is subscribed to PlayerData's
 * OnRefreshPlayerInfoCallback from Awake until OnDestroy. It writes the value and the signed
 * change, then a coroutine holds the change for one second and fades its alpha from 1 to 0 over
 * half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIPlayerPropChange : MonoBehaviour {
    public UILabel propNum;
    public UILabel propChangeNum;

    TweenAlpha tweenAlpha;

    int curPropNum;
    int changePropNum;
    void Awake () {
        PlayerData.Instance.OnRefreshPlayerInfoCallback += RefreshProp;
        tweenAlpha = propChangeNum.GetComponent<TweenAlpha> ();
    }

    void Start () {

    }

    public void RefreshProp (int curPropNum, int changePropNum) {
        this.curPropNum = curPropNum;
        this.changePropNum = changePropNum;
        propNum.text = curPropNum.ToString ();
        propChangeNum.alpha = 1;
        // A change of 0 falls to the else branch and shows "-0".
        if (changePropNum > 0) {
            propChangeNum.text = "+" + changePropNum;
        } else {
            propChangeNum.text = "-" + Mathf.Abs (changePropNum);
        }
        // Stopping earlier coroutines restarts the one-second hold, so rapid changes each stay
        // fully visible before the fade.
        StopAllCoroutines ();
        StartCoroutine (HideChangeProp ());
    }

    IEnumerator HideChangeProp () {
        yield return new WaitForSeconds (1);
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.duration = 0.5f;
        tweenAlpha.ResetToBeginning ();
        tweenAlpha.Play ();
    }

    /// <summary>
    /// Resets the value label to the player's gold.
    /// </summary>
    public void ChangePropOver () {
        propNum.text = PlayerData.Instance.gold.ToString ();
    }

    void Update () {

    }

    void OnDestroy () {
        PlayerData.Instance.OnRefreshPlayerInfoCallback -= RefreshProp;
    }
}
