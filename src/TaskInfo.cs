/*
 * Fills one recycled scroller row for a task: its localized title and description, up to four
 * reward slots, the progress count, and which of the go-to, claim or finished controls shows.
 * DayToDayPanel calls ShowTaskInfoData from GetCellView with the task's local data and its whole
 * server list. The row keeps that list and the task id, so its claim button can mark the entry
 * claimed and ask the parent panel, found in Start, to send the claim. Rows are reused for other
 * tasks, so each call rewrites every slot, text and button it controls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ProtoBuf;
using ProtoCode;
using EldaTec;

public class TaskInfo : EnhancedUI.EnhancedScroller.EnhancedScrollerCellView
{
    public delegate void TaskInfoDelegate(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cell);
    public TaskInfoDelegate selected;
    public Text title;
    public Text taskDescription;
    /// <summary>
    /// Reward slots 1 to 4, left to right. Their images and texts are named after exp, activity,
    /// gold and diamond, but each holds whatever reward is packed into that slot.
    /// </summary>
    public GameObject awardPanel1;
    public GameObject awardPanel2;
    public GameObject awardPanel3;
    public GameObject awardPanel4;
    public Image expImage;
    public Image actImage;
    public Image goldImage;
    public Image masImage;
    public Text expText;
    public Text actText;
    public Text goldText;
    public Text masText;
    public Text ProgressNumber;
    public GameObject receiveButton;
    public GameObject goToButton;
    public GameObject realyFinish;
    /// <summary>
    /// Same list object as the panel's taskServe, so a state change made here is seen by the panel
    /// and by every other row.
    /// </summary>
    public List<ProtoCode.TaskInfo> changeTasks = new List<ProtoCode.TaskInfo>();
    /// <summary>
    /// Found in Start by searching up the hierarchy. The row must sit under a DayToDayPanel for its
    /// claim button to work.
    /// </summary>
    public DayToDayPanel dayToDayPanel;
    public int taskType;
    /// <summary>
    /// Id of the task this row shows now; OnClickReceive claims this id.
    /// </summary>
    public int taskId;
    void Start()
    {
        dayToDayPanel = this.gameObject.GetComponentInParent<DayToDayPanel>();
    }
    /// <summary>
    /// Nonzero rewards are packed into the slots from the left in the order exp, activity, money,
    /// diamond, and the slots left over on the right are hidden; each mix of zero and nonzero
    /// amounts has its own branch. For example, exp 0, activity 10, money 0 and diamond 5 puts the
    /// activity in slot 1 and the diamond in slot 2, and hides slots 3 and 4.
    /// </summary>
    public void ShowTaskInfoData(TaskData taskData, List<ProtoCode.TaskInfo> taskInfos, int type)
    {
        bool isMissing = true;
        changeTasks = taskInfos;
        title.text = Localization.Get(taskData.questName);
        taskDescription.text = Localization.Get(taskData.questDes);

        // With exp present it takes slot 1, and the other rewards pack from slot 2 onward.
        if (taskData.exp != 0)
        {
            ShowExp(taskData);
            if (taskData.activeValue != 0)
            {
                ShowAct(taskData);
                if (taskData.money != 0)
                {
                    ShowGold(taskData);
                    if (taskData.diamond != 0)
                    {
                        ShowMas(taskData);
                    }
                    else
                    {
                        awardPanel4.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // No money: a diamond reward moves up into slot 3, and slot 4 is hidden.
                    if (taskData.diamond != 0)
                    {
                        goldImage.overrideSprite = Resources.Load("UI/Task/zuanshi", typeof(Sprite)) as Sprite;
                        // The shown text is the localization lookup of "X" followed by the amount;
                        // 5 diamonds look up the key "X5".
                        goldText.text = Localization.Get("X" + taskData.diamond.ToString());
                        awardPanel3.SetActive(true);
                        awardPanel4.gameObject.SetActive(false);
                    }
                    else
                    {
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // No activity: money and then diamond fill slot 2 onward.
                if (taskData.money != 0)
                {
                    actImage.overrideSprite = Resources.Load("UI/Task/jin-bi", typeof(Sprite)) as Sprite;
                    actText.text = Localization.Get("X" + taskData.money.ToString());
                    awardPanel2.SetActive(true);
                    if (taskData.diamond != 0)
                    {
                        goldImage.overrideSprite = Resources.Load("UI/Task/zuanshi", typeof(Sprite)) as Sprite;
                        goldText.text = Localization.Get("X" + taskData.diamond.ToString());
                        awardPanel3.SetActive(true);
                        awardPanel4.gameObject.SetActive(false);
                    }
                    else
                    {
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (taskData.diamond != 0)
                    {
                        actImage.overrideSprite = Resources.Load("UI/Task/zuanshi", typeof(Sprite)) as Sprite;
                        actText.text = Localization.Get("X" + taskData.diamond.ToString());
                        awardPanel2.SetActive(true);
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                    else
                    {
                        awardPanel2.SetActive(false);
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                }
            }
        }
        else
        {
            // Without exp everything packs from slot 1, so slot 1 shows whichever of activity,
            // money or diamond is the first nonzero.
            if (taskData.activeValue != 0)
            {
                expImage.overrideSprite = Resources.Load("UI/Task/dian", typeof(Sprite)) as Sprite;
                expText.text = Localization.Get("X" + taskData.activeValue.ToString());
                awardPanel1.SetActive(true);
                if (taskData.money != 0)
                {
                    actImage.overrideSprite = Resources.Load("UI/Task/jin-bi", typeof(Sprite)) as Sprite;
                    actText.text = Localization.Get("X" + taskData.money.ToString());
                    awardPanel2.SetActive(true);
                    if (taskData.diamond != 0)
                    {
                        goldImage.overrideSprite = Resources.Load("UI/Task/zuanshi", typeof(Sprite)) as Sprite;
                        goldText.text = Localization.Get("X" + taskData.diamond.ToString());
                        awardPanel3.SetActive(true);
                        awardPanel4.gameObject.SetActive(false);
                    }
                    else
                    {
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (taskData.diamond != 0)
                    {
                        actImage.overrideSprite = Resources.Load("UI/Task/zuanshi", typeof(Sprite)) as Sprite;
                        actText.text = Localization.Get("X" + taskData.diamond.ToString());
                        awardPanel2.SetActive(true);
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                    else
                    {
                        awardPanel2.SetActive(false);
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                if (taskData.money != 0)
                {
                    expImage.overrideSprite = Resources.Load("UI/Task/jin-bi", typeof(Sprite)) as Sprite;
                    expText.text = Localization.Get("X" + taskData.money.ToString());
                    awardPanel1.SetActive(true);
                    if (taskData.diamond != 0)
                    {
                        actImage.overrideSprite = Resources.Load("UI/Task/zuanshi", typeof(Sprite)) as Sprite;
                        actText.text = Localization.Get("X" + taskData.diamond.ToString());
                        awardPanel2.SetActive(true);
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                    else
                    {
                        awardPanel2.SetActive(false);
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (taskData.diamond != 0)
                    {
                        expImage.overrideSprite = Resources.Load("UI/Task/zuanshi", typeof(Sprite)) as Sprite;
                        expText.text = Localization.Get("X" + taskData.diamond.ToString());
                        awardPanel1.SetActive(true);
                        awardPanel2.SetActive(false);
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                    else
                    {
                        // No rewards at all: every slot is hidden.
                        awardPanel1.SetActive(false);
                        awardPanel2.SetActive(false);
                        awardPanel3.SetActive(false);
                        awardPanel4.gameObject.SetActive(false);
                    }
                }
            }
        }

        // Status comes from the server entry with the same id, and if several match, the last one
        // wins. State 0 shows go-to, 1 claim and 2 finished. A curCount of 3 against a count of 5
        // prints 3/5, with the 3 in green.
        for (int i = 0; i < taskInfos.Count; i++)
        {
            var serverTask = taskInfos[i];
            if (serverTask.id == taskData.id)
            {
                ProgressNumber.text = "<color=#46B949>" + serverTask.curCount.ToString() + "</color>/" + taskData.count.ToString();
                receiveButton.SetActive(serverTask.state == 1);
                goToButton.SetActive(serverTask.state == 0);
                realyFinish.SetActive(serverTask.state == 2);
                isMissing = false;
            }
        }
        // A task with no server entry is shown as not started: 0 of its count, with the go-to
        // button.
        if (isMissing)
        {
            ProgressNumber.text = "<color=#46B949>" + 0.ToString() + "</color>/" + taskData.count.ToString();
            receiveButton.SetActive(false);
            goToButton.SetActive(true);
            realyFinish.SetActive(false);
        }
        taskType = type;
        taskId = taskData.id;
    }
    /// <summary>
    /// ShowExp, ShowAct, ShowGold and ShowMas each fill the slot their name matches. They are
    /// called only when every earlier reward in the order is also present, so each reward lands in
    /// its own slot.
    /// </summary>
    void ShowExp(TaskData taskData)
    {
        expImage.overrideSprite = Resources.Load("UI/Task/youqitong", typeof(Sprite)) as Sprite;
        expText.text = Localization.Get("X" + taskData.exp.ToString());
        awardPanel1.SetActive(true);
    }
    void ShowAct(TaskData taskData)
    {
        actImage.overrideSprite = Resources.Load("UI/Task/dian", typeof(Sprite)) as Sprite;
        actText.text = Localization.Get("X" + taskData.activeValue.ToString());
        awardPanel2.SetActive(true);
    }
    void ShowGold(TaskData taskData)
    {
        goldImage.overrideSprite = Resources.Load("UI/Task/jin-bi", typeof(Sprite)) as Sprite;
        goldText.text = Localization.Get("X" + taskData.money.ToString());
        awardPanel3.SetActive(true);
    }
    void ShowMas(TaskData taskData)
    {
        masImage.overrideSprite = Resources.Load("UI/Task/zuanshi", typeof(Sprite)) as Sprite;
        masText.text = Localization.Get("X" + taskData.diamond.ToString());
        awardPanel4.SetActive(true);
    }
    /// <summary>
    /// Switches the row to finished and sets the shared server entry to state 2 before the server
    /// answers, so a redraw of this row keeps it finished. ClickSendMessage then moves the task to
    /// the bottom and reloads the scroller; Start must have found dayToDayPanel first.
    /// </summary>
    public void OnClickReceive()
    {
        receiveButton.SetActive(false);
        realyFinish.SetActive(true);
        for (int i = 0; i < changeTasks.Count; i++)
        {
            if (changeTasks[i].id == taskId)
            {
                changeTasks[i].state = 2;
            }
        }

        dayToDayPanel.ClickSendMessage(2, taskId);
    }
    /// <summary>
    /// Opens the EnumUIType.Main screen through UIManager.
    /// </summary>
    public void OnClickGoTo()
    {
        Singleton<UIManager>.Instance.OpenUI(EnumUIType.Main);
    }

}
