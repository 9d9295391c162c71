/*
 * Shows the agreement text with padded heading lines, measured after layout settles, and handles
 * the close and continue buttons. Close hides this panel and shows IsAgreePanel. Continue stores
 * the gdpr flag in PlayerPrefs and calls UIWelcome's automatic login. Update shows AriseHandle
 * only while more than one touch is down and the first is over UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UserAgreementPanel : MonoBehaviour {

    public GameObject IsAgreePanel;
    public GameObject AriseHandle;
    public Text contentText;
    public Image titleBG1;
    public Image titleBG2;
    public Image spaceBG;
    public GameObject scrollView;
    public Text spaceText;
    public UIWelcome uiWelcome;
	// Use this for initialization
	void Start () {
        AriseHandle.SetActive(false);
        spaceText.text = "　";
        StartCoroutine(AdaptationLayout());

        
    }

    IEnumerator AdaptationLayout()
    {
        // The short wait lets layout assign the rect widths before they are measured.
        yield return new WaitForSeconds(0.05f);

        var scrollW = scrollView.GetComponent<RectTransform>().rect.width;

        var spaceW = spaceBG.GetComponent<RectTransform>().rect.width;
        var titleW1 = titleBG1.GetComponent<RectTransform>().rect.width;
        var titleW2 = titleBG2.GetComponent<RectTransform>().rect.width;

        // Each padding count is half the spare width, measured in space widths. Scroll 600, title
        // 200 and space 20 give 10, so the loop appends 10 spaces. A fraction such as 9.5 also
        // gives 10 iterations.
        var tabStrNum1 = (scrollW - titleW1) / spaceW / 2;
        var tabStrNum2 = (scrollW - titleW2) / spaceW / 2;

        var sb = new System.Text.StringBuilder();
        for (int i = 0; i < tabStrNum1; i++)
        {
            sb.Append("　");
        }
        var gdprStr = EldaTec.Localization.Get("IDS_DES_GDPR").Replace("[t1]", sb.ToString());
        sb.Remove(0, sb.Length);
        for (int i = 0; i < tabStrNum2; i++)
        {
            sb.Append("　");
        }
        gdprStr = gdprStr.Replace("[t2]", sb.ToString());
        // Turns literal backslash-n sequences in the localized text into real line breaks.
        gdprStr = gdprStr.Replace("\\n", "\n");
        contentText.text = gdprStr;
    }
    // Update is called once per frame
    void Update()
    {
        // The handle updates only when the first touch is over a UI element. It then shows only
        // for multi-touch.
        if (Input.touchCount > 0 && EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
        {
            AriseHandle.SetActive(Input.touchCount > 1);
        }
    }
    public void CloseBtnClick()
    {
        gameObject.SetActive(false);
        IsAgreePanel.SetActive(true);
    }
    public void ContinueBtnClick()
    {
        PlayerPrefs.SetInt("gdpr", 1);
        gameObject.SetActive(false);
        uiWelcome.AutoLoginGDPR();
    }
}
