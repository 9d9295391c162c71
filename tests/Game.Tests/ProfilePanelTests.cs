/*
 * Drives the title screen's profile panel through GameRun. The first test opens the avatar and
 * frame pickers, picks entries and checks the sprites the title then shows. The second opens each
 * about item and runs the delete-data flow, then checks the quit request, the server-side role and
 * the saved login key.
 */
using UnityEngine;
using Xunit;

public class ProfilePanelTests
{
    [Fact]
    public void AnOwnedAvatarAndFrameAreWornOnTheTitle()
    {
        using (var run = GameRun.InTitle())
        {
            run.Call("UITitle.HeadOnClick");
            run.Call("PlayerSettingPanel.HeadOnClick");
            HeadItem heads = GameRun.Find<UIChangeHead>().grid.GetChild(0).GetComponent<HeadItem>();
            // Entry 1 is expected to be locked. Clicking it only shows the level-5 unlock hint,
            // and its icon keeps the UGUI_GARY material.
            heads.headInfoList[1].OnClickHead();
            Assert.Contains("Reach level 5 to unlock", run.Shown);
            Assert.Same(heads.headInfoList[1].UGUI_GARY, heads.headInfoList[1].headIcon.material);
            // Entry 2 is the avatar actually worn. The frame picker below also takes entry 2,
            // which the title then shows as the lv2 frame.
            heads.headInfoList[2].OnClickHead();
            run.Call("ChangeBtnClick.ChangeHeadFramePanel");
            GameRun.Find<UIChangeHeadFrame>().grid.GetChild(0).GetComponent<HeadFrameItem>().headInfoList[2].OnClickHead();
            run.Call("ChangeBtnClick.OnCloseClick");
            run.Call("PlayerSettingPanel.CloseOnClick");
            var title = GameRun.Find<UITitle>();
            Assert.Equal("touxiang_3", title.headIcon.sprite.name);
            Assert.Equal("touxiangkuang_lv2", title.headFrame.sprite.name);
        }
    }

    [Fact]
    public void AboutLinksOpenAndDeletingTheDataClearsTheRoleAndQuits()
    {
        using (var run = GameRun.InTitle())
        {
            run.Call("UITitle.HeadOnClick");
            run.Call("PlayerSettingPanel.AboutOnClick");
            run.Call("UIAbout.OnClickItem1");
            run.Call("UIAbout.OnClickItem2");
            run.Call("UIAbout.OnClickItem3");
            Assert.Contains("[Application] OpenURL http://127.0.0.1/terms\n[Application] OpenURL http://127.0.0.1/privacy\n[Application] OpenURL http://127.0.0.1/adchoices", run.Log);
            run.Call("UIAbout.OnClickItem4");
            run.Call("DeletePanel.ReStoreBtnClick");
            // Deleting the data finishes later, so Until polls for the quit request before the
            // server role and the saved login key are checked.
            Assert.True(run.Until(() => Application.quitRequested));
            Assert.Null(run.server.accounts["ann@example.com"].role);
            Assert.False(PlayerPrefs.HasKey("LastLoginInfo"));
        }
    }
}
