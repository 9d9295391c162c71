/*
 * Checks the game's service glue, mostly through lines in run.Log or state on the test server.
 * Covered are login texts in the language from GAME_LANGUAGE, analytics lines, rewarded and
 * interstitial ads, log upload after five errors, hot data files replacing config tables, and the
 * translation client against a local GameServer. Also covered are combat log layout, UI particle
 * helpers, a protobuf round trip of every ProtoCode contract, and the minute timer with time
 * formatting. Environment variables are set before the run reads them and reset in finally blocks
 * so later tests see the default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ProtoBuf;
using UnityEngine;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void J39_LoginTextsComeInTheSystemLanguage()
    {
        Environment.SetEnvironmentVariable("GAME_LANGUAGE", "Chinese");
        try
        {
            using (var run = new GameRun())
            {
                run.Call("UIWelcome.OnClickLoginButton");
                GameHost.Frames(1);
                Assert.Contains("Canvas/UILogin/accountPlaceHolder: 请输入邮箱", run.Shown);
                Assert.Contains("Canvas/UILogin/passwordPlaceHolder: 至少6个字符", run.Shown);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_LANGUAGE", null);
        }
    }

    [Fact]
    public void J40_AnalyticsEventsAndPagesReachUmeng()
    {
        using (var run = new GameRun())
        {
            run.Call("UIWelcome.OnClickLoginButton");
            run.Call("UILogin.OnClosePanel");
            Assert.Contains("[Umeng] Start appKey=local-umeng channel=android", run.Log);
            Assert.Contains("[Umeng] Event fOpenApp", run.Log);
            Assert.Contains("[Umeng] PageBegin UILogin", run.Log);
            Assert.Contains("[Umeng] PageEnd UILogin", run.Log);
        }
    }

    [Fact]
    public void J41_RewardedVideoLoadsThenShowsAndCallsBack()
    {
        using (var run = new GameRun())
        {
            MopubADManager ads = MopubADManager.Instance;
            int rewards = 0;
            // The first request is expected to only load the video and give no reward. The second
            // shows it and calls back once.
            ads.ShowRewardedVideo(() => rewards++);
            Assert.Equal(0, rewards);
            ads.ShowRewardedVideo(() => rewards++);
            Assert.Equal(1, rewards);
            // Two calls, like the video pair above. The log must then show the interstitial shown
            // with its configured unit id.
            ads.ShowInterstitialAd();
            ads.ShowInterstitialAd();
            Assert.Contains("[MoPub] show interstitial YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID", run.Log);
        }
    }

    [Fact]
    public void J42_FiveErrorsUploadTheLog()
    {
        using (var run = new GameRun())
        {
            // Five failed assertions are the threshold. The server should then hold exactly one
            // log whose name matches underscore, digits, _000.log, and whose content includes the
            // fatal-error stack trace.
            for (int i = 0; i < 5; i++)
            {
                Assertion.Fail();
            }
            Assert.True(run.Until(() => run.server.logFiles.Count == 1));
            Assert.Matches("^_[0-9]+_000\\.log$", run.server.logFiles[0].filename);
            Assert.Contains("Fatal error!\nStackTrace(Error):", run.server.logFiles[0].content);
        }
    }

    [Fact]
    public void J43_HotDataReplacesConfigAndRobotTables()
    {
        // A fresh temp folder per run keeps runs apart. It is deleted once the run is disposed.
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hot-" + Guid.NewGuid().ToString("N"))).FullName;
        File.WriteAllText(Path.Combine(dir, "GlobalConfig.json"), "[{\"name\": \"hp\", \"type\": \"int\", \"intValue\": 150, \"floatValue\": 0, \"boolValue\": 0, \"stringValue\": \"\"}]");
        File.WriteAllText(Path.Combine(dir, "RobotCreate.json"), "[{\"id\": 1, \"winNum\": 99999, \"sumNum\": 99999, \"kd\": 0, \"death\": 0, \"robotTypeID\": \"easy\"}]");
        using (var run = new GameRun(setup: s => s.hotDataDir = dir))
        {
            DataManager data = Singleton<DataManager>.Instance;
            // A value of 150 and a single entry show that the file replaced the whole config table
            // rather than merging into it.
            Assert.Equal(150, data.CurGlobalConfig.getConfig("hp"));
            Assert.Single(data.CurGlobalConfig.dataList);
            Assert.Equal("easy", data.robotCreateList.dataList.Single().robotTypeID);
            // The robot type table has no file here, so it keeps its 6 rows while the robot
            // creation table holds only the one row from the file.
            Assert.Equal(6, data.robotTypeList.dataList.Count);
        }
        Directory.Delete(dir, true);
    }

    [Fact]
    public void J44_TranslationGoesThroughTheStandIn()
    {
        // A local GameServer on port 8421, with logging off, answers the translate URL set next.
        var server = new GameServer.Server(8421) { log = false };
        server.Start();
        Environment.SetEnvironmentVariable("GAME_TRANSLATE_URL", "http://127.0.0.1:8421/conflict/translate");
        try
        {
            EldaTec.TranslationData data = EldaTec.TranslationOp.translation("Europe Asia 100%", "auto", "zh");
            Assert.Equal("欧洲 亚洲 100%", data.dst);
            // The source language was passed as auto, and the reply is expected to name en as
            // detected.
            Assert.Equal("en", data.from);
            Assert.Equal("Not enough coins", EldaTec.TranslationOp.translationResult("金币不足", "zh", "en"));
            Environment.SetEnvironmentVariable("GAME_TRANSLATE_URL", "http://127.0.0.1:1/translate");
            // Against a port with no server, the call returns a result carrying a non-empty error
            // and does not throw.
            Assert.NotEmpty(EldaTec.TranslationOp.translation("Europe", "en", "zh").error);
        }
        finally
        {
            Environment.SetEnvironmentVariable("GAME_TRANSLATE_URL", null);
            server.Stop();
        }
    }

    [Fact]
    public void J45_CombatLogLayoutAndParticles()
    {
        using (var run = new GameRun())
        {
            GameObject template = new GameObject("logItem");
            template.AddComponent<LogItem>().logLabel = new GameObject("logLabel").AddComponent<UILabel>();
            template.GetComponent<LogItem>().logLabel.transform.SetParent(template.transform);
            template.SetActive(false);
            LogInfo log = new GameObject("log", typeof(UIGrid)).AddComponent<LogInfo>();
            log.grid = log.GetComponent<UIGrid>();
            log.logItem = template;
            log.InitLogInfo(new List<string> { "Ann hit Bob", "Bob fled" });
            // The second row sits at x 200. A second InitLogInfo keeps that layout, and after one
            // frame only the two new rows remain.
            Assert.Equal(200f, log.transform.GetChild(1).localPosition.x);
            log.InitLogInfo(new List<string> { "Ann won", "Bob lost" });
            Assert.Equal(200f, log.transform.GetChild(1).localPosition.x);
            GameHost.Frames(1);
            Assert.Equal("Ann won", log.GetComponentInChildren<LogItem>().logLabel.text);
            Assert.Equal(2, log.transform.childCount);

            GameObject effect = new GameObject("effect");
            new GameObject("glow", typeof(Renderer)).transform.SetParent(effect.transform);
            effect.AddComponent<ParticleSystem>();
            effect.AddComponent<ParticleAmountIncreaser>();
            UITransformControl place = effect.AddComponent<UITransformControl>();
            place.perfectTransformWhen16w9h = new Vector3(100, 0, 0);
            effect.AddComponent<UIScalerControl>();
            effect.AddComponent<UIEffectShow>();
            effect.AddComponent<DummyUnityEntity>();
            // After 3 seconds the helpers are expected to have set scale, position and the child's
            // render queue, with the counter reading 30 fps and emission between 20 and 31.
            GameHost.Wait(3);
            Assert.Equal(1.0f, effect.transform.localScale.x, 1);
            Assert.Equal(99.4f, effect.transform.localPosition.x, 1);
            Assert.Equal(3100, effect.GetComponentInChildren<Renderer>().material.renderQueue);
            Assert.Equal(30f, Singleton<net.evtanex.FPSCounter.FramerateCounter>.Instance.currentFrameRate, 0);
            Assert.InRange(effect.GetComponent<ParticleSystem>().emissionRate, 20f, 31f);
        }
    }

    [Fact]
    public void J46_EveryProtoCodeMessageRoundTrips()
    {
        // Every ProtoContract type in the ProtoCode namespace is collected. Requiring more than 60
        // makes the test fail if the filter finds few or none.
        var types = typeof(ProtoCode.S2CLogin).Assembly.GetTypes().Where(t => t.Namespace == "ProtoCode" && t.IsDefined(typeof(ProtoContractAttribute))).ToList();
        Assert.True(types.Count > 60);
        foreach (Type t in types)
        {
            object message = Filled(t);
            var stream = new MemoryStream();
            Serializer.NonGeneric.Serialize(stream, message);
            // The stream is rewound so deserialization reads the bytes just written.
            stream.Position = 0;
            object copy = Serializer.NonGeneric.Deserialize(t, stream);
            // Comparing JSON text compares every public member, list contents included, without
            // needing Equals on the message types.
            Assert.Equal(Json(message), Json(copy));
        }
    }

    [Fact]
    public void ClockCountsSixtySecondMinutesAndTimeTextsShowHours()
    {
        using (var run = new GameRun())
        {
            int minutes = 0;
            TimerManager.Instance.OnTimerByMinute += () => minutes++;
            // 121 seconds spans two whole minutes, so the minute event fires twice.
            GameHost.Wait(121);
            Assert.Equal(2, minutes);
        }
        // 299 seconds is 4 minutes 59 seconds, shown as 04:59. At 3600 an hours field appears,
        // giving 01:00:00.
        Assert.Equal("04:59", Utils.GetTimeStr(299));
        Assert.Equal("01:00:00", Utils.GetTimeStr(3600));
    }

    /// <summary>A new message with every member set: numbers to 7, texts to "7", lists to one filled element.</summary>
    static object Filled(Type t)
    {
        if (t == typeof(string)) return "7";
        if (t == typeof(bool)) return true;
        // Convert.ChangeType turns the int 7 into the property's own primitive type, such as long
        // or float.
        if (t.IsPrimitive) return Convert.ChangeType(7, t);
        // Other types need a public parameterless constructor. Only ProtoMember properties are
        // filled, recursing into nested messages.
        object o = Activator.CreateInstance(t);
        foreach (PropertyInfo p in t.GetProperties().Where(p => p.IsDefined(typeof(ProtoMemberAttribute))))
        {
            // A new message is expected to have its lists already created, so one filled element
            // is added instead of the list being replaced.
            if (p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
            {
                ((IList)p.GetValue(o)).Add(Filled(p.PropertyType.GetGenericArguments()[0]));
            }
            else
            {
                p.SetValue(o, Filled(p.PropertyType));
            }
        }
        return o;
    }

    /// <summary>
    /// Serializes by the runtime type, so all of the message's members are written and not only
    /// those of object.
    /// </summary>
    static string Json(object o) => System.Text.Json.JsonSerializer.Serialize(o, o.GetType());
}
