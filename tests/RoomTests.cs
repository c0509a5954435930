/*
 * Drives room scripts through timed frames and trigger entries, then checks saved PlayerPrefs
 * flags, enabled renderers, lights and emitters, playing sounds and the loaded level name. Each
 * test builds its scene with WaterRoom.Build or by making named objects with Make, Sounds and
 * Clip. It then advances time with Host.Frame and fires triggers with Enter. The later
 * GameObject.Find lookups depend on the names given when objects are made. The Overworld helper
 * rebuilds one scene after Host.Clear, with flags saved beforehand to change what happens on
 * start.
 */
using UnityEngine;
using Xunit;

public class RoomTests : EngineTest
{
	/// <summary>
	/// Makes a GUITexture named Faders that carries fadersLogic; tests not built through
	/// WaterRoom.Build call this first when they expect fades or level loads.
	/// </summary>
	private static void Faders() => Make<GUITexture>("Faders").gameObject.AddComponent<fadersLogic>();

	[Fact]
	public void EnteringARoomFadesInFromWhite()
	{
		WaterRoom.Build();
		GUITexture fade = GameObject.Find("Faders").guiTexture;
		// One 0.25 frame is expected to leave the fader white at alpha 0.75; three more frames, a
		// full second in all, should switch it off.
		Host.Frame(0.25f);
		Assert.Equal((1f, 0.75f), (fade.color.r, fade.color.a));
		Assert.True(fade.enabled);
		Host.Frame(0.25f, 3);
		Assert.False(fade.enabled);
	}

	[Fact]
	public void AnExitTriggerFadesOutAndThenLoadsTheLevel()
	{
		waterRoomLogic room = WaterRoom.Build();
		// Four frames pass before the exit trigger is entered, the same span after which the first
		// test expects the entry fade to be off.
		Host.Frame(0.25f, 4);
		WaterRoom.Enter(room, "triggerExitRampedPath");
		GUITexture fade = GameObject.Find("Faders").guiTexture;
		// Two frames into the exit fade, the level is still WaterRoom and the fader is black at
		// alpha 0.5; two more frames should load RampedPath.
		Host.Frame(0.25f, 2);
		Assert.Equal(("WaterRoom", 0f, 0.5f), (Application.loadedLevelName, fade.color.r, fade.color.a));
		Host.Frame(0.25f, 2);
		Assert.Equal("RampedPath", Application.loadedLevelName);
	}

	[Fact]
	public void SymbolsOneToFourSolveTheWaterRoomAndRevealTheFirstLighthouseSymbol()
	{
		waterRoomLogic room = WaterRoom.Build();
		Host.Frame(0.25f);
		// Symbols 1 to 3 in order play the first hit sound without setting the puzzle flag; only
		// the fourth saves globalWaterPuzzle as 1.
		for (int symbol = 1; symbol <= 3; symbol++) WaterRoom.Enter(room, "triggerSymbol" + symbol);
		Assert.True(Playing("soundHit1"));
		Assert.Equal(0, PlayerPrefs.GetInt("globalWaterPuzzle"));
		WaterRoom.Enter(room, "triggerSymbol4");
		Assert.Equal(1, PlayerPrefs.GetInt("globalWaterPuzzle"));
		Assert.True(Playing("soundHit2") && GameObject.Find("WaterLeftStream").particleEmitter.emit);
		LighthouseSymbol hud = GameObject.Find("LighthouseSymbol").GetComponent<LighthouseSymbol>();
		// Four frames later, HUD piece 1 should be on and piece 2 off, while glowing piece 3 stays
		// at zero tint alpha.
		Host.Frame(0.25f, 4);
		Assert.True(hud.pieces[1].enabled && !hud.pieces[2].enabled);
		Assert.Equal(0, room.glowingPieces[3].renderer.material.GetColor("_TintColor").a);
		// Sixteen more frames should hide HUD piece 0 and leave the WaterBlockers clip at time 3,
		// with no logged line about a message that had no receiver.
		Host.Frame(0.25f, 16);
		Assert.False(hud.pieces[0].enabled);
		Assert.Equal(3, GameObject.Find("Blockers").animation["WaterBlockers"].time);
		Assert.DoesNotContain(Debug.log, line => line.Contains("no receiver"));
	}

