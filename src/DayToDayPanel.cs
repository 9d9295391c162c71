/*
 * Drives the daily task page. It loads the quest-type 1 tasks and the chest tiers from
 * DataManager, asks the server for task state over the socket, and lists the tasks in an
 * EnhancedScroller through TaskInfo cells. Replies come in through MessageCenter handlers
 * registered in OnEnable, so the view only changes once a reply arrives. The task reply reorders
 * taskLocal, putting claimable tasks first and claimed tasks last, and refreshes the activity bar
 * and the four chest buttons. Claims go out through ClickSendMessage, with type 1 for a chest and
 * type 2 for a task; the reward reply totals what was earned and passes it to the award panel.
 */
using System;
using System.Collections.Generic;
using ProtoCode;
using EnhancedUI.EnhancedScroller;
using EvroLio;
using UnityEngine;
using UnityEngine.UI;
using EldaTec;
public class DayToDayPanel : MonoBehaviour, IEnhancedScrollerDelegate
{
    public EnhancedScroller enhancedScroller;
    public TaskInfo taskInfoPrefab;
    /// <summary>
    /// Tab now shown. It starts at 1 to match the quest type loaded in Awake, and
    /// OnClickIndexToggle compares against it so a repeat click sends no request.
    /// </summary>
    public int taskType = 1;
    /// <summary>
    /// Local task rows in display order. This is the same list instance TaskList.GetTaskList
    /// returns, so reordering it here also reorders that shared list.
    /// </summary>
    public List<TaskData> taskLocal = new List<TaskData>();
    /// <summary>
    /// Server task states from the last reply. Every cell gets this list by reference, and a cell
    /// changes an entry's state when its claim button is pressed.
    /// </summary>
    public List<ProtoCode.TaskInfo> taskServe = new List<ProtoCode.TaskInfo>();
    /// <summary>
    /// Id of the task whose claim is pending. The reward reply reads it to find what was earned.
    /// </summary>
    public int taskId;
    public GameObject achievementPanel;
    public Text currentProgress;
    public Slider progressBarSlider;
    /// <summary>
    /// Chest tiers from data. Index i drives chest label, button and image i, so this list needs at
    /// least as many entries as those UI lists.
    /// </summary>
    public List<LivenessData> livenessLocal = new List<LivenessData>();
    public List<GameObject> awardButtonList = new List<GameObject>();
    public List<GameObject> awardImageList = new List<GameObject>();
    public List<Text> boxList = new List<Text>();
    public int boxType = 1;
    /// <summary>
    /// Id of the chest last clicked. The chest reward reply matches it against livenessLocal ids.
    /// </summary>
    public int boxId;
    /// <summary>
    /// Chest numbers counted as claimed: the server list from the last task reply, plus each chest
    /// id added when its reward arrives. ShowProgress treats chest i as claimed when this holds i +
    /// 1.
    /// </summary>
    public List<int> boxServe = new List<int>();
    public TaskPanel taskPanel;
    public AwardPanel awardPanel;
    /// <summary>
    /// Unity runs Awake before OnEnable. The delegate and the local tables are therefore in place
    /// before the first request goes out and before any ReloadData.
    /// </summary>
    void Awake()
    {
        enhancedScroller.Delegate = this;
        taskLocal = DataManager.Instance.taskList.GetTaskList(1);
        livenessLocal = DataManager.Instance.livenessList.dataList;
        InitBox();
    }
    /// <summary>
    /// Writes each chest's unlock value into its label. Every chest then starts as an unclaimed
    /// button with its claimed image hidden, until a server reply says otherwise.
    /// </summary>
    void InitBox()
    {
        for (int i = 0; i < boxList.Count; i++)
        {
            boxList[i].text = livenessLocal[i].activeValue.ToString();
        }
        for (int i = 0; i < awardButtonList.Count; i++)
        {
            awardButtonList[i].SetActive(true);
        }
        for (int i = 0; i < awardImageList.Count; i++)
        {
            awardImageList[i].SetActive(false);
        }
    }
    /// <summary>
    /// Handlers are registered before the request is sent so its reply is caught. Each enable
    /// re-requests the current tab.
    /// </summary>
    void OnEnable()
    {
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_GetReward, CallBack_Protobuf_GetReward);
        Singleton<MessageCenter>.Instance.addObsever(ProtocolCommand.protobuf_TaskInfo, CallBack_Protobuf_TaskInfo);


