/*
 * Drives the welcome, login, registration, role-selection, notice, update and consent screens
 * through console calls and typed input against the test server. It checks the scene reached, the
 * player data, the saved login and the messages shown. Most tests give the server an account with
 * a role, or put a saved login in PlayerPrefs, before GameRun starts the game.
 */
using System;
using UnityEngine;
using Xunit;

public class LoginTests
{
    /// <summary>
    /// Passed to GameRun as setup, so it runs on the server before the server starts.
    /// </summary>
    static void NewAccountWithRole(GameServer.Server s)
    {
        var account = s.CreateAccount("ann@example.com", "pass12");
        s.CreateRole(account, "Annie");
    }

    [Fact]
    public void AccountLoginEntersTitle()
    {
        using (var run = new GameRun(setup: NewAccountWithRole))
        {
            run.Call("UIWelcome.OnClickLoginButton");
            run.Type("UILogin.accountInput ann@example.com");
            run.Type("UILogin.passwordInput pass12");
            // The correct password moves the game to Title and saves the login in PlayerPrefs.
            run.Call("UILogin.OnClickLoginButton");
            Assert.True(run.Until(() => run.Scene == "Title"));
            Assert.Equal("Annie", PlayerData.Instance.nickName);
            Assert.Equal("photon-eu", PlayerData.Instance.photonAppId);
            Assert.True(PlayerData.Instance.itemDict.ContainsKey("role_1"));
            Assert.Contains("ann@example.com", PlayerPrefs.GetString("LastLoginInfo"));
        }
    }

    [Fact]
    public void LoginRefusesBadEmailEmptyPasswordAndWrongPassword()
    {
        using (var run = new GameRun(setup: NewAccountWithRole))
        {
            run.Call("UIWelcome.OnClickLoginButton");
            run.Type("UILogin.accountInput not-an-email");
            run.Call("UILogin.OnClickLoginButton");
            // Each form check fails in turn before a login is accepted: first the malformed email,
            // then the empty password once the email is valid.
            Assert.Contains("accountError: Please input email", run.Shown);
            run.Type("UILogin.accountInput ann@example.com");
            run.Call("UILogin.OnClickLoginButton");
            Assert.Contains("passwordError: At least 6 characters", run.Shown);
            run.Type("UILogin.passwordInput wrong1");
            run.Call("UILogin.OnClickLoginButton");
            // A wrong password of valid length is refused with code 1008 in a message box, and the
            // scene stays Login.
            Assert.True(run.Until(() => run.Shown.Contains("okText: Account error (1008)")));
            Assert.Equal("Login", run.Scene);
        }
    }

    [Fact]
    public void RegisterThenCreateRoleEntersTitle()
    {
        using (var run = new GameRun())
        {
            run.Call("UIWelcome.OnClickLoginButton");
            run.Call("UILogin.ToRegistPanel");
            run.Type("UIRegistAccount.accountInput new@example.com");
            run.Type("UIRegistAccount.passwordInput secret1");
            run.Type("UIRegistAccount.retypeInput secret2");
            run.Call("UIRegistAccount.OnClickButtonRegister");
            // The mismatch is caught on the form. Only the matching retype creates the account and
            // opens role selection.
            Assert.Contains("retypeError: The passwords don't match", run.Shown);
            run.Type("UIRegistAccount.retypeInput secret1");
            run.Call("UIRegistAccount.OnClickButtonRegister");
            Assert.True(run.Until(() => GameRun.Find<UISelectRole>() != null));
            Assert.NotNull(run.server.accounts["new@example.com"]);

            run.Type("UISelectRole.playerName 7up");
            run.Call("UISelectRole.PlayOnClick");
            // A name that starts with a digit is refused. RefreshNameOnClick then fills in a name,
            // which the server stores as the role's nickname.
            Assert.Contains("can't start with a digit", run.Shown);
            run.Call("UISelectRole.RefreshNameOnClick");
            string name = GameRun.Find<UISelectRole>().playerName.text;
            run.Call("UISelectRole.PlayOnClick");
            Assert.True(run.Until(() => run.Scene == "Title"));
            Assert.Equal(name, run.server.accounts["new@example.com"].role.info.nickName);
        }
    }

    [Fact]
    public void TakenNameIsRefusedByTheServer()
    {
        using (var run = new GameRun(setup: NewAccountWithRole))
        {
            run.Call("UIWelcome.OnClickFastLogin");
            Assert.True(run.Until(() => GameRun.Find<UISelectRole>() != null));
            // Two calls with the same argument give different guest passwords.
            Assert.NotEqual(UIWelcome.GetUDPassword("#guest"), UIWelcome.GetUDPassword("#guest"));
            run.Type("UISelectRole.playerName Annie");
            run.Call("UISelectRole.PlayOnClick");
            // The server already holds a role with this name, so it refuses the name and the scene
            // stays Login.
            Assert.True(run.Until(() => run.Shown.Contains("This name is taken")));
            Assert.Equal("Login", run.Scene);
        }
    }

