/*
 * Checks the title screen: the role's name, level, avatar and frame, and the preview model turned
 * by drag. It also checks the region dropdown saved locally and on the server session, and the
 * menu keeping one panel open. The rest cover play through the lobby to the map, leaving the
 * lobby, the tutorial offer accepted or declined, and the gold video with its second reward.
 */
using System.Linq;
using ProtoCode;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void ProfileShowsTheRoleAndTheModelTurnsOnADrag()
    {
        using (var run = GameRun.InTitle())
        {
            Assert.Contains("UITitle/nameText: Annie", run.Shown);
            Assert.Contains("UITitle/lvText: Lv.1", run.Shown);
            var title = GameRun.Find<UITitle>();
            Assert.Equal("touxiang_1", title.headIcon.sprite.name);
            Assert.Equal("touxiangkuang_lv0", title.headFrame.sprite.name);
            Transform model = title.draggableRotateTarget.target;
            Assert.NotNull(model.GetComponent<PlayerPreview>());
            run.Call("UIDraggableRotate.OnDrag 90,0");
            // Starting from 0, a drag of 90 gives y 270, a turn of -90. Retargeting to a new
            // transform gives it the same turn, so the rotation follows TargetTransform.
            Assert.Equal(270f, model.eulerAngles.y, 1);
            Transform box = new GameObject("box").transform;
            GameRun.Find<UIDraggableRotate>().TargetTransform = box;
            run.Call("UIDraggableRotate.OnDrag 90,0");
            Assert.Equal(270f, box.eulerAngles.y, 1);
        }
    }

    [Fact]
    public void RegionChangeReachesTheServerAndBack()
    {
        using (var run = GameRun.InTitle())
        {
            // Dropdown value 2 maps to Asia. The choice is saved in PlayerPrefs, sent to the
            // server session and answered with the Asia app id.
            run.Call("UnityEngine.UI.Dropdown.set_value 2");
            Assert.True(run.Until(() => PlayerData.Instance.photonAppId == "photon-asia"));
            Assert.Equal(EnumPhotonRegion.Asia, PlayerData.Instance.photonRegion);
            Assert.Equal(2, PlayerPrefs.GetInt("photonRegion"));
            Assert.Contains(run.server.sessions, s => s.region == 2);
        }
    }

    [Fact]
    public void NavigationOpensOnePanel()
    {
        using (var run = GameRun.InTitle())
        {
            // UIManager keeps one GameObject per panel, and each menu call must leave only its own
            // panel active.
            var panels = Singleton<UIManager>.Instance.panels;
            run.Call("UITitle.StoreOnClick");
            Assert.Equal(new[] { "Store" }, panels.Where(p => p.activeSelf).Select(p => p.name));
            run.Call("UITitle.TaskOnClick");
            Assert.Equal(new[] { "Task" }, panels.Where(p => p.activeSelf).Select(p => p.name));
            run.Call("UITitle.HeadOnClick");
            Assert.Equal(new[] { "Setting" }, panels.Where(p => p.activeSelf).Select(p => p.name));
            run.Call("UITitle.RankOnClick");
            Assert.Equal(new[] { "Rank" }, panels.Where(p => p.activeSelf).Select(p => p.name));
        }
    }

    [Fact]
    public void PlayGoesThroughTheLobbyToTheMap()
    {
        using (var run = GameRun.InTitle(setup: s => s.matchWillTime = 1))
        {
            run.Call("UITitle.PlayGameOnClick");
            // With matchWillTime 1 the lobby counts from 1 before the map loads. The match leaves
            // 25 stamina, locally and on the server, and 5 robots.
            Assert.True(run.Until(() => run.Shown.Contains("UILobby/timeText: 1")));
            Assert.True(run.Until(() => run.Scene == "Map", 10));
            Assert.Equal(25, PlayerData.Instance.vitality);
            Assert.Equal(5, PlayerData.Instance.robotNum);
            Assert.Equal(25, run.Role.vitality);
        }
    }

    [Fact]
    public void LeavingTheLobbyCancelsTheMatchAndNoStaminaOpensItsPanel()
    {
        using (var run = GameRun.InTitle(setup: s => s.matchWillTime = 2))
        {
            run.Call("UITitle.PlayGameOnClick");
            Assert.True(run.Until(() => GameRun.Find<UILobby>() != null));
            // Closing the lobby cancels the match: once the 2-second match time has passed, the
            // scene is still Title.
            run.Call("UILobby.CloseOnClick");
            Assert.True(run.Until(() => GameRun.Find<UILobby>() == null));
            GameHost.Wait(3);
            Assert.Equal("Title", run.Scene);

            // With 2 stamina, under the 5 a match took above, Play opens the Vitality panel
            // instead.
            PlayerData.Instance.vitality = 2;
            run.Call("UITitle.PlayGameOnClick");
            Assert.True(Singleton<UIManager>.Instance.panels[(int)EnumUIType.Vitality].activeSelf);
        }
    }

    [Fact]
    public void TutorialOfferLeadsThroughItsStepsOrIsDeclined()
    {
        using (var run = GameRun.InTitle(guideFinished: false))
        {
            run.Call("UIGuideDialog.OnClickOK");
            Assert.True(PlayerData.Instance.isGuiding);
            // Accepting sets isGuiding, masks the screen and marks the play button. One tap on the
            // mask clears it.
            Assert.True(run.Until(() => GameObject.Find("GuideMask(Clone)") != null));
            Assert.NotNull(GameObject.Find("btnPlay").transform.Find("Effect_Guide(Clone)"));
            run.Call("EventTriggerListener.OnPointerClick 0,0");
            GameHost.Frames(2);
            Assert.Null(GameObject.Find("GuideMask(Clone)"));
        }
        // A second run declines: choosing old player before OK skips the tutorial and saves
        // guide_finish as 1.
        using (var run = GameRun.InTitle(guideFinished: false))
        {
            run.Call("UIGuideDialog.OnClickOldPlayer");
            run.Call("UIGuideDialog.OnClickOK");
            Assert.False(PlayerData.Instance.isGuiding);
            Assert.Equal(1, PlayerPrefs.GetInt("guide_finish"));
        }
    }

    [Fact]
    public void TitleVideoPaysGoldAndStartsItsCountdown()
    {
        using (var run = GameRun.InTitle())
        {
            run.Call("UITitle.OnADOnClick");
            // The first video pays 20, and OK on its popup pays a second reward of 50, for 70 in
            // all. After that the claim text is gone and the button is disabled, and a further OK
            // just closes the popup.
            Assert.True(run.Until(() => run.Shown.Contains("UIGetGold(Clone)/goldLabel: X20")));
            Assert.Equal(20, run.Role.gold);
            Assert.True(GameRun.Find<UITitle>().btnGetGold.enabled);
            run.Call("UIGetGold.OkOnClick");
            Assert.True(run.Until(() => run.Shown.Contains("UIGetGold(Clone)/goldLabel: X50")));
            Assert.Equal(70, run.Role.gold);
            Assert.True(run.Until(() => run.Shown.Contains("coin/propNum: 70")));
            Assert.DoesNotContain("adText: Claim", run.Shown);
            Assert.False(GameRun.Find<UITitle>().btnGetGold.enabled);
            run.Call("UIGetGold.OkOnClick");
            Assert.DoesNotContain("goldLabel", run.Shown);
        }
    }
}
