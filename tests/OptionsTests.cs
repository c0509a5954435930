/*
 * Tests the options menu entries and the mouse look they drive. Saved settings are read on the
 * first frame. Clicks change and save those settings and update labels, tick textures, the
 * camera's effect components and both looks. Escape, hover and Jump walk between the menu screens.
 * Quit and new game save or clear the last level, hint clicks reveal one hint at a time, and tower
 * maps follow saved flags. Each entry is a GUIText object with the entry script added, and
 * assertions read preferences, GUI state and the stub log.
 */
using System;
using UnityEngine;
using Xunit;

public class OptionsTests : EngineTest
{
	/// <summary>The player turning about y, and the main camera, its child, pitching.</summary>
	private static (MouseLook, MouseLook) Looks()
	{
		MouseLook player = Make<MouseLook>("First Person Controller");
		MouseLook cam = Make<MouseLook>("Main Camera");
		cam.gameObject.AddComponent<Camera>();
		cam.gameObject.tag = "MainCamera";
		cam.axes = MouseLook.RotationAxes.MouseY;
		// Parenting the camera to the player lets the test read yaw on the player and pitch on the
		// camera separately, each as local angles.
		cam.transform.parent = player.transform;
		return (player, cam);
	}

	private static T Entry<T>(string name) where T : MonoBehaviour => Make<GUIText>(name).gameObject.AddComponent<T>();

	[Fact]
	public void MouseSettingsAreSavedShownAndReachBothLooks()
	{
		var (player, cam) = Looks();
		// The flag is saved before the first frame, so the camera reads it as inverted on that
		// frame.
		PlayerPrefs.SetInt("globalInvert", 1);
		optionsMouseInvert invert = Entry<optionsMouseInvert>("Invert");
		invert.tickOptions = new[] { new Texture2D(), new Texture2D() };
		optionsMouseLook sensitivity = Entry<optionsMouseLook>("Sensitivity");
		sensitivity.playerObject = player.gameObject;
		optionsMouseSmooth smooth = Entry<optionsMouseSmooth>("Smoothing");
		Host.Frame(0.1f);
		Assert.True(cam.inverted);
		Assert.Equal("Mouse Sensitivity [normal]", sensitivity.guiText.text);
		Assert.Equal("Mouse Smoothing [on]", smooth.guiText.text);

		invert.SendMessage("OnMouseDown");
		sensitivity.SendMessage("OnMouseDown");
		smooth.SendMessage("OnMouseDown");
		// One click on each entry turns invert off (saved 0), sets sensitivity from normal to high
		// (saved 8), and turns smoothing off (saved 0).
		Assert.Equal((0, 8, 0), (PlayerPrefs.GetInt("globalInvert"), PlayerPrefs.GetInt("optionsMouseLook"), PlayerPrefs.GetInt("optionsMouseSmooth")));
		Assert.Equal("Mouse Sensitivity [high]", sensitivity.guiText.text);
		Assert.Equal((8f, 8f), (player.sensitivityX, cam.sensitivityY));

		// With smoothing off on both, one frame's mouse input turns by all of it.
		Input.SetAxis("Mouse X", 1);
		Input.SetAxis("Mouse Y", 1);
		Host.Frame(0.1f);
		// One frame of Mouse X 1 at sensitivity 8 gives 1 × 8 = 8 degrees of yaw.
		Assert.Equal(8, player.transform.localEulerAngles.y, 3);
		// Mouse Y 1 × 8 pitches up 8 degrees. Angles are kept in 0..360, so the camera reads 360 −
		// 8 = 352.
		Assert.Equal(352, cam.transform.localEulerAngles.x, 3);

		// A long upward look stops 80 degrees up instead of turning the camera over.
		Input.SetAxis("Mouse Y", 15);
		Host.Frame(0.1f);
		// Mouse Y 15 × 8 asks for 120 more degrees up. The pitch stops at −80, which reads as 360
		// − 80 = 280.
		Assert.Equal(new Vector3(280, 0, 0), cam.transform.localEulerAngles);
	}

	/// <summary>
	/// Colours a menu entry has when selected (highlight) and when not (plain).
	/// </summary>
	private static readonly Color highlight = new Color(0.6f, 0.6f, 0.3f), plain = new Color(1, 1, 1);