	[Fact]
	public void WaterRoomResetsAWrongFourAndRewardsTheSecretTheHintAndTheBlocks()
	{
		waterRoomLogic room = WaterRoom.Build();
		Host.Frame(0.25f);
		// The order 1, 2, 2, 3, 5 is wrong, so a deep hit plays and every display symbol is hidden
		// again.
		foreach (int symbol in new[] { 1, 2, 2, 3, 5 }) WaterRoom.Enter(room, "triggerSymbol" + symbol);
		Assert.True(Playing("soundHit1Deep"));
		Assert.DoesNotContain(room.displaySymbols, symbol => symbol.renderer.enabled);

		// The secret glyph lights Rune4 but not Rune3, saves globalLighthouseSecret5 and removes
		// its own trigger object.
		WaterRoom.Enter(room, "triggerSecretGlyph");
		Host.Frame(0.25f);
		Assert.True(GameObject.Find("Rune4").GetComponent<Light>().enabled);
		Assert.False(GameObject.Find("Rune3").GetComponent<Light>().enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("globalLighthouseSecret5"));
		Assert.Null(GameObject.Find("triggerSecretGlyph"));

		// startSound is sent straight to the blockers; the sparks are off at first and should be
		// emitting after 120 one-second frames.
		GameObject.Find("Blockers").SendMessage("startSound");
		Assert.True(Playing("soundRockDrag"));
		Assert.False(GameObject.Find("Sparks").particleEmitter.emit);
		Host.Frame(1, 120);
		Assert.True(GameObject.Find("Sparks").particleEmitter.emit);
	}

	[Fact]
	public void TheMazeKeyRaisesEveryWallForThreeSecondsIsSavedAndRevealsSymbolTwo()
	{
		Faders();
		LighthouseSymbol hud = Hud<LighthouseSymbol>("LighthouseSymbol", 3);
		Sounds("soundWallGrow", "soundWallShrink", "soundHit2");
		Make<ParticleEmitter>("particleSparks");
		new GameObject("backSymbol");
		AnimationState[] walls = new AnimationState[2];
		for (int i = 0; i < 2; i++)
		{
			// Both walls are tagged Walls and get a WallDrop clip state; the test reads the
			// state's time to tell whether each wall is raised.
			invisibleMazeWallLogic wall = Make<invisibleMazeWallLogic>("Wall" + i);
			wall.gameObject.tag = "Walls";
			walls[i] = Clip(wall.gameObject.AddComponent<Animation>(), "WallDrop", 1);
		}
		// The trigger volume is parented to Wall0 only, so entering it moves Wall0 to time 1 while
		// Wall1 stays at 0.
		Make<Collider>("TriggerVolume").transform.parent = GameObject.Find("Wall0").transform;
		invisibleMazeLogic maze = Make<invisibleMazeLogic>("First Person Controller");
		maze.keyObject = new GameObject("Key");
		Host.Frame(0.25f);

		Enter(maze, "TriggerVolume");
		Host.Frame(0.25f, 4);
		Assert.Equal((1f, 0f), (walls[0].time, walls[1].time));
		// Leaving the volume should drop Wall0 back to time 0 and play the shrink sound.
		Enter(maze, "TriggerVolume", "OnTriggerExit");
		Host.Frame(0.25f, 4);
		Assert.Equal(0, walls[0].time);
		Assert.True(Playing("soundWallShrink"));

		// The key saves globalMazeKeyState and hides the key object; both walls should be at time
		// 1 after 8 frames and back at 0 after 8 more.
		Enter(maze, "triggerKey");
		Assert.Equal(1, PlayerPrefs.GetInt("globalMazeKeyState"));
		Assert.False(maze.keyObject.active);
		Host.Frame(0.25f, 8);
		Assert.Equal((1f, 1f), (walls[0].time, walls[1].time));
		Assert.True(hud.pieces[2].enabled);
		Host.Frame(0.25f, 8);
		Assert.Equal((0f, 0f), (walls[0].time, walls[1].time));
	}

	[Fact]
	public void TheMazeSideExitLeadsToTheHubOnceAndThenToTheSidePath()
	{
		Faders();
		invisibleMazeLogic maze = Make<invisibleMazeLogic>("First Person Controller");
		Host.Frame(0.25f);
		// The same side-exit trigger should load HubRoom on the first pass and SidePath on the
		// second, each after four frames.
		foreach (string level in new[] { "HubRoom", "SidePath" })
		{
			Enter(maze, "triggerExitSideRoom");
			Host.Frame(0.25f, 4);
			Assert.Equal(level, Application.loadedLevelName);
		}
	}

