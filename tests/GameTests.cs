/*
 * Drives the example's build list through Game.Play commands and checks Engine.Log and
 * Engine.Shown after them. Each test starts from a fresh engine on scene 0 with empty PlayerPrefs
 * and an empty log, so it sees only what its own commands record. Play checks that every line is a
 * valid command, and ToMenu and ToLevel build on it to reach later scenes. Shown holds only the
 * last frame's output, so many tests end with "move 0 0", a plain frame that shows the scene or
 * panel a click has just opened.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of ../shared/JOBS.md, played through the example's build list with clicks, keys, game
/// time and trigger messages. Pointer positions are on the 960x600 screen; the main menu's panel
/// buttons sit at x 480 and y 235, 295, 355 and 415.
/// </summary>
public class GameTests
{
	const string Portal = "opened http://www.games-portal.example/?utm_source=3dzombicehennemi&utm_medium=oyun&utm_campaign=logo";
	/// <summary>
	/// Compared with and without the " (alpha ...)" suffix that GUI adds while color.a is below 1.
	/// </summary>
	const string Hint = "You found the exit but you should need a key for open the door.";

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test; the Log.Clear
	/// drops the "loaded 0 DilSecimi" entry that Engine.Start records.
	/// </summary>
	public GameTests()
	{
		Engine.Start(Game.Scenes);
		Engine.Log.Clear();
	}

	/// <summary>
	/// The line is the assertion's message, so a command that Game.Play rejects, such as an unknown
	/// word or a bad number, names itself in the failure.
	/// </summary>
	static void Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			Assert.True(Game.Play(line), line);
		}
	}

	// English, then the splash's 3 seconds.
	static void ToMenu()
	{
		// At 0.02 seconds a frame, wait 3.1 runs about 155 frames, past the 3 seconds.
		Play("click 480 325", "wait 3.1");
	}

	static void ToLevel()
	{
		ToMenu();
		// The level loads at the end of the click's frame; the plain frame after it lets the
		// level's scripts run Start.
		Play("click 480 235", "move 0 0");
	}

	/// <summary>
	/// Counts exact matches only, for example each "played clip" entry.
	/// </summary>
	static int Count(string what)
	{
		return Engine.Log.Count(e => e == what);
	}

	/// <summary>
	/// Each language button is clicked at two x positions; the log must hold the saved choice and
	/// then the splash load, in that order.
	/// </summary>
	[Theory]
	[InlineData(480, 265, 0)]
	[InlineData(345, 265, 0)]
	[InlineData(480, 325, 1)]
	[InlineData(345, 325, 1)]
	public void LanguageButtonsSaveTheLanguageAndLoadTheSplash(int x, int y, int language)
	{
		Play("click " + x + " " + y);
		Assert.Equal(new[] { "DilSecimi = " + language, "loaded 1 Reklam" }, Engine.Log);
	}

	[Fact]
	public void SplashShowsTheWaitTextAndLoadsTheMenuOnceAfterThreeSeconds()
	{
		Play("click 480 325", "move 0 0");
		Assert.Equal(new[] { "[ ] (alpha 0.02)", "Loading main menu, please wait... (alpha 0.02)" }, Engine.Shown);
		// The two waits sum to about 3.9 seconds, one before the 3-second mark and one after it; a
		// count of 1 shows the menu was loaded only once.
		Play("wait 2.9");
		Assert.Equal(0, Count("loaded 2 MainMenu"));
		Play("wait 1");
		Assert.Equal(1, Count("loaded 2 MainMenu"));
	}

	[Fact]
	public void MenuWritesTheDefaultsOnTheFirstRunAndUnlocksTheCursor()
	{
		// These setters record only on change, so starting from other values makes the menu's
		// reset appear as "volume 1" and "cursor unlocked".
		Screen.lockCursor = true;
		AudioListener.volume = 0.3f;
		ToMenu();
		Assert.Equal(new[] { "loaded 2 MainMenu", "Sesduzeyi = 1", "volume 1", "cursor unlocked", "FareHassasiyeti = 5", "EfektlerAktif = t" },
			Engine.Log.SkipWhile(e => e != "loaded 2 MainMenu"));
	}

	[Fact]
	public void MenuKeepsSavedSettings()
	{
		PlayerPrefs.SetFloat("Sesduzeyi", 0.4f);
		PlayerPrefs.SetFloat("FareHassasiyeti", 9);
		PlayerPrefs.SetString("EfektlerKapatilsin", "t");
		ToMenu();
		// Settings, then the panel button at y 355, which shows the sensitivity text.
		Play("click 480 295", "click 480 355");
		Assert.Equal(0.4f, AudioListener.volume);
		Assert.Contains("Sensitivity level: 9", Engine.Shown);
		Assert.False(PlayerPrefs.HasKey("EfektlerAktif"));
	}

	[Fact]
	public void FlagSwitchesEveryTextAndTheTitleOnce()
	{
		Play("click 480 265", "wait 3.1");
		Assert.Contains("<baslik>", Engine.Shown);
		Engine.Log.Clear();
		Play("click 925 35", "move 0 0");
		Assert.Equal(new[] { "DilSecimi = 1" }, Engine.Log);
		Assert.Equal(new[] { "<baslik_uk>", "[Start]", "[Settings]", "[Hints]", "[More Games!]" }, Engine.Shown.Skip(2).Take(5));
	}

	[Fact]
	public void StartOpensTheLoadingPanelAndLoadsTheLevel()
	{
		ToMenu();
		Play("click 480 235");
		// GetStreamProgressForLevel returns 1 for any scene in the build list, and the load waits
		// for the frame's end, so the panel text and the load come from the same click.
		Assert.Contains("Loading 100% Complete!", Engine.Shown);
		Assert.Equal("loaded 3 Level", Engine.Log.Last());
	}

	[Fact]
	public void VisualPanelSetsQualityAndSwapsTheEffectsKeys()
	{
		ToMenu();
		Play("click 480 295");
		// The click on Settings is used once, and does not press Audio under it in the next panel.
		Assert.Contains("[Visual]", Engine.Shown);
		Engine.Log.Clear();
		Play("click 480 235", "click 480 205", "click 480 265", "click 480 325", "click 480 385", "move 0 0");
		// Hover clips are filtered out because the pointer passes over several buttons.
		Assert.Equal(new[] { "quality 1", "quality 3", "quality 6", "EfektlerAktif deleted", "EfektlerKapatilsin = t" }, Engine.Log.Where(e => e != "played clip"));
		Assert.Contains("[Open the part. effects]", Engine.Shown);
		Play("click 480 385");
		Assert.True(PlayerPrefs.HasKey("EfektlerAktif"));
		Assert.False(PlayerPrefs.HasKey("EfektlerKapatilsin"));
		Play("click 480 445", "move 0 0");
		Assert.Contains("[Visual]", Engine.Shown);
	}

	[Fact]
	public void AudioLevelIsAppliedAtOnceAndSavedOnBack()
	{
		ToMenu();
		// Settings, then the button at y 295 in the next panel, then a click on the slider; the
		// label reads 0.3 while the volume is 0.25, and Sesduzeyi keeps 1 until Back at y 345.
		Play("click 480 295", "click 480 295", "click 430 285", "move 0 0");
		Assert.Equal(0.25f, AudioListener.volume);
		Assert.Contains("Audio level: 0.3", Engine.Shown);
		Assert.Equal(1, PlayerPrefs.GetFloat("Sesduzeyi"));
		Play("click 480 345");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Sesduzeyi"));
	}

	[Fact]
	public void MouseSensitivityIsSavedAndShown()
	{
		ToMenu();
		Play("click 480 295", "click 480 355", "click 540 285", "move 0 0");
		Assert.Equal(12, PlayerPrefs.GetFloat("FareHassasiyeti"));
		Assert.Contains("Sensitivity level: 12", Engine.Shown);
	}

	[Fact]
	public void HintsShowInTheChosenLanguageAndBackReturns()
	{
		ToMenu();
		Play("click 480 355");
		Assert.Contains(Engine.Shown, text => text.StartsWith(" \t Press F for interaction"));
		Play("click 480 475", "move 0 0");
		Assert.Contains("[Start]", Engine.Shown);
	}

	[Theory]
	[InlineData("click 480 325;wait 3.1", 480, 415, Portal)]
	[InlineData("click 480 325;wait 3.1", 110, 525, Portal)]
	[InlineData("click 480 325;wait 3.1", 868, 534, "opened http://www.studio.example/")]
	[InlineData("click 480 325", 480, 300, Portal)]
	[InlineData("click 480 325;wait 3.1;click 480 235;enter finish", 480, 85, Portal)]
	[InlineData("click 480 325;wait 3.1;click 480 235;enter finish", 480, 445, Portal)]
	public void LinksOpenTheirUrls(string screen, int x, int y, string opened)
	{
		// The first column is the command list, split on ';', that reaches the screen under test.
		Play(screen.Split(';'));
		Engine.Log.Clear();
		Play("click " + x + " " + y);
		// Single fails on zero or on more than one "opened" entry.
		Assert.Equal(opened, Engine.Log.Single(e => e.StartsWith("opened")));
	}

	[Fact]
	public void HoldingTTogglesFullScreenOncePerPress()
	{
		ToMenu();
		// GetKeyDown is true only in the frame the key goes down, so holding T for a second frame
		// does not toggle again.
		Play("keys T", "keys T");
		Assert.True(Screen.fullScreen);
		// The frame with no keys releases T, so the next "keys T" is a new press.
		Play("move 0 0", "keys T", "keys T");
		Assert.False(Screen.fullScreen);
	}

	[Theory]
	[InlineData("", 265, 325)]
	[InlineData("click 480 325;wait 3.1", 235, 295)]
	[InlineData("click 480 325;wait 3.1;click 480 235;enter finish", 385, 445)]
	public void HoverSoundPlaysOncePerHover(string screen, int first, int second)
	{
		// RemoveEmptyEntries turns the empty command list into no commands, so the first case
		// stays on the language screen.
		Play(screen.Split(';', StringSplitOptions.RemoveEmptyEntries));
		Play("move 0 0", "move 0 0");
		Engine.Log.Clear();
		Play("move 480 " + first, "move 480 " + second, "move 480 " + first);
		Assert.Equal(1, Count("played clip"));
		Play("move 0 0", "move 480 " + second, "move 480 " + second);
		Assert.Equal(2, Count("played clip"));
	}

	[Fact]
	public void FinishScreenRestoresVolumeAndCursorAndReturnsToTheMenu()
	{
		ToLevel();
		AudioListener.volume = 0.2f;
		Screen.lockCursor = true;
		Play("enter finish", "move 0 0");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(Screen.lockCursor);
		Assert.Equal(new[] { "[]", "Congratulations! Game is over! Now you can take a break.", "[Main Menu]", "[More Games!]" }, Engine.Shown);
		Play("click 480 385");
		Assert.Equal("loaded 2 MainMenu", Engine.Log.Last());
	}

	[Fact]
	public void DoorHintFadesInWhileThePlayerStaysWithoutTheKey()
	{
		ToLevel();
		Assert.NotNull(Engine.Find("closed door"));
		Assert.Null(Engine.Find("open door"));
		// On the first frame of staying, the hint is shown at alpha 0; after 8.1 seconds it is
		// shown with no alpha suffix.
		Play("stay door");
		Assert.Equal(new[] { Hint + " (alpha 0)" }, Engine.Shown);
		Play("wait 8.1");
		Assert.Equal(new[] { Hint }, Engine.Shown);
		Play("exit door");
		Assert.Empty(Engine.Shown);
		((CikisKapi)Engine.Find("door").GetComponent(typeof(CikisKapi))).anahtarAlindi = true;
		Play("stay door");
		Assert.Empty(Engine.Shown);
	}

	[Fact]
	public void LevelEffectsFollowTheSetting()
	{
		ToMenu();
		// Settings, Visual, effects off, Back, Back, Start, so the level loads with effects
		// switched off.
		Play("click 480 295", "click 480 235", "click 480 385", "click 480 445", "click 480 415", "click 480 235");
		// Find sees only active objects, so this shows Part is inactive.
		Assert.Null(Engine.Find("Part"));
		PlayerPrefs.SetString("EfektlerAktif", "t");
		Play("move 0 0");
		Assert.NotNull(Engine.Find("Part"));
	}

	[Fact]
	public void LevelEndLoadsTheFinishScreenForThePlayerOnly()
	{
		ToLevel();
		// Touch is queued for the next frame; this collider's object keeps the tag "Untagged",
		// while "enter finish" uses a collider tagged "Player".
		Engine.Touch("finish", "OnTriggerEnter", new GameObject("box").AddComponent<Collider>());
		Play("move 0 0");
		Assert.Equal(0, Count("loaded 4 Bitis"));
		Play("enter finish");
		Assert.Equal("loaded 4 Bitis", Engine.Log.Last());
	}

	[Fact]
	public void CreditOpensOnTheKeyChordAndClosesOnEnter()
	{
		const string credit = "Bu oyun Deniz Kaya(dkaya) tarafından hazırlanmıştır. \n Kapatmak için enter tuşuna basın.";
		ToMenu();
		// The chord without Y must not open the credit text.
		Play("keys LeftAlt M");
		Assert.DoesNotContain(credit, Engine.Shown);
		Play("keys LeftAlt M Y");
		Assert.Contains(credit, Engine.Shown);
		Play("keys Return");
		Assert.DoesNotContain(credit, Engine.Shown);
	}

	[Fact]
	public void ButtonsScaleWithTheScreen()
	{
		// At double the screen size the clicks use double the coordinates: 960,650 is English and
		// 960,590 is Settings, so the GUI is scaled by 2.
		Screen.width = 1920;
		Screen.height = 1200;
		Play("click 960 650", "wait 3.1", "click 960 590");
		Assert.Contains("[Visual]", Engine.Shown);
	}
}