	private static optionsMenu Menu()
	{
		optionsMenu menu = Make<optionsMenu>("Options");
		// Every item list starts as an empty array. Each test then replaces only the lists it
		// uses.
		menu.mainItems = menu.optionsItems = menu.creditsItems = menu.hintsItems = new GUIText[0];
		return menu;
	}

	[Fact]
	public void MenuEntriesHighlightWhenSelectedAndWalkTheScreens()
	{
		optionsMenu menu = Menu();
		optionsReturn close = Entry<optionsReturn>("Return");
		optionsOptions options = Entry<optionsOptions>("OptionsEntry");
		// Updated after Options, so it would see the Jump that opens its screen.
		optionsFullscreen fullscreen = Entry<optionsFullscreen>("Fullscreen");
		fullscreen.tickOptions = new[] { new Texture2D(), new Texture2D() };
		optionsOptionsBack back = Entry<optionsOptionsBack>("Back");
		close.optionsParent = options.optionsParent = back.optionsParent = menu.gameObject;
		menu.mainItems = new[] { close.guiText, options.guiText };
		menu.optionsItems = new[] { fullscreen.guiText, back.guiText };
		// The menu hides its entries before the first frame, so the screen is opened only by
		// escape.
		menu.HideItems();
		Screen.lockCursor = true;
		Input.SetKey("escape", true);
		// Holding escape over two frames opens the main screen: the saved state becomes 1, the
		// first main entry is highlighted, the cursor is unlocked and the options-screen entries
		// stay hidden.
		Host.Frame(0.1f, 2);
		Assert.Equal((1, highlight, plain), (PlayerPrefs.GetInt("globalOptionState"), close.guiText.material.color, options.guiText.material.color));
		Assert.False(Screen.lockCursor || back.guiText.enabled);

		// Hovering moves the highlight from the first entry to the one under the mouse.
		options.SendMessage("OnMouseOver");
		Host.Frame(0.1f);
		Assert.Equal((plain, highlight), (close.guiText.material.color, options.guiText.material.color));
		Input.SetKey("Jump", true);
		Host.Frame(0.1f);
		Assert.Equal(2, PlayerPrefs.GetInt("globalOptionState"));
		Assert.True(fullscreen.guiText.enabled && back.guiText.enabled && !options.guiText.enabled);
		// The same held Jump that opened the options screen does not also toggle fullscreen.
		Assert.False(Screen.fullScreen);

		back.SendMessage("OnMouseOver");
		Host.Frame(0.1f);
		Assert.Equal(highlight, back.guiText.material.color);
		back.SendMessage("OnMouseDown");
		Host.Frame(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("globalOptionState"));
		Assert.True(close.guiText.enabled && !back.guiText.enabled);
		// Closing takes effect without a frame: both main entries are hidden and the cursor is
		// locked again.
		close.SendMessage("OnMouseDown");
		Assert.False(close.guiText.enabled || options.guiText.enabled);
		Assert.True(Screen.lockCursor);
	}

	[Fact]
	public void NewGameClearsTheLastLevelAndQuitSavesIt()
	{
		PlayerPrefs.SetString("globalLastLevel", "LensRoom");
		Application.loadedLevelName = "WaterRoom";
		optionsNewGame newGame = Entry<optionsNewGame>("NewGame");
		Entry<optionsQuit>("Quit").SendMessage("OnMouseDown");
		// Quit saves the loaded level's name as the last level, replacing LensRoom. The stub's
		// Quit only writes to the log.
		Assert.Equal("WaterRoom", PlayerPrefs.GetString("globalLastLevel"));
		Assert.Contains("Quit", Debug.log);

		newGame.SendMessage("OnMouseDown");
		// New game empties the saved last level and loads PreSplash.
		Assert.Equal(("", "PreSplash"), (PlayerPrefs.GetString("globalLastLevel"), Application.loadedLevelName));
		// Jump on the selected entry; in demo mode the game starts with the attract intro.
		PlayerPrefs.SetInt("globalDemoMode", 1);
		PlayerPrefs.SetInt("globalOptionItem", 5);
		Input.SetKey("Jump", true);
		Host.Frame(0.1f);
		Assert.Equal("AttractIntro", Application.loadedLevelName);
	}

