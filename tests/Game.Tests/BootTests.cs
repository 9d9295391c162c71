/*
 * Boots from PreBoot against the test server and checks that startup reaches Login with channel,
 * web root, app name, frame rate and global config set, and that hot data was fetched over the
 * web.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class BootTests
{
    [Fact]
    public void BootReadsChannelAndWebRootThenReachesLogin()
    {
        // The default GameRun waits until the scene is past PreBoot and GameLaunch, then runs ten
        // more frames.
        using (var run = new GameRun())
        {
            Assert.Equal("Login", SceneManager.GetActiveScene().name);
            Assert.Equal("English", EldaTec.Localization.language);
            Assert.Equal("android", U8SDKInterface.Instance.channelName);
            Assert.Equal("http://127.0.0.1:8421/conflict", ServerManager.s_web_root);
            Assert.Equal("battle", ServerManager.s_app_name);
            Assert.Equal(30, Application.targetFrameRate);
            Assert.NotNull(Singleton<DataManager>.Instance.CurGlobalConfig.getConfig("player_name_suffixEn_count"));
            Assert.Contains("[WWW] GET http://127.0.0.1:8421/conflict/android/live/hotdata", run.Log);
        }
    }
}
