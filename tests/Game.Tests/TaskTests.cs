/*
 * Checks the daily task panel against the test server. Finish marks tasks done on the server role,
 * and the panel lists claimable tasks first. Claiming pays gold and experience, and an activity
 * chest opens only after its activity value is reached. The server also answers a repeated task
 * claim and an early chest with error codes.
 */
using System.Linq;
using Xunit;

public class TaskTests
{
    /// <summary>
    /// Writes straight into the server's role under its sync lock. curCount 1 makes each listed
    /// task count as done before the panel opens.
    /// </summary>
    static void Finish(GameRun run, params int[] ids)
    {
        lock (run.server.sync) foreach (int id in ids) run.Role.tasks[id] = new ProtoCode.TaskInfo { id = id, curCount = 1 };
    }

    [Fact]
    public void ClaimTasksThenOpenTheChestReached()
    {
        using (var run = GameRun.InTitle())
        {
            Finish(run, 101, 104);
            run.Call("UITitle.TaskOnClick");
            Assert.True(run.Until(() => run.Shown.Contains("Today's activity: </color><color=#6EC487FF>0<")));
            GameHost.Frames(1);
            var rows = UnityEngine.Object.FindObjectsOfType<TaskInfo>();
            // The finished tasks 104 and 101 come first with their claim buttons shown, ahead of
            // 102 and 103.
            Assert.Equal(new[] { 104, 101, 102, 103 }, rows.Select(r => r.taskId));
            Assert.Equal(new[] { true, true, false, false }, rows.Select(r => r.receiveButton.activeSelf));
            // Filling a row with an ad hoc task worth 20 activity shows only the first award
            // panel. The row is then reset to task 102.
            rows[2].ShowTaskInfoData(new TaskData { id = 105, questName = "IDS_NAME_QUEST_101", questDes = "IDS_DES_QUEST_101", count = 1, activeValue = 20 }, rows[2].changeTasks, 1);
            Assert.Equal(new[] { true, false, false, false }, new[] { rows[2].awardPanel1, rows[2].awardPanel2, rows[2].awardPanel3, rows[2].awardPanel4 }.Select(p => p.activeSelf));
            rows[2].ShowTaskInfoData(DataManager.Instance.taskList.dataList.First(t => t.id == 102), rows[2].changeTasks, 1);

            // Each claim adds 100 gold. After both, experience is 50 and task 101 has state 2 on
            // the server.
            run.Call("TaskInfo.OnClickReceive");
            Assert.True(run.Until(() => run.Shown.Contains("Canvas/Task/goldNumber: 100")));
            run.Call("TaskInfo.OnClickReceive");
            Assert.True(run.Until(() => run.Shown.Contains("Canvas/Task/goldNumber: 200")));
            Assert.Contains("oddPanel/award2/ad2Text: 50", run.Shown);
            Assert.Equal(50, PlayerData.Instance.Exp);
            Assert.Equal(2, run.Role.tasks[101].state);

            run.Call("TaskPanel.HideTaskAwardPanel");
            // Chest 1 adds 50 gold and records box id 1. Chest 2 is not reached, so the box list
            // stays the same.
            run.Call("DayToDayPanel.OnClickAward1 1");
            Assert.True(run.Until(() => run.Shown.Contains("Canvas/Task/goldNumber: 250")));
            Assert.Contains("evenPanel/award2/ad2Text: 20", run.Shown);
            Assert.Equal(new[] { 1 }, run.Role.boxIDs);

            run.Call("DayToDayPanel.OnClickAward2 2");
            GameHost.Wait(1);
            Assert.Equal(new[] { 1 }, run.Role.boxIDs);
        }
    }

    [Fact]
    public void ServerGivesATaskOnceAndNoChestBeforeItsActivity()
    {
        using (var run = GameRun.InTitle())
        {
            Finish(run, 101);
            run.Call("UITitle.TaskOnClick");
            GameHost.Wait(1);
            // Requesting chest 1 with no activity yet gives error 2007. Two claims for task 101
            // pay 100 gold once and give error 2006 the second time.
            run.Call("DayToDayPanel.ClickSendMessage 1 1");
            Assert.True(run.Until(() => run.Log.Contains("The reward is not reached yet (2007)")));
            run.Call("DayToDayPanel.ClickSendMessage 2 101");
            run.Call("DayToDayPanel.ClickSendMessage 2 101");
            Assert.True(run.Until(() => run.Log.Contains("The reward has been claimed (2006)")));
            Assert.Equal(100, run.Role.gold);
            Assert.Empty(run.Role.boxIDs);
        }
    }
}