	[Fact]
	public void DisplayTogglesFollowTheirTickOrLabelAndAreSaved()
	{
		GameObject cam = Make<Camera>("Main Camera").gameObject;
		cam.tag = "MainCamera";
		NoiseEffect grain = cam.AddComponent<NoiseEffect>();
		DepthOfField dof = cam.AddComponent<DepthOfField>();
		Texture2D[] ticks = { new Texture2D(), new Texture2D() };
		optionsFullscreen fullscreen = Entry<optionsFullscreen>("Fullscreen");
		optionsGrain grainEntry = Entry<optionsGrain>("Grain");
		fullscreen.tickOptions = grainEntry.tickOptions = ticks;
		PlayerPrefs.SetInt("optionsDOF", 1);
		optionsDOF dofEntry = Entry<optionsDOF>("DOF");
		Host.Frame(0.1f);
		Assert.True(dof.enabled);
		Assert.Equal("Depth of Field [on]", dofEntry.guiText.text);
		// Textures are drawn in entry order. Fullscreen is off, so it draws ticks[0]; grain is on,
		// so it draws ticks[1]. DOF is on because its flag was saved before the entry was made.
		Assert.Equal(new Texture[] { ticks[0], ticks[1] }, GUI.drawnTextures);

		foreach (MonoBehaviour entry in new MonoBehaviour[] { fullscreen, grainEntry, dofEntry }) entry.SendMessage("OnMouseDown");
		Host.Frame(0.1f);
		Assert.True(Screen.fullScreen);
		// One click on each entry swaps both ticks, saves 0 for grain and DOF, and disables the
		// matching camera components.
		Assert.Equal(new Texture[] { ticks[1], ticks[0] }, GUI.drawnTextures);
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("globalGrain"), PlayerPrefs.GetInt("optionsDOF")));
		Assert.False(dof.enabled || grain.enabled);
		Assert.Equal("Depth of Field [off]", dofEntry.guiText.text);
	}

	[Fact]
	public void HintsStayUnavailableUntilSetThenEachClickRevealsOneMoreUpToThree()
	{
		optionsHintsReveal hints = Entry<optionsHintsReveal>("Hints");
		hints.SendMessage("DisableHints");
		// After DisableHints, a click gives only the unavailable message.
		hints.SendMessage("OnMouseDown");
		Assert.Equal("No hints available for this room", hints.guiText.text);
		hints.SendMessage("SetHints", new[] { "a", "b", "c" });
		Assert.Equal("Click to reveal hint 1", hints.guiText.text);
		hints.SendMessage("OnMouseDown");
		// Each click adds the next hint and a blank line, then prompts for the following hint.
		Assert.Equal("a\n\nClick to reveal hint 2", hints.guiText.text);
		// Three more clicks come to four in all. The text ends after the third hint with no
		// further prompt, so the extra click changes nothing.
		for (int i = 0; i < 3; i++) hints.SendMessage("OnMouseDown");
		Assert.Equal("a\n\nb\n\nc\n\n", hints.guiText.text);
	}

	[Fact]
	public void TowerMapsShowTheRoomsSeenWhileTheMenuIsOpen()
	{
		optionsMenu menu = Menu();
		towerUpperMaps maps = menu.gameObject.AddComponent<towerUpperMaps>();
		maps.towerMapPieces = Many<GUITexture>("Map", 8);
		maps.mapMarker = Make<GUITexture>("Marker");
		foreach (GameObject piece in maps.towerMapPieces) piece.guiTexture.enabled = false;
		PlayerPrefs.SetInt("globalTowerUpperMap2", 1);
		Application.loadedLevelName = "TowerUpperLogic";
		menu.SendMessage("ShowOptions");
		Func<bool[]> shown = () => Array.ConvertAll(maps.towerMapPieces, piece => piece.guiTexture.enabled);
		// Piece 1 follows the saved flag for map 2. Piece 6 is shown although no flag was saved
		// for it, with the level set to TowerUpperLogic.
		Assert.Equal(new[] { false, true, false, false, false, false, true, false }, shown());
		Assert.Equal(new Rect(-110, -140, 18, 16), maps.mapMarker.pixelInset);
		// Hiding the screen hides every map piece and the marker.
		menu.SendMessage("HideScreen");
		Assert.DoesNotContain(true, shown());
		Assert.False(maps.mapMarker.enabled);
	}
}
