/*
 * Covers PauseResumeMenu and the other game-flow scripts: pausing with its interstitial log line,
 * the finish and fail panels with the prefs they save, the Restart, MainMenu and NextLevel routes,
 * the options panel, canvas scaling, the loading bar, level and vehicle selection, first-launch
 * quality tiers, and the rating prompt counter. State passes between the scripts and the tests
 * mostly through PlayerPrefs keys, wrapped by P, G and Prefs. It also passes through which
 * children are active, which On encodes as a string of 1s and 0s. Most cases set prefs before
 * adding the component and stepping, because the expected values must already apply on the
 * component's first frame.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameFlowTests : SceneTest
{
	[Fact]
	public void PauseShowsAnInterstitialAndEasesTheMenusInResumeRestoresThem()
	{
		PauseResumeMenu menu = Canvas();
		Host.Run(0.1f);
		// Log captures console output, so the interstitial ad call is detected by its log line.
		string log = Log(() => menu.SendMessage("UnPauser"));
		Assert.Contains("interstitial", log);
		Host.Run(1f);
		// After one second the pause has eased in: timeScale is near zero, InGame is scaled above
		// 1 and PauseMenu has grown from zero.
		Assert.True(Time.timeScale < 0.01f);
		Assert.True(menu.InGame.localScale.x > 1f);
		Assert.True(menu.PauseMenu.localScale.x > 0f);
		// A second UnPauser resumes without another ad, and a single step restores timeScale and
		// both menu scales.
		Assert.DoesNotContain("interstitial", Log(() => menu.SendMessage("UnPauser")));
		Host.Step(0.02f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Vector3.one, menu.InGame.localScale);
		Assert.Equal(Vector3.zero, menu.PauseMenu.localScale);
	}

	static void F() => Host.Step(0.02f);

	static void P(string k, int v) => PlayerPrefs.SetInt(k, v);

	static int G(string k) => PlayerPrefs.GetInt(k);

	static int[] Prefs(params string[] k) => k.Select(G).ToArray();

	/// <summary>
	/// Reads each child's activeSelf in order. For example, with only the second of three panels
	/// active it returns "010".
	/// </summary>
	static string On(Transform p) => string.Concat(Enumerable.Range(0, p.childCount).Select(i => p.GetChild(i).gameObject.activeSelf ? 1 : 0));

	[Fact]
	public void FinishAndFailShowTheirPanelsFinishSaves()
	{
		var m = Canvas();
		P("LoadLevel", 3);
		P("LevelState", 4);
		m.GameFinished = true;
		F();
		// From LoadLevel 3 and LevelState 4, finishing is expected to show the finished panel
		// ("010") and save LastFinished as 34.
		Assert.Equal(("010", 34), (On(m.Elementals), G("LastFinished")));
		m.GameFinished = false;
		m.GameFailed = true;
		F();
		// Failing switches to the failed panel alone ("100").
		Assert.Equal("100", On(m.Elementals));
	}

	[Fact]
	public void LastFinishedOnlyRaisedOnce()
	{
		var m = Canvas();
		P("LastFinished", 50);
		P("LoadLevel", 3);
		m.GameFinished = true;
		F();
		// LastFinished is already 50. It must stay 50 both after the first finished frame at
		// LoadLevel 3 and after a later one at LoadLevel 9.
		P("LoadLevel", 9);
		F();
		Assert.Equal(50, G("LastFinished"));
	}

	static PauseResumeMenu AdCanvas()
	{
		var m = Canvas();
		m.gameObject.AddComponent<ReklamInterstitial>();
		// The current level index is 4, so Restart is expected to save LoadLevel 4 and switch to
		// the "Loading" scene.
		Application.loadedLevel = 4;
		return m;
	}

	[Fact]
	public void RestartAndMainMenuShowAdAndLoad()
	{
		var m = AdCanvas();
		Assert.Contains("interstitial", Log(() => m.SendMessage("Restart")));
		Assert.Equal((4, "Loading"), (G("LoadLevel"), Application.loadedLevelName));
		m.MainMenu();
		Assert.Equal(0, G("LoadLevel"));
	}

	[Fact]
	public void NextLevelBranches()
	{
		var m = AdCanvas();
		var sel = m.gameObject.AddComponent<SelectStateAndCar>();
		sel.MaxState = sel.CurrentState = 3;
		m.SendMessage("NextLevel");
		// At the last state (3 of max 3), NextLevel records ElementNo 3 and FinishedSerie 4 and
		// goes to level 0. Mid-series (state 2, LevelState 2), it advances LevelState to 3 and
		// loads 4. In tutorial mode, it loads 2 and resets LevelState to 0.
		Assert.Equal(new[] { 3, 4, 0 }, Prefs("ElementNo", "FinishedSerie", "LoadLevel"));
		sel.CurrentState = 2;
		P("LevelState", 2);
		m.SendMessage("NextLevel");
		Assert.Equal(new[] { 3, 4 }, Prefs("LevelState", "LoadLevel"));
		m.Tutorial = true;
		m.SendMessage("NextLevel");
		Assert.Equal(new[] { 2, 0 }, Prefs("LoadLevel", "LevelState"));
	}

	[Fact]
	public void OptionsPanelOpensAboveAndCloses()
	{
		var m = Canvas();
		// UI's children start in the order OptionsMenu, Shop, Top. Opening options is expected to
		// show its panel and move OptionsMenu to index 1.
		Transform ui = Obj("UI").transform, o = Obj("OptionsMenu", ui).transform;
		Obj("Panel", o).SetActive(false);
		Obj("Shop", ui);
		Obj("Top", ui);
		m.SendMessage("OptionsOnOff");
		Assert.Equal(("1", o), (On(o), ui.GetChild(1)));
		m.SendMessage("OptionsOnOff");
		Assert.Equal("0", On(o));
	}

	static Loading Loader()
	{
		var l = Add<Loading>("Loading");
		l.myScale = l.gameObject.AddComponent<CanvasScaler>();
		l.myBar = Obj("Bar").transform;
		return l;
	}

	static float[] Scales()
	{
		var m = Canvas();
		var l = Loader();
		F();
		return new[] { m.myScale.scaleFactor, l.myScale.scaleFactor };
	}

	[Fact]
	public void CanvasScaleFromScreen()
	{
		// Both scalers divide the screen width by 1520. The default 1920 gives 1920/1520, while
		// 2400 gives 2400/1520 minus 0.05.
		Assert.Equal(new[] { 1920f / 1520, 1920f / 1520 }, Scales());
		Screen.width = 2400;
		Assert.All(Scales(), f => Assert.Equal(2400f / 1520 - 0.05f, f, 4));
	}

	[Fact]
	public void LoadingBarFollowsSavedLevelLoad()
	{
		P("LoadLevel", 3);
		var bar = Loader().myBar;
		F();
		// The bar is empty on the first frame. On the second it is full, and the saved level 3 has
		// been loaded.
		Assert.Equal(0f, bar.localScale.x);
		F();
		Assert.Equal((1f, 3), (bar.localScale.x, Application.loadedLevel));
	}

	static string Level()
	{
		var sel = Add<SelectStateAndCar>("Level");
		sel.States = Obj("States").transform;
		sel.vehicles = Obj("Vehicles").transform;
		for (int i = 0; i < 3; i++)
		{
			Obj("State" + i, sel.States);
			Obj("Car" + i, sel.vehicles);
		}
		F();
		return On(sel.States) + On(sel.vehicles);
	}

	[Fact]
	public void StateAndVehicleByGameMode()
	{
		P("LevelState", 1);
		// LevelState 1 turns on only State1. The chosen car, Car1, is unparented, leaving two
		// inactive cars, so the string is 3+2 characters.
		Assert.Equal("01000", Level());
		Assert.Null(GameObject.Find("Car1").transform.parent);
		Host.Clear();
		P("GameMode", 1);
		P("FreeCarNo", 2);
		// In GameMode 1 every state stays off, and FreeCarNo 2 picks Car2, which is likewise taken
		// out of Vehicles.
		Assert.Equal("00000", Level());
		Assert.Null(GameObject.Find("Car2").transform.parent);
	}

	static Terrain Ground(int mem)
	{
		// The memory size must be set before Quality gets its first frame, since the tier is
		// chosen then.
		SystemInfo.systemMemorySize = mem;
		Add<Quality>("Quality");
		F();
		var t = Add<TerrainQuality>("Terrain").gameObject.AddComponent<Terrain>();
		F();
		return t;
	}

	[Fact]
	public void FirstLaunchQualityAndTerrain()
	{
		var t = Ground(4096);
		// With 4096 MB, Quality and QualityMax are 3, Audio is 1 and the active quality level is
		// 3. The terrain gets full grass and the specular material.
		Assert.Equal(new[] { 3, 3, 3, 1 }, Prefs("Quality", "QualityMax", "Audio").Prepend(QualitySettings.GetQualityLevel()));
		Assert.Equal((1f, Terrain.MaterialType.BuiltInLegacySpecular), (t.detailObjectDensity, t.materialType));
	}

	[Fact]
	public void QualityTiersFirstLaunchOnly()
	{
		// The tiers are 3500 MB → 2 with 0.66 grass, 2500 MB → 1 with 0.33, 1500 MB on 4 cores →
		// 1, and 1500 MB on 2 cores → 0 with no grass. The specular material is expected only
		// above quality 1.
		foreach (var (mem, cpu, q, grass) in new[] { (3500, 1, 2, 0.66f), (2500, 1, 1, 0.33f), (1500, 4, 1, 0.33f), (1500, 2, 0, 0f) })
		{
			Host.Clear();
			SystemInfo.processorCount = cpu;
			var t = Ground(mem);
			Assert.Equal((q, grass, q > 1), (G("Quality"), t.detailObjectDensity, t.materialType == Terrain.MaterialType.BuiltInLegacySpecular));
		}
		Host.Clear();
		// An existing Quality pref marks a later launch. Even with 8000 MB the values are kept and
		// Audio is never written.
		P("Quality", 1);
		Ground(8000);
		Assert.Equal((1, false, 1), (G("Quality"), PlayerPrefs.HasKey("Audio"), QualitySettings.GetQualityLevel()));
	}

	static string Launch(int n, int seed)
	{
		Host.Clear();
		P("countHowManyTimes", n);
		Random.InitState(seed);
		Add<ReklamInterstitial>("Ads");
		return Log(F);
	}

	[Fact]
	public void RatingPromptPast7EvenOneInThree()
	{
		// Only the run with count 8 and seed 5 shows the prompt and resets the counter to 1. The
		// others (6, 9, or seed 0) skip it and raise the counter by one.
		foreach (var (n, seed, shown) in new[] { (8, 5, true), (6, 5, false), (9, 5, false), (8, 0, false) })
		{
			Assert.Equal(shown, Launch(n, seed).Contains("rating prompt"));
			Assert.Equal(shown ? 1 : n + 1, G("countHowManyTimes"));
		}
	}
}