	[Fact]
	public void LensAtThreeAndFiveWithTheIrisOpenLocksTheBeamAndTheExitFadesToTheOverworld()
	{
		Faders();
		Sounds("soundHit1", "soundHit2");
		foreach (string name in new[] { "PilotBeam", "LensBeam", "SymbolGod" }) Make<Renderer>(name).enabled = false;
		foreach (string name in new[] { "LensSpot", "lightVictory" }) Make<Light>(name).enabled = false;
		Make<ParticleEmitter>("ExitParticles");
		Make<ParticleEmitter>("ExitParticles2");
		// Markers A1 to A5 sit at x = 1..5, z = 4; the test later expects A3 moved to z = 5 by the
		// chosen lens setting.
		for (int i = 1; i <= 5; i++) new GameObject("A" + i).transform.position = new Vector3(i, 0, 4);
		Animation iris = Make<Animation>("Iris");
		Clip(iris, "IrisOpen", 2);
		MouseLook camLook = Make<MouseLook>("Main Camera");
		camLook.gameObject.AddComponent<Camera>().gameObject.tag = "MainCamera";
		lensRoomLogic lens = Make<lensRoomLogic>("First Person Controller");
		lens.gameObject.AddComponent<MouseLook>();
		lens.gameObject.AddComponent<FPSInputController>();
		lens.LensHolder = Make<Animation>("LensHolder").gameObject;
		lens.Lens = Make<Animation>("Lens").gameObject;
		// Both clip states are kept so the test can check that they stop at speed 0 with the
		// holder between time 2.7 and 3.
		AnimationState holder = Clip(lens.LensHolder.animation, "LensBase", 5), lensClip = Clip(lens.Lens.animation, "Lens", 5);
		lens.whiteFade = Make<GUITexture>("WhiteFade");
		lens.whiteFade.color = new Color(1, 1, 1, 0);
		lensRoomIrisLogic block = Make<lensRoomIrisLogic>("IrisBlock");
		block.gameObject.AddComponent<Rigidbody>();
		block.dragSound = Make<AudioSource>("DragSound").gameObject;
		block.iris = iris.gameObject;
		// The iris block starts at x = -17.5; after one frame the IrisOpen clip is expected at
		// time 1.
		block.transform.position = new Vector3(-17.5f, 0, 0);
		Host.Frame(0.25f);
		Assert.Equal(1, iris["IrisOpen"].time, 3);

		// The exit is entered before the beam is locked and the level name is still empty later
		// on; A3 and B5 set the lens, yet globalBeamLocked stays 0.
		Enter(lens, "triggerExit");
		Enter(lens, "triggerA3");
		Enter(lens, "triggerB5");
		Host.Frame(0.25f, 24);
		Assert.Equal((0f, 0f), (holder.speed, lensClip.speed));
		Assert.InRange(holder.time, 2.7f, 3);
		Assert.Equal(new Vector3(3, 0, 5), GameObject.Find("A3").transform.position);
		Assert.Equal(0, PlayerPrefs.GetInt("globalBeamLocked"));

		// Only the iris block entering triggerIris saves globalBeamLocked and shows the lens beam;
		// twenty frames later SymbolGod is visible.
		Enter(block, "triggerIris");
		Host.Frame(0.25f);
		Assert.Equal(1, PlayerPrefs.GetInt("globalBeamLocked"));
		Assert.True(GameObject.Find("LensBeam").renderer.enabled);
		Host.Frame(0.25f, 20);
		Assert.True(GameObject.Find("SymbolGod").renderer.enabled);
		Assert.Equal("", Application.loadedLevelName);
		// Once the beam is locked, the exit disables the camera's MouseLook, and Overworld loads
		// after four frames.
		Enter(lens, "triggerExit");
		Assert.False(camLook.enabled);
		Host.Frame(0.25f, 4);
		Assert.Equal("Overworld", Application.loadedLevelName);
	}

