using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI获取金币弹框
/// </summary>
public class UIGetGold : MonoBehaviour
{
    /// <summary>
    /// 金币数量
    /// </summary>
    public Text goldLabel;
    /// <summary>
    /// 按钮点击回调
    /// </summary>
    public UIMessageBox.OnClickCallback buttonClicked;

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 初始化内容
    /// </summary>
    /// <param name="gold"></param>
    /// <param name="callback"></param>
    public void InitData(int gold, UIMessageBox.OnClickCallback callback)
    {
        // Displays the amount with an X prefix, so 50 shows as X50.
        goldLabel.text = "X" + gold.ToString();
        this.buttonClicked = callback;
    }

    public void OkOnClick()
    {
        // Hides the shared backdrop before the callback, which may open another popup.
        Singleton<UIMessageBox>.Instance.getGoldBGCanvas.SetActive(false);
        if (this.buttonClicked != null)
        {
            this.buttonClicked(ID_BUTTON.ID_OK);
        }
        Destroy(gameObject);
        // Cleared after Destroy so the callback cannot run twice, since Destroy takes effect at
        // end of frame.
        this.buttonClicked = null;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
