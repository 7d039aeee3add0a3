/*
 * Checks that each PlatformUtil call made on Android turns into exactly one printed call on the
 * stubbed activity. The constructor sends Console output to a StringWriter, and each test compares
 * that text after its call. Share has its own test because it also writes a PNG under
 * persistentDataPath, whose bytes must match the stub encoder's output. The last test uses
 * reflection to clear PlatformUtil's private static fields and switches to the editor platform. It
 * then expects no output at all, and finally restores Android.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class: the tests read standard output, so they must not run in parallel.
public class PlatformUtilTests
{
    private const string Activity = "com.unity3d.player.UnityPlayer.currentActivity.";
    private readonly StringWriter _out = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts with an empty writer.
    /// </summary>
    public PlatformUtilTests() => Console.SetOut(_out);

    [Fact]
    public void ShareWritesThePngAndHandsItsPathToTheActivity()
    {
        PlatformUtil.Instance().OnNativeShare("wave 12", new Texture2D(4, 2));

        // The expected output contains this exact string, forward slash included, so PlatformUtil
        // must build the file path the same way.
        string path = Application.persistentDataPath + "/ZombieRush.png";
        Assert.Equal(new Texture2D(4, 2).EncodeToPNG(), File.ReadAllBytes(path));
        Assert.Equal(Activity + "nativeShare(wave 12, " + path + ")", _out.ToString().Trim());
    }

    private static object[] Row(Action<PlatformUtil> call, string expected) => new object[] { call, expected };

    public static IEnumerable<object[]> Calls() => new[]
    {
        Row(p => p.OnRestoreIAP(), "onRestoreIAP()"),
        Row(p => p.OnBuyGoogs("gems", 6, 2), "onBuyGoods(gems, 6, 2)"),
        Row(p => p.OnBuySubscribe("vip", 9.99, 1), "onBuySubscribe(vip, 9.99, 1)"),
        Row(p => p.OnDetectionSubscribe("vip"), "onDetectionSubscribe(vip)"),
        Row(p => p.OnPurchase("coins", 0.99), "onPurchase(coins, 0.99)"),
        Row(p => p.OnShock(0.5f), "onShock(0.5)"),
        Row(p => p.OnTDEvent("start"), "setTdEvent(start)"),
        Row(p => p.OnTDLevel(3), "setTdLevel(3)"),
        Row(p => p.OnTDCustomEvent("kill", "5"), "setTdCustomEvent(kill, 5)"),
        Row(p => p.OnShowAdBanner(), "showAdBanner()"),
        Row(p => p.OnCloseAdBanner(), "closeAdBanner()"),
        Row(p => p.OnShowAdRewarded("revive"), "showAdRewardedVideo(revive)"),
        Row(p => p.OnShowAdInterstitial("pause"), "showAdInterstitial(pause)"),
        Row(p => p.OnShowNative(1, 2, 3, 4), "showNative(1, 2, 3, 4)"),
        Row(p => p.OnCloseNative(), "closeNative()"),
        Row(p => p.OnShowElect(5, 6, 7, 8), "showElect(5, 6, 7, 8)"),
        Row(p => p.OnCloseElect(), "closeElect()"),
        Row(p => p.OnShowToast(), "showToast(this is unity)"),
    };

    [Theory]
    [MemberData(nameof(Calls))]
    public void EachCallReachesTheActivityMethodWithItsArguments(Action<PlatformUtil> call, string expected)
    {
        call(PlatformUtil.Instance());
        // Trim removes the newline that WriteLine adds; any other output would make the strings
        // differ.
        Assert.Equal(Activity + expected, _out.ToString().Trim());
    }

    [Fact]
    public void GoAppStoreOpensItsUrl()
    {
        PlatformUtil.Instance().OnGoAppStore("market://details?id=zombierush");
        Assert.Equal("OpenURL(market://details?id=zombierush)", _out.ToString().Trim());
    }

    [Fact]
    public void OffTheDeviceEachCallIsSkipped()
    {
        // Sets the named private static field to null, so the next Instance call has to build a
        // new object under the platform set below.
        Action<string> reset = name => typeof(PlatformUtil).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        reset("_instance"); reset("_jobj");
        Application.platform = RuntimePlatform.WindowsEditor;
        try
        {
            PlatformUtil.Instance().OnNativeShare("wave 12", new Texture2D(4, 2));
            foreach (object[] row in Calls())
                ((Action<PlatformUtil>)row[0])(PlatformUtil.Instance());
            // Compared untrimmed, so not even a newline may be printed, and the share must neither
            // print nor reach the activity.
            Assert.Equal("", _out.ToString());
        }
        finally
        {
            Application.platform = RuntimePlatform.Android;
            // Clears the editor-built instance so that later tests do not reuse it.
            reset("_instance");
        }
    }
}
