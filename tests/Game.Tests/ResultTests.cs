/*
 * Tests the end-of-match result panel inside a match started by GameRun.InMatch. The first test
 * shows a loss, returns to the title, plays again and wins, checking rank, kills, award,
 * experience text and bar, the gold credited and the role counters on the server. The second
 * covers the gold video, the stamina video when stamina is low, restart, and the interstitial once
 * s_adGameNum is 1. The third runs the tutorial from the offer dialog through its two steps to a
 * result that counts no game.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ResultTests
{
    /// <summary>
    /// Read afresh on each access, so it follows whichever GameMain is current after a new match
    /// starts.
    /// </summary>
    static UIGameResult Result => GameMain.Instance.uiGameResult;

    [Fact]
    public void J36_ALostAndAWonMatchShowTheServersGoldAndTheExpBarMoves()
    {
        using (var run = GameRun.InMatch())
        {
            Result.gameObject.SetActive(true);
            // The test expects the 6 and 2 to appear as rank and kills, an award of 0 for a loss,
            // and the last argument in the elimination text.
            Result.InitGameResult(false, 6, 2, 6, "Rex");
            GameHost.Wait(2);
            string shown = run.Shown;
            Assert.Contains("UIGameResult/curRankText: 6", shown);
            Assert.Contains("UIGameResult/killText: 2", shown);
            Assert.Contains("UIGameResult/awardText: 0", shown);
            Assert.Contains("UIGameResult/loseText: You were eliminated by Rex", shown);
            Assert.Contains("UIGameResult/expText: 20/100", shown);
            // A bar holding 20 of 100 experience fills to 20 / 100 = 0.2, checked to two decimals.
            Assert.Equal(0.2f, Result.expBar.fillAmount, 2);
            Assert.Contains("today's kills", shown.ToLower());
            // One death, one game and two kills are expected on the server's role, so the result
            // is reported to the server and not only drawn.
            Assert.Equal((1, 1, 2), (run.Role.deadNum, run.Role.gameSumNum, run.Role.killNum));

            run.Call("UIGameResult.OnCloseOnClick");
            Assert.True(run.Until(() => run.Scene == "Title"));
            GameHost.Frames(5);
            run.Play();
            // Gold is sampled before the win so the check afterwards measures only the 100 award.
            int gold = PlayerData.Instance.gold;
            GameMain.Instance.GameResult(true);
            GameHost.Wait(2);
            shown = run.Shown;
            Assert.Contains("UIGameResult/curRankText: 1", shown);
            Assert.Contains("UIGameResult/awardText: 100", shown);
            Assert.Equal(gold + 100, PlayerData.Instance.gold);
            Assert.Contains("UIGameResult/levelText: Lv.2", shown);
            Assert.Contains("UIGameResult/expText: 20/200", shown);
            // Worked example: after the win the level reads Lv.2 with 20/200, so the fill is 20 /
            // 200 = 0.1.
            Assert.Equal(0.1f, Result.expBar.fillAmount, 2);
            Assert.Contains("today's wins", shown.ToLower());
            Assert.Equal(1, run.Role.winNum);
            Assert.Contains("[Umeng] Event game_time", run.Log);
            Assert.DoesNotContain("Exception:", run.Log);
        }
    }

    [Fact]
    public void J37_VideosForGoldAndStaminaRestartAndTheInterstitialEveryGame()
    {
        // With s_adGameNum set to 1, the test expects the interstitial line in the log once this
        // run's third game closes.
        using (var run = GameRun.InMatch(s => s.ad["s_adGameNum"] = 1))
        {
            GameMain.Instance.GameResult(false, "Rex");
            GameHost.Wait(1);
            int gold = PlayerData.Instance.gold;
            run.Call("UIGameResult.OnADOnClick");
            GameHost.Wait(1);
            run.Call("UIGetGold.OkOnClick");
            GameHost.Wait(1);
            Assert.Contains("[MoPub] show rewarded video", run.Log);
            // The expected total is the 20 from the video plus 100. Afterwards the panel's ad
            // button is expected to be hidden.
            Assert.Equal(gold + 20 + 100, PlayerData.Instance.gold);
            Assert.False(Result.adPlay.activeSelf);
            run.Call("UIGameResult.OnCloseOnClick");
            Assert.True(run.Until(() => run.Scene == "Title"));
            GameHost.Frames(5);

            // The server role and the local copy are both set to 10 so they agree. At this value
            // the result shows the stamina video icon, and the ad click leaves stamina at 10 with
            // a message box.
            run.Role.vitality = PlayerData.Instance.vitality = 10;
            run.Play();
            GameMain.Instance.GameResult(false, "Rex");
            GameHost.Wait(1);
            Assert.True(Result.adVitIcon.gameObject.activeSelf);
            run.Call("UIGameResult.OnADOnClick");
            GameHost.Wait(1);
            Assert.Equal(10, PlayerData.Instance.vitality);
            Assert.Contains("UIMessageBox/messageText: ", run.Shown);
            run.Call("UIGameResult.OnRestartClick");
            Assert.True(run.Until(() => run.Scene == "Title"));
            // Restart returns through the title to a new map, and the wait allows up to 10 for the
            // scene and the local player to exist.
            Assert.True(run.Until(() => run.Scene == "Map" && GameMain.Instance != null && GameMain.Instance.localPlayerActor != null, 10));
            GameHost.Frames(2);
            GameMain.Instance.GameResult(true);
            GameHost.Wait(1);
            run.Call("UIGameResult.OnCloseOnClick");
            Assert.True(run.Until(() => run.Scene == "Title"));
            Assert.Contains("[MoPub] show interstitial", run.Log);
            // Three games are counted: the first loss, the second loss and this win after restart.
            Assert.Equal(3, run.Role.gameSumNum);
            Assert.DoesNotContain("Exception:", run.Log);
        }
    }

    [Fact]
    public void J38_TheTutorialMatchFromTheOfferThroughBothStepsToItsResult()
    {
        // With guideFinished false, the title offers the tutorial, and this test accepts it.
        using (var run = GameRun.InTitle(guideFinished: false))
        {
            run.Call("UIGuideDialog.OnClickOK");
            Assert.True(run.Until(() => GameObject.Find("GuideMask(Clone)") != null));
            run.Call("EventTriggerListener.OnPointerClick 0,0");
            run.Play();
            // The tutorial match is expected to hold exactly one AI opponent.
            Assert.Single(GameMain.Instance.aiActorDict);
            GameHost.Wait(5);
            Assert.Contains("guideStep1/continueText: Tap to continue", run.Shown);
            run.Call("UIGuideInMap.OnClickStep");
            GameHost.Wait(3);
            Assert.Contains("guideStep2/titleText: Move with the joystick", run.Shown);
            int Trail() => GameObject.FindObjectsOfType<GameObject>().Count(g => g.name.StartsWith("guidePath"));
            Assert.True(Trail() > 0);
            PlayerActor player = GameMain.Instance.localPlayerActor;
            player.transform.position = GameMain.Instance.guideItemInfo.transform.position;
            GameHost.Wait(3);
            Assert.Contains("guideStep2/titleText: Tap the skill button", run.Shown);
            AIActor bot = GameMain.Instance.aiActorDict.Values.First();
            // The player is placed 8 units from the bot along z. Each shot presses the third
            // joystick, drags it 50 up and releases it. At most six shots are fired, and the loop
            // stops early once the bot is dead.
            player.transform.position = bot.transform.position + new Vector3(0, 0, -8);
            for (int shot = 0; shot < 6 && !bot.roleData.isDead; shot++)
            {
                run.Call("Joystick#3.OnPointerDown 0,0");
                run.Call("Joystick#3.OnDrag 0,50");
                GameHost.Frames(2);
                run.Call("Joystick#3.OnPointerUp 0,50");
                GameHost.Wait(0.6f);
            }
            GameHost.Wait(2);
            Assert.Contains("UIGameResult/awardText: 0", run.Shown);
            // At the result the guide marks the restart button, and one tap clears the guide mask
            // before restart is pressed.
            Assert.NotNull(GameObject.Find("btnRestart").transform.Find("Effect_Guide(Clone)"));
            run.Call("EventTriggerListener.OnPointerClick 0,0");
            GameHost.Frames(2);
            Assert.Null(GameObject.Find("GuideMask(Clone)"));
            run.Call("UIGameResult.OnRestartClick");
            Assert.True(run.Until(() => run.Scene == "Title"));
            GameHost.Frames(5);
            Assert.Equal(1, PlayerPrefs.GetInt("guide_finish"));
            Assert.False(PlayerData.Instance.isGuiding);
            Assert.True(GameRun.Find<UILobby>() != null && GameRun.Find<UILobby>().gameObject.activeInHierarchy);
            // Finishing the tutorial stores guide_finish, clears isGuiding and returns to the
            // lobby. The server role still counts no game.
            Assert.Equal(0, run.Role.gameSumNum);
            Assert.DoesNotContain("Exception:", run.Log);
        }
    }
}