    [Fact]
    public void FacebookAndQQLoginsCreateTheirAccounts()
    {
        using (var run = new GameRun())
        {
            run.Call("UIWelcome.OnClickFacebookLoginButton");
            Assert.True(run.Until(() => GameRun.Find<UISelectRole>() != null));
            Assert.Equal("Facebook", run.server.FindAccount(PlayerData.Instance.uid).loginMethod);
            run.Call("UIWelcome.OnClickQQButton");
            // Each login method gets its own account, found through the current uid. After the
            // second login the uid lookup finds the QQ account.
            Assert.True(run.Until(() => run.server.FindAccount(PlayerData.Instance.uid).loginMethod == "QQ"));
        }
    }

    [Fact]
    public void SavedLoginLogsInAgainAndLogoutForgetsIt()
    {
        Action seed = () => PlayerPrefs.SetString("LastLoginInfo",
            "{\"username\":\"ann@example.com\",\"password\":\"pass12\",\"loginMethod\":\"Account_EvroLio_UI\",\"token\":\"\",\"channel\":1,\"isRegister\":0}");
        using (var run = new GameRun(setup: NewAccountWithRole, seed: seed))
        {
            // On startup the saved login is used, and the game reaches Title without any clicks.
            Assert.True(run.Until(() => run.Scene == "Title"));
            run.Call("U8SDKInterface.Logout");
            Assert.True(run.Until(() => run.Scene == "Login"));
            // Logout clears the saved login to an empty string, returns to Login and leaves the
            // SDK logged out.
            Assert.Equal("", PlayerPrefs.GetString("LastLoginInfo"));
            Assert.Equal(U8SDKInterface.LoginState.loggedOut, U8SDKInterface.Instance.loginState);
        }
    }

    [Fact]
    public void SavedFacebookLoginKeepsTheLoginButtonThatLogsItIn()
    {
        Action seed = () => PlayerPrefs.SetString("LastLoginInfo",
            "{\"username\":\"facebook_ann\",\"password\":\"\",\"loginMethod\":\"Facebook\",\"token\":\"t\"}");
        using (var run = new GameRun(setup: s => s.CreateRole(s.CreateAccount("facebook_ann", "", "Facebook"), "Annie"), seed: seed))
        {
            // A saved Facebook login does not log in by itself. The game stays on Login with the
            // login button shown, and that button completes the login.
            Assert.Equal("Login", run.Scene);
            Assert.True(GameRun.Find<UIWelcome>().loginButton.gameObject.activeSelf);
            run.Call("UIWelcome.OnClickLoginButton");
            Assert.True(run.Until(() => run.Scene == "Title"));
            Assert.Equal("Annie", PlayerData.Instance.nickName);
        }
    }

    [Fact]
    public void ForceUpdateSendsToTheStoreAndQuits()
    {
        using (var run = new GameRun(setup: s => s.needForceUpdate = 1))
        {
            // When the server asks for a forced update, startup shows the update message, and OK
            // requests that the application quit.
            Assert.True(run.Shown.Contains("okText: A new version is out"), run.Shown + run.Log);
            run.Call("UIMessageBox.OnClickOK");
            Assert.True(Application.quitRequested);
        }
    }

    [Fact]
    public void NoticeShowsBeforeLogin()
    {
        using (var run = new GameRun(setup: s => { s.showNotice = true; s.noticeTitle = "News"; s.noticeContent = "Season 2"; }))
        {
            // The server's notice is shown before login, and closing it removes the panel.
            Assert.Contains("UINotice/NoticeContent: Season 2", run.Shown);
            run.Call("UINotice.ClickCloseButton");
            Assert.Null(GameRun.Find<UINotice>());
        }
    }

    [Fact]
    public void GdprConsentIsAskedThenKept()
    {
        // The variable applies to the whole process, so the finally block clears it even if an
        // assertion fails. GameRun's assembly attribute runs tests one at a time.
        Environment.SetEnvironmentVariable("GAME_GDPR", "1");
        try
        {
            Action seed = () => PlayerPrefs.SetString("LastLoginInfo", "{\"username\":\"ann@example.com\",\"password\":\"pass12\",\"loginMethod\":\"Account_EvroLio_UI\"}");
            using (var run = new GameRun(setup: NewAccountWithRole, seed: seed))
            {
                // While consent is pending, the saved login waits on Login. Consent is stored as
                // gdpr 1, and only then does the login go ahead.
                Assert.Equal("Login", run.Scene);
                run.Call("AgreePanel.AgreeBtnClick");
                Assert.NotNull(GameRun.Find<UserAgreementPanel>());
                run.Call("UserAgreementPanel.ContinueBtnClick");
                Assert.Equal(1, PlayerPrefs.GetInt("gdpr"));
                Assert.Null(GameRun.Find<UserAgreementPanel>());
                Assert.True(run.Until(() => run.Scene == "Title"));
                // Exactly one SDK login is logged, so giving consent does not start a second
                // login.
                Assert.Single(run.log, l => l.StartsWith("[U8SDK] login"));
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_GDPR", null);
        }
    }
}
