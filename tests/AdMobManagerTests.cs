/*
 * Drives the example's entry point with a chosen stored consent and lines of standard input, then
 * checks what PlayerPrefs holds and what the stubs wrote through Debug.Log to the captured
 * console. The constructor resets all shared state before each test, and RunExample has to run
 * before any assertion, because the example makes the manager and calls Awake and Start.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so that the tests never run in parallel: PlayerPrefs, myAdmobInstance and standard
// output are shared by the whole process.
public class AdMobManagerTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test reads only its own output.
    /// </summary>
    StringWriter output = new StringWriter();

    public AdMobManagerTests()
    {
        Console.SetOut(output);
        // Cleared so that the example's Awake meets no manager left over from an earlier test.
        adMobManager.myAdmobInstance = null;
        PlayerPrefs.SetInt("OfferspecialNoAds", 0);
        PlayerPrefs.DeleteKey("myconcent");
    }

    // Runs the example, which plays the engine's part, on the given lines of standard input.
    // A null consent leaves the key unset, as on a first launch.
    adMobManager RunExample(int? storedConsent, string input = "")
    {
        if (storedConsent != null)
            PlayerPrefs.SetInt("myconcent", (int)storedConsent);
        Console.SetIn(new StringReader(input));
        // The example's top-level statements are this assembly's entry point; its loop stops when
        // the StringReader runs out of lines.
        typeof(adMobManager).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        return adMobManager.myAdmobInstance;
    }

    void AssertAllLoaded(string npa)
    {
        foreach (string adUnit in new[] { "play-ad-unit", "level-finish-ad-unit", "exit-ad-unit" })
            Assert.Contains("LoadAd " + adUnit + " npa=" + npa + "\n", output.ToString());
    }

    [Fact]
    public void SecondInstanceDestroysItsOwnGameObject()
    {
        adMobManager first = RunExample(1);
        // Awake runs while the first manager is still stored as myAdmobInstance.
        new GameObject("second").AddComponent<adMobManager>().SendMessage("Awake");

        Assert.Same(first, adMobManager.myAdmobInstance);
        Assert.Contains("Destroy second\n", output.ToString());
    }

    [Theory]
    [InlineData(null, true, "0")]
    [InlineData(0, false, "0")]
    [InlineData(1, true, "0")]
    [InlineData(2, true, "1")]
    public void StartHandlesPromptAndLoadsAdsWithStoredConsent(int? storedConsent, bool promptActive, string npa)
    {
        adMobManager admob = RunExample(storedConsent);

        Assert.Equal(promptActive, admob.concentPromptObj.activeSelf);
        AssertAllLoaded(npa);
    }

    [Theory]
    [InlineData(1, 2, 2, "1")]
    [InlineData(2, 0, 1, "0")]
    public void SetGameConsentStoresChoiceAndReloadsAds(int storedConsent, int choice, int stored, string npa)
    {
        RunExample(storedConsent, "SetGameConsent " + choice + "\n");

        Assert.Equal(stored, PlayerPrefs.GetInt("myconcent"));
        AssertAllLoaded(npa);
    }

    [Fact]
    public void ClosedAdIsDestroyedAndLoadedAgainWithCurrentConsent()
    {
        adMobManager admob = RunExample(1, "SetGameConsent 2\n");
        // Clearing the output means only what the close handler logs is compared.
        output.GetStringBuilder().Clear();

        admob.HandleOnAdClosedPlay(null, EventArgs.Empty);

        Assert.Equal("Destroy play-ad-unit\nLoadAd play-ad-unit npa=1\n", output.ToString());
    }

    [Fact]
    public void ShowMethodsCallTheNativeClass()
    {
        RunExample(1, "ShowInterAdPlay\nShowInterAdExit\nShowInterAdLevelCompletion\n");

        // Splitting on the call gives one more piece than there are calls, so three calls give
        // four pieces.
        Assert.Equal(3, output.ToString().Split("com.ads.AdManger.showI()\n").Length - 1);
    }

    [Fact]
    public void NoAdsPurchaseStopsLoading()
    {
        PlayerPrefs.SetInt("OfferspecialNoAds", 1);
        RunExample(1, "SetGameConsent 2\n");
        PlayerPrefs.SetInt("OfferspecialNoAds", 0);

        Assert.DoesNotContain("LoadAd", output.ToString());
    }
}