	/// <summary>
	/// Builds the overworld with the tower wall, hidden tower mesh, logo point and help card; slot
	/// 2 of startingPosition is its only non-zero start, (5, 0, 5).
	/// </summary>
	private static overworldLogic Overworld()
	{
		Faders();
		Make<Collider>("TowerWall");
		Make<Renderer>("TowerMesh").enabled = false;
		foreach (string name in new[] { "ParticleCloud", "ParticleStream", "particleTeleporter" }) Make<ParticleEmitter>(name);
		Make<Camera>("Main Camera").gameObject.tag = "MainCamera";
		overworldLogo logo = Make<overworldLogo>("LogoPoint");
		logo.transform.position = new Vector3(0, 0, 10);
		logo.logo = Make<GUITexture>("Logo");
		overworldLogic world = Make<overworldLogic>("First Person Controller");
		world.startingPosition = new[] { Vector3.zero, Vector3.zero, new Vector3(5, 0, 5), Vector3.zero };
		world.startingRotation = new Vector3[4];
		world.helpCard = Make<GUITexture>("HelpCard").gameObject;
		world.helpCard.guiTexture.enabled = false;
		Clip(world.helpCard.AddComponent<Animation>(), "HelpCard", 1);
		world.towerRoadElements = new[] { Make<ParticleEmitter>("RoadParticles").gameObject, Make<Renderer>("Road1").gameObject, Make<Renderer>("Road2").gameObject };
		return world;
	}

	[Fact]
	public void TheTowerOpensOnceTheBeamIsLockedAndTheFogClearsOnTheFirstVisit()
	{
		overworldLogic world = Overworld();
		Host.Frame(0.25f);
		Assert.NotNull(GameObject.Find("TowerWall"));
		Assert.False(GameObject.Find("TowerMesh").renderer.enabled);
		Assert.True(world.helpCard.guiTexture.enabled);
		Enter(world, "triggerLogoArea");
		Host.Frame(0.25f);
		Assert.True(GameObject.Find("Logo").guiTexture.enabled);
		Enter(world, "triggerLogoArea", "OnTriggerExit");
		Host.Frame(0.25f);
		Assert.False(GameObject.Find("Logo").guiTexture.enabled);

		// Each pass clears the host and rebuilds with the beam locked and LensRoom as the last
		// level; the second pass also marks the tower already visible.
		foreach (int visit in new[] { 1, 2 })
		{
			Host.Clear();
			PlayerPrefs.SetInt("globalBeamLocked", 1);
			if (visit == 2) PlayerPrefs.SetInt("globalTowerVisible", 1);
			PlayerPrefs.SetString("globalLastLevel", "LensRoom");
			RenderSettings.fogDensity = 0.011f;
			world = Overworld();
			Host.Frame(0.25f);
			Assert.Null(GameObject.Find("TowerWall"));
			Assert.Equal(new Vector3(5, 0, 5), world.transform.position);
			Assert.False(world.helpCard.guiTexture.enabled);
			Assert.Equal(1, PlayerPrefs.GetInt("globalTowerVisible"));
			// On a first visit fog starts at 0.011 and should be 0.01075 after one 0.25 frame, a
			// drop of 0.00025; on a repeat visit it is already 0.001.
			Assert.Equal(visit == 1 ? 0.01075f : 0.001f, RenderSettings.fogDensity, 5);
			Host.Frame(1, 10);
			Assert.Equal(0.001f, RenderSettings.fogDensity, 5);
		}
	}

	[Fact]
	public void PagodaRainAndWaterComeOnlyOnceTheGardenWaterFlagIsSaved()
	{
		// The pagoda scene runs with the garden water flag absent, then saved; the emitters, water
		// meshes and rain loop must all match that flag.
		foreach (bool saved in new[] { false, true })
		{
			Host.Clear();
			if (saved) PlayerPrefs.SetInt("globalGardenTempleWater", 1);
			GameObject[] emitters = { Make<ParticleEmitter>("RainFallSystem").gameObject, Make<ParticleEmitter>("particleWatersplashes1").gameObject,
				Make<ParticleEmitter>("particleWatersplashes2").gameObject, Make<ParticleEmitter>("RainTest-Splash").gameObject };
			GameObject[] meshes = { Make<Renderer>("RainTest-Ripples").gameObject, Make<Renderer>("WaterMesh1").gameObject, Make<Renderer>("WaterMesh2").gameObject };
			foreach (GameObject mesh in meshes) mesh.renderer.enabled = false;
			Make<AudioSource>("sndRainLoop");
			Make<pagodaPathLogic>("PagodaPath");
			Host.Frame(0.25f);
			Assert.All(emitters, emitter => Assert.Equal(saved, emitter.particleEmitter.emit));
			Assert.All(meshes, mesh => Assert.Equal(saved, mesh.renderer.enabled));
			Assert.Equal(saved, Playing("sndRainLoop"));
		}
	}
}
