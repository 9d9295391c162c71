/*
 * Checks stamina on the title. After one match stamina reads 25 of 30 and one point returns per
 * 300-second countdown. A held touch keeps the idle event from firing. Stamina can be bought with
 * coins and earned by videos up to the server's daily video count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StaminaTests
{
    [Fact]
    public void SpentStaminaComesBackOnTheCountdown()
    {
        // With matchWillTime at 1, the lobby wait is short enough for the map to load within the
        // 10 allowed.
        using (var run = GameRun.InTitle(setup: s => s.matchWillTime = 1))
        {
            run.Call("UITitle.PlayGameOnClick");
            Assert.True(run.Until(() => run.Scene == "Map", 10));
            SceneManager.LoadScene("Title");
            Assert.True(run.Until(() => run.Scene == "Title"));
            GameHost.Wait(2);
            Assert.Contains("Canvas/UIManager/vitalityText: 25/30", run.Shown);
            // Only the 04:5 prefix is matched, which leaves room for the seconds that pass between
            // steps.
            Assert.Contains("Countdown/timeText: 04:5", run.Shown);
            GameHost.Wait(300);
            // After 300 more seconds one point has returned, giving 26/30, and the countdown has
            // started over.
            Assert.Contains("Canvas/UIManager/vitalityText: 26/30", run.Shown);
            Assert.Contains("Countdown/timeText: 04:5", run.Shown);

            int idle = 0;
            Singleton<TimerManager>.Instance.OnIdle10Seconds += () => idle++;
            // A held touch during the 12-second wait counts as activity, so OnIdle10Seconds must
            // not fire.
            Input.touches.Add(new Touch());
            GameHost.Wait(12);
            Input.touches.Clear();
            Assert.Equal(0, idle);
        }
    }

    [Fact]
    public void StaminaIsBoughtWithCoinsAndGotForVideosUpToTheLimits()
    {
        // The role starts with 50 coins, and s_videoADCountVitality 2 allows two stamina videos
        // today.
        using (var run = GameRun.InTitle(setup: s => { s.accounts["ann@example.com"].role.gold = 50; s.ad["s_videoADCountVitality"] = 2; s.ad["s_videoADtimeVitality"] = 2; }))
        {
            run.Call("UITitle.VitalityOnClick");
            run.Call("UIGetVitality.BuyBtnClick");
            Assert.True(run.Until(() => run.Shown.Contains("Got 10 stamina")));
            // 30 plus the bought 10 gives 40/30, so stamina may exceed the cap. Two of three
            // purchases remain, and all 50 coins are spent.
            Assert.Contains("Canvas/UIManager/vitalityText: 40/30", run.Shown);
            Assert.Contains("Canvas/Vitality/leavingNum: 2/3 left today", run.Shown);
            Assert.Equal(0, PlayerData.Instance.gold);
            Assert.Equal(0, run.Role.gold);
            run.Call("UIGetVitality.BuyBtnClick");
            Assert.Contains("[UIMessageBox] Not enough coins", run.Log);
            Assert.Equal(1, run.Role.hasBuyCount);

            for (int i = 0; i < 2; i++)
            {
                GameHost.Wait(3);
                run.Call("UIGetVitality.SeeADBtnClick");
                // Each video adds 10: stamina goes from 40 to 50, then to 60, while the role's
                // adSeeCount follows.
                Assert.True(run.Until(() => run.Role.adSeeCount == i + 1 && PlayerData.Instance.vitality == 50 + 10 * i));
            }
            Assert.Contains("Canvas/Vitality/remAdTime: 00:0", run.Shown);
            GameHost.Wait(3);
            run.Call("UIGetVitality.SeeADBtnClick");
            // A third video is refused by the daily count of two, and the role keeps 60 stamina.
            Assert.Contains("[UIMessageBox] No stamina videos left today", run.Log);
            Assert.Equal(60, run.Role.vitality);
        }
    }
}
