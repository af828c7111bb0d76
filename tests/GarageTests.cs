/*
 * Drives the garage scene through Garage.Build and Garage.Play, as the console host does, then
 * checks the labels, the saved data and the console capture. Saved data read in Awake or Start
 * must be written before Build, because Build runs both. GameObject keeps every object ever made
 * in one static list, and Find returns the newest active one with a name, so each test's fresh
 * scene wins over those of earlier tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using mivilix;
using UnityEngine;
using Xunit;

// The engine's stand-in holds static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of the garage menu, each through the scene that Garage builds, from cleared saved data.
/// </summary>
public class GarageTests
{
	/// <summary>
	/// Console.SetOut is global, so each new test instance swaps in its own writer and sees only
	/// its own output.
	/// </summary>
	private readonly StringWriter console = new StringWriter();

	public GarageTests()
	{
		// Empties the saved data and rewrites PlayerPrefs.txt, so a file from an earlier run or
		// test cannot leak in.
		PlayerPrefs.DeleteAll();
		Console.SetOut(console);
	}

	/// <summary>
	/// Works only because Build names the GUIManager and CarSelection objects after their component
	/// types; any other name throws KeyNotFoundException.
	/// </summary>
	private static T Script<T>(Dictionary<string, GameObject> scene) => scene[typeof(T).Name].GetComponent<T>();

	/// <summary>
	/// The experience values rise with the expected level, from 999 at level 1 to 4800 at level 5.
	/// </summary>
	[Theory]
	[InlineData(999, 1)]
	[InlineData(1600, 2)]
	[InlineData(2300, 3)]
	[InlineData(4000, 4)]
	[InlineData(4800, 5)]
	public void MenuStartShowsSavedTotalsAndLevel(int exp, int level)
	{
		PlayerPrefs.SetInt("totalCoins", 12);
		PlayerPrefs.SetInt("totalCash", 34);
		PlayerPrefs.SetInt("TotalExp", exp);
		GUIManager gui = Script<GUIManager>(Garage.Build());
		Assert.Same(gui, GUIManager.instance);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(2, QualitySettings.vSyncCount);
		Assert.Equal("12", gui.lblCoins.text);
		Assert.Equal("34", gui.labelCash.text);
		Assert.Equal("Lvl :" + level, gui.labelLvl.text);
		Assert.Contains("SetQualityLevel 0", console.ToString());
	}

	[Fact]
	public void BrowsingWrapsAtBothEndsAndSelectsOnlyUnlockedCars()
	{
		Dictionary<string, GameObject> scene = Garage.Build();
		CarSelection selection = Script<CarSelection>(scene);
		// From Car0, the only car Build makes active, one step back wraps to Car9, the last of the
		// ten.
		Garage.Play(scene, "previousCar");
		Assert.Equal("Sport", selection.lblName.text);
		Assert.Equal("42000", selection.lblPrice.text);
		Assert.Equal(new[] { 0.7f, 0.4f, 0.5f }, new[] { selection.sprSpeed.fillAmount, selection.sprHandling.fillAmount, selection.sprBrake.fillAmount });
		Assert.Same(scene["Car9"], Assert.Single(selection.carsGameObjects, car => car.activeSelf));
		Assert.True(scene["LockedPanel"].activeSelf);
		Assert.False(scene["ButtonSelect"].activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("selectedCarSpeed"));
		// Forward from Car9 wraps to Car0, which is unlocked, so the locked panel hides.
		Garage.Play(scene, "nextCar");
		Assert.Equal("Sunny", selection.lblName.text);
		Assert.Same(scene["Car0"], Assert.Single(selection.carsGameObjects, car => car.activeSelf));
		Assert.False(scene["LockedPanel"].activeSelf);
	}

	/// <summary>
	/// A price of 3750 is taken as given: 3750 buys and leaves 0, while 3749 leaves cash at 3749
	/// and shows PromptNocoins.
	/// </summary>
	[Theory]
	[InlineData(3750, true)]
	[InlineData(3749, false)]
	public void BuyingNeedsCashEqualToThePrice(int cash, bool bought)
	{
		PlayerPrefs.SetInt("totalCash", cash);
		Dictionary<string, GameObject> scene = Garage.Build();
		Garage.Play(scene, "nextCar");
		Garage.Play(scene, "buyCar");
		Assert.Equal(bought ? "0" : "3749", Script<GUIManager>(scene).labelCash.text);
		Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt("isCar1Unlocked"));
		Assert.Equal(bought ? 1 : 0, PlayerPrefs.GetInt("selectedCar"));
		Assert.Equal(bought, !scene["LockedPanel"].activeSelf);
		Assert.Equal(bought, !scene["PromptNocoins"].activeSelf);
	}

	[Fact]
	public void InspectorBoxesResetOrDeleteSavedDataEveryFrame()
	{
		Dictionary<string, GameObject> scene = Garage.Build();
		Garage.Play(scene, "setPlayerPrefs");
		PlayerPrefs.SetInt("totalCoins", 5);
		// The 5 written just before is gone after this frame, so the box's values are written
		// again in Update.
		Garage.Play(scene, "nextCar");
		Assert.Equal(new[] { 100000, 100000, 4000 }, new[] { PlayerPrefs.GetInt("totalCoins"), PlayerPrefs.GetInt("totalCash"), PlayerPrefs.GetInt("TotalExp") });
		// Unticks the first box before ticking the second, so the later frame does not refill what
		// it deletes.
		Garage.Play(scene, "setPlayerPrefs");
		Garage.Play(scene, "clearPlayerPrefs");
		PlayerPrefs.SetInt("totalCoins", 5);
		Garage.Play(scene, "nextCar");
		Assert.Equal(0, PlayerPrefs.GetInt("totalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalExp"));
	}

	[Fact]
	public void RemovedAdsHideTheAdsObjectOnTheNextFrame()
	{
		Dictionary<string, GameObject> scene = Garage.Build();
		Garage.Play(scene, "nextCar");
		Assert.True(scene["GoogleMobileAds"].activeSelf);
		PlayerPrefs.SetInt("removeAds", 1);
		// The flag is written after the first frame and takes effect on the next one, when Update
		// reads it.
		Garage.Play(scene, "nextCar");
		Assert.False(scene["GoogleMobileAds"].activeSelf);
	}

	[Theory]
	[InlineData(0, "QuitGame", true)]
	[InlineData(1, "QuitGame", false)]
	[InlineData(0, "_Exit", false)]
	public void QuittingGoesThroughTheRewardedAdOnlyWhileAdsStay(int removeAds, string line, bool throughAd)
	{
		PlayerPrefs.SetInt("removeAds", removeAds);
		// Application.Quit only prints and raises quitting; no test subscribes to it, so nothing
		// stops.
		Garage.Play(Garage.Build(), line);
		Assert.Contains("Application.Quit", console.ToString());
		Assert.Equal(throughAd, console.ToString().Contains("no rewarded ad shown"));
	}

	[Fact]
	public void InterstitialsReachTheAdScript()
	{
		Dictionary<string, GameObject> scene = Garage.Build();
		Garage.Play(scene, "reqIntersitial");
		Garage.Play(scene, "showIntersitial");
		// The ad stub's log lines show that each call reached GoogleMobileAdsDemoScript.
		Assert.Contains("RequestInterstitial", console.ToString());
		Assert.Contains("ShowInterstitial", console.ToString());
	}

	[Fact]
	public void PanelsAreShownHiddenAndFlipped()
	{
		Dictionary<string, GameObject> scene = Garage.Build();
		// The second word names a scene object, so the handler gets that GameObject, not the
		// string.
		Garage.Play(scene, "_ToggleObject CarGarage");
		Assert.False(scene["CarGarage"].activeSelf);
		Garage.Play(scene, "_SetTrue LoadingPanel");
		Assert.True(scene["LoadingPanel"].activeSelf);
		Garage.Play(scene, "_SetFalse LoadingPanel");
		Assert.False(scene["LoadingPanel"].activeSelf);
		Garage.Play(scene, "ShowPromptNoCoins");
		Garage.Play(scene, "ShoPromptAccept");
		Assert.True(scene["PromptNocoins"].activeSelf);
		Assert.True(scene["PromptAccept"].activeSelf);
	}

	[Fact]
	public void LeavingTheMenuLoadsASceneOrOpensAPage()
	{
		Dictionary<string, GameObject> scene = Garage.Build();
		// "Race" names no scene object, so it is passed as a string.
		Garage.Play(scene, "_LoadLevel Race");
		Garage.Play(scene, "_OpenURL https://example.org");
		Assert.Contains("SceneManager.LoadScene Race", console.ToString());
		Assert.Contains("Application.OpenURL https://example.org", console.ToString());
	}

	[Fact]
	public void SelectedModeIsSavedAndLogged()
	{
		Garage.Play(Garage.Build(), "SelectMode Drift");
		Assert.Equal("Drift", PlayerPrefs.GetString("_Mode"));
		// Debug.Log ends with a newline, so this matches a log line that ends in the mode name.
		Assert.Contains("Drift" + Environment.NewLine, console.ToString());
	}
}