        PlayerData.Instance.OnRefreshPlayerPropCallback += OnRefreshPlayerPropCallback;
        GetTaskData(taskType);
    }
    /// <summary>
    /// The handlers are unregistered only while the MessageCenter instance exists; the player
    /// callback is removed unconditionally.
    /// </summary>
    void OnDisable()
    {
        if (Singleton<MessageCenter>.Instance != null)
        {
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_TaskInfo, CallBack_Protobuf_TaskInfo);
            Singleton<MessageCenter>.Instance.removeObserver(ProtocolCommand.protobuf_GetReward, CallBack_Protobuf_GetReward);
        }
        PlayerData.Instance.OnRefreshPlayerPropCallback -= OnRefreshPlayerPropCallback;

    }
    void OnRefreshPlayerPropCallback()
    {
        taskPanel.RefreshGoldMasonry();
    }
    /// <summary>
    /// 请求获得任务信息
    /// </summary>
    public void GetTaskData(int type)
    {
        // The loading box stays up until CallBack_Protobuf_TaskInfo stops it.
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        C2STaskInfo taskInfoRequest = new C2STaskInfo();
        taskInfoRequest.type = type;
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_TaskInfo, taskInfoRequest);
    }

    /// <summary>
    /// 获得服务器上的任务信息
    /// </summary>
    /// <param name="msgData"></param>
    private void CallBack_Protobuf_TaskInfo(byte[] msgData)
    {
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        var taskInfoReply = SocketManager.ProtoBuf_Deserialize<S2CTaskInfo>(msgData);
        // Activity and claimed chests are refreshed from the reply's activityCount and boxIDs
        // before the tasks are reordered.
        ShowProgress(taskInfoReply.activityCount, taskInfoReply.boxIDs);
        taskServe = taskInfoReply.taskInfos;
        for (int i = 0; i < taskServe.Count; i++)
        {
            // A claimed task (state 2) is rotated to the end, shifting the rows after it up by
            // one. For example, [A,B,C,D] with B claimed becomes [A,C,D,B]. Setting j to Count
            // ends the search after the move.
            if (taskServe[i].state == 2)
            {
                for (int j = 0; j < taskLocal.Count; j++)
                {
                    if (taskServe[i].id == taskLocal[j].id)
                    {
                        // A task that is already last stays where it is.
                        if (j != taskLocal.Count - 1)
                        {
                            TaskData temp = taskLocal[j];
                            while (j < taskLocal.Count - 1)
                            {
                                taskLocal[j] = taskLocal[j + 1];
                                j++;
                            }
                            taskLocal[j] = temp;
                            j = taskLocal.Count;
                        }
                    }
                }
            }
            else if (taskServe[i].state == 1)
            {
                // A claimable task (state 1) is rotated to the front, and state 0 tasks keep their
                // place. Server order decides ties: with B then C claimable, [A,B,C,D] becomes
                // [B,A,C,D] and then [C,B,A,D].
                for (int j = taskLocal.Count - 1; j > -1; j--)
                {
                    if (taskServe[i].id == taskLocal[j].id)
                    {
                        if (j != 0)
                        {
                            TaskData temp = taskLocal[j];
                            while (j > 0)
                            {
                                taskLocal[j] = taskLocal[j - 1];
                                j--;
                            }
                            taskLocal[j] = temp;
                            j = -1;
                        }
                    }
                }
            }
        }
        // Redraws the list from the top after reordering.
        enhancedScroller.ReloadData(0);
    }
    public void CellOnSelected(EnhancedUI.EnhancedScroller.EnhancedScrollerCellView cell)
    {

    }
    public int GetNumberOfCells(EnhancedUI.EnhancedScroller.EnhancedScroller scroller)
    {
        return taskLocal.Count;
    }
    public float GetCellViewSize(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex)
    {
        // Every row has the fixed height 115.
        return 115;
    }
    public EnhancedUI.EnhancedScroller.EnhancedScrollerCellView GetCellView(EnhancedUI.EnhancedScroller.EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        // Cells are recycled copies of taskInfoPrefab, so ShowTaskInfoData must rewrite everything
        // the row shows.
        TaskInfo cells = scroller.GetCellView(taskInfoPrefab) as TaskInfo;
        cells.selected = CellOnSelected;
        cells.ShowTaskInfoData(taskLocal[dataIndex], taskServe, taskType);

        return cells;
    }
    public void OnClickIndexToggle(int type)
    {
        if (taskType != type)
        {
            taskType = type;
            GetTaskData(type);
            // Any type other than 1 deactivates the panel. OnDisable then unregisters its reply
            // handlers.
            gameObject.SetActive(type == 1);
        }

    }
    /// <summary>
    /// With isReset true it zeroes the counter and the bar and swaps every chest button for its
    /// image. With false it does nothing.
    /// </summary>
    public void InitProgress(bool isReset)
    {
        if (isReset)
        {
            currentProgress.text = "0";
            progressBarSlider.value = 0;
            for (int i = 0; i < awardButtonList.Count; i++)
            {
                awardButtonList[i].SetActive(false);
            }
            for (int i = 0; i < awardImageList.Count; i++)
            {
                awardImageList[i].SetActive(true);
            }
        }

    }
    /// <summary>
    /// Takes the activeValue of the last task whose type matches, appends it to the counter text
    /// and adds it to the bar as a fraction of 100. The text is then parsed back, so it must hold
    /// only digits, and compared against the fixed thresholds 30, 60, 90 and 120. For example, text
    /// "0" plus 30 becomes "030", which parses to 30 and shows only the first chest button.
    /// </summary>
    public void ShowProgress(int type)
    {
        int pro = 0;
        for (int i = 0; i < taskLocal.Count; i++)
        {
            if (taskLocal[i].type == type)
            {
                pro = taskLocal[i].activeValue;
            }
        }
        currentProgress.text += pro.ToString();
        progressBarSlider.value += pro / 100f;
        int curProNumble = int.Parse(currentProgress.text);
        awardButtonList[0].SetActive(curProNumble >= 30);
        awardImageList[0].SetActive(curProNumble < 30);
        awardButtonList[1].SetActive(curProNumble >= 60);
        awardImageList[1].SetActive(curProNumble < 60);
        awardButtonList[2].SetActive(curProNumble >= 90);
        awardImageList[2].SetActive(curProNumble < 90);
        awardButtonList[3].SetActive(curProNumble >= 120);
        awardImageList[3].SetActive(curProNumble < 120);
    }
    /// <summary>
    /// Rebuilds the counter with rich-text color markup and sets the bar to progress / 100, so 45
    /// gives 0.45.
    /// </summary>
    public void ShowProgress(float progress, List<int> boxLt)
    {
        currentProgress.text = "<color=#292831FF>" + Localization.Get("IDS_NAME_TODAY_ACTIVITY") + "</color><color=#6EC487FF>" + progress.ToString() + "</color>";
        progressBarSlider.value = progress / 100;
        boxServe = boxLt;
        // Only the first four tiers are checked here, so livenessLocal and both UI lists need at
        // least four entries.
        for (int i = 0; i < 4; i++)
        {
            if (progress >= livenessLocal[i].activeValue)
            {
                if (boxLt.Contains(i + 1))
                {
                    awardButtonList[i].SetActive(false);
                    awardImageList[i].SetActive(true);
                }
                else if (awardButtonList[i].transform.Find("BaoXiang_kelingqu(Clone)") == null)
                {
                    GameObject chooseEffect = ResourceLoader.Load("Prefabs/Effect/UI/BaoXiang_kelingqu") as GameObject;
                    UITools.AddChild(awardButtonList[i].gameObject, chooseEffect);
                }
            }
            else
            {
                awardButtonList[i].SetActive(true);
                awardImageList[i].SetActive(false);
            }
        }
        // These two passes settle the final state over the loop above. A button shows while chest
        // number i + 1 is unclaimed, and an image shows only for a chest that is reached and
        // claimed. With progress 70, thresholds 30/60/90/120 and boxLt [1], chest 1 shows its
        // image, chest 2 a button with the effect, and chests 3 and 4 plain buttons.
        for (int i = 0; i < awardButtonList.Count; i++)
        {
            awardButtonList[i].SetActive(!boxLt.Contains(i + 1));
        }
        for (int i = 0; i < awardButtonList.Count; i++)
        {
            awardImageList[i].gameObject.SetActive((progress >= livenessLocal[i].activeValue)
                 && (boxLt.Contains(i + 1)));
        }
    }
    /// <summary>
    /// Each chest click stores the id from its binding and checks it against the matching tier's
    /// threshold.
    /// </summary>
    public void OnClickAward1(int id)
    {
        boxId = id;
        ThenClickAward(livenessLocal[0].activeValue, awardImageList[0], awardImageList[0], boxId);
    }
    public void OnClickAward2(int id)
    {
        boxId = id;
        ThenClickAward(livenessLocal[1].activeValue, awardImageList[1], awardImageList[1], boxId);
    }
    public void OnClickAward3(int id)
    {
        boxId = id;
        ThenClickAward(livenessLocal[2].activeValue, awardImageList[2], awardImageList[2], boxId);
    }
    public void OnClickAward4(int id)
    {
        boxId = id;
        ThenClickAward(livenessLocal[3].activeValue, awardImageList[3], awardImageList[3], boxId);
    }
    /// <summary>
    /// The current value is read back from the bar: 0.6 rounds to 60, which passes a threshold of
    /// 60. Below the threshold the click sends nothing.
    /// </summary>
    void ThenClickAward(int awardLimit, GameObject awardGameObject, GameObject awardImage, int id)
    {
        if (Mathf.RoundToInt(progressBarSlider.value * 100) >= awardLimit)
        {
            ClickSendMessage(1, id);
        }
    }
    /// <summary>
    /// Shared by chest clicks (type 1) and the TaskInfo claim button (type 2). The loading box
    /// stays until CallBack_Protobuf_GetReward stops it.
    /// </summary>
    public void ClickSendMessage(int type, int id)
    {
        Singleton<UIMessageBox>.Instance.ShowLoadingMessage();
        C2SGetReward c2sGetReward = new C2SGetReward();
        c2sGetReward.type = type;
        c2sGetReward.id = id;
        // A task id is stored for the reply handler and the task moves to the bottom of the list
        // before the server answers; boxId holds a chest separately.
        if (type == 2)
        {
            taskId = id;
            UpdateLocalList(taskId);
        }
        SocketManager.Instance.SendMessage(ProtocolCommand.protobuf_GetReward, c2sGetReward);
    }
    /// <summary>
    /// Only the reply type is read. The amounts come from local data: the tier whose id is boxId
    /// for a chest, or the task whose id is taskId for a task.
    /// </summary>
    private void CallBack_Protobuf_GetReward(byte[] _msgData)
    {
        // get reward
        Singleton<UIMessageBox>.Instance.StopLoadingMessage();
        var rewardReply = SocketManager.ProtoBuf_Deserialize<S2CGetReward>(_msgData);
        int exp = 0;
        int act = 0;
        int money = 0;
        int diamond = 0;
        // A chest pays money from its first award entry and exp from its second, so each tier
        // needs both in that order. The chest then switches to its claimed image and its id joins
        // boxServe.
        if (rewardReply.type == 1)
        { //开宝箱
            for (int i = 0; i < livenessLocal.Count; i++)
            {
                if (livenessLocal[i].id == boxId)
                {
                    exp = livenessLocal[i].awardList[1].amount;
                    money = livenessLocal[i].awardList[0].amount;
                    awardButtonList[i].gameObject.SetActive(false);
                    awardImageList[i].gameObject.SetActive(true);
                    boxServe.Add(boxId);
                }
            }

        }
        else if (rewardReply.type == 2)
        { //任务
            for (int i = 0; i < taskLocal.Count; i++)
            {
                if (taskLocal[i].id == taskId)
                {
                    exp = taskLocal[i].exp;
                    act = taskLocal[i].activeValue;
                    money = taskLocal[i].money;
                    diamond = taskLocal[i].diamond;
                    // Progress is read back from the bar, raised by the task's activeValue and
                    // written to both the counter and the bar. A bar of 0.45 and a value of 10
                    // gives 55 and 0.55.
                    int _number = Mathf.RoundToInt(progressBarSlider.value * 100);
                    _number += taskLocal[i].activeValue;
                    currentProgress.text = "<color=#292831FF>" + Localization.Get("IDS_NAME_TODAY_ACTIVITY") + "</color><color=#6EC487FF>" + _number.ToString() + "</color>";
                    progressBarSlider.value += taskLocal[i].activeValue / 100f;
                }
            }
            // Re-evaluates the chests at the new total against the claimed list; this rewrites the
            // counter with the same number.
            ShowProgress(Mathf.RoundToInt(progressBarSlider.value * 100), boxServe);
        }
        // Only nonzero rewards are listed, in the fixed order exp, activity, money, diamond. Each
        // is tagged with the item id TaskInfo uses as the sprite for that kind.
        List<AwardData> listData = new List<AwardData>();
        if (exp != 0)
        {
            AwardData expData = new AwardData();
            expData.itemID = "youqitong";
            expData.amount = exp;
            listData.Add(expData);
        }
        if (act != 0)
        {
            AwardData actData = new AwardData();
            actData.itemID = "dian";
            actData.amount = act;
            listData.Add(actData);
        }
        if (money != 0)
        {
            AwardData moneyData = new AwardData();
            moneyData.itemID = "jin-bi";
            moneyData.amount = money;
            listData.Add(moneyData);
        }
        if (diamond != 0)
        {
            AwardData diamondData = new AwardData();
            diamondData.itemID = "zuanshi";
            diamondData.amount = diamond;
            listData.Add(diamondData);
        }

        // Nothing is shown when every amount is zero, as with a reply whose type is neither 1 nor
        // 2.
        if (listData.Count > 0)
        {
            taskPanel.ShowTaskAwardPanel();
            awardPanel.ShowAward(listData);
        }
    }
    /// <summary>
    /// Moves the task with this id to the end, the same rotation the task reply uses for claimed
    /// tasks, and redraws so the row drops to the bottom at once. An unknown id leaves the list
    /// unchanged.
    /// </summary>
    private void UpdateLocalList(int id)
    {
        for (int i = 0; i < taskLocal.Count; i++)
        {
            if (taskLocal[i].id == id)
            {
                TaskData temp = taskLocal[i];
                while (i < taskLocal.Count - 1)
                {
                    taskLocal[i] = taskLocal[i + 1];
                    i++;
                }
                taskLocal[i] = temp;
                i = taskLocal.Count;
            }
        }
        enhancedScroller.ReloadData(0f);
    }
}
