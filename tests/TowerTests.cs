/*
 * Tests the upper tower rooms by filling each room script's fields with made objects, running
 * frames and triggers, and checking saved flags, sounds, material colors and TowerSymbol HUD
 * pieces. Room prepares what every room shares: the hud field, the common sounds, and the
 * spellBall, world and waterTexture fields. The treadmill helper is used both on its own and as
 * the four labour triggers.
 */
using UnityEngine;
using Xunit;

public class TowerTests : EngineTest
{
	/// <summary>
	/// Set by Room; each test reads it to check which HUD piece a solved room reveals.
	/// </summary>
	private TowerSymbol hud;

	/// <summary>A tower room: the HUD, the sounds and the player's room script with its spell balls and world.</summary>
	private T Room<T>(int worldSlots, int spellBalls) where T : MonoBehaviour
	{
		hud = Hud<TowerSymbol>("TowerBrain", 5);
		Sounds("sndYes", "sndNo", "sndWin", "sndGo", "sndStart", "sndSwitch", "sndFail");
		T room = Make<T>("First Person Controller");
		// dynamic lets one helper set same-named fields on unrelated room types; a type without
		// one of them fails at run time with a binder error.
		dynamic fields = room;
		fields.spellBall = Many<ParticleEmitter>("SpellBall", spellBalls);
		fields.world = World(worldSlots);
		fields.waterTexture = new Texture();
		return room;
	}

	[Fact]
	public void LogicBlocksTurnTheWheelsThroughFourTargetsAndSaveTheSolve()
	{
		towerUpperLogicLogic logic = Room<towerUpperLogicLogic>(1, 2);
		logic.logicBlocks = Many<Collider>("LogicBlock", 4);
		logic.logicWheels = Many<Collider>("LogicWheel", 2);
		logic.sceneryWheels = Many<Collider>("SceneryWheel", 2);
		logic.logicSpinner = new GameObject("Spinner");
		Host.Frame(0.25f);
		// The blocks' distance gaps that set the wheels to (270, 90), (90, 90), (330, 330), (330, 210).
		foreach (var (vertical, horizontal) in new[] { (0f, 0f), (-10f, 0f), (10 / 3f, -20 / 3f), (10 / 3f, 20 / 3f) })
		{
			// The flag must still be 0 at the start of every pass, so only reaching all four
			// targets in turn saves it.
			Assert.Equal(0, PlayerPrefs.GetInt("globalTowerLogic"));
			// Blocks 0 and 2 move by the vertical and horizontal gaps from a base of 20, while
			// blocks 1 and 3 stay at 20; e.g. (-10, 0) puts block 0 at x = 10.
			float[] distances = { 20 + vertical, 20, 20 + horizontal, 20 };
			for (int i = 0; i < 4; i++) logic.logicBlocks[i].transform.position = new Vector3(distances[i], 0, 0);
			Host.Frame(0.25f, 6);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerLogic"));
		Assert.True(Playing("sndWin"));
		Assert.True(logic.world.GetComponent<AnimatedUVs>().enabled);
		Host.Frame(0.25f, 4);
		Assert.True(hud.pieces[4].enabled);
	}

	[Fact]
	public void SkillPlatesAdvanceStagesWhileKillersAndTheClockReset()
	{
		towerUpperSkillLogic skill = Room<towerUpperSkillLogic>(5, 2);
		skill.skillPlates = Many<Renderer>("Plate", 18);
		skill.skillClock = Many<Renderer>("Clock", 6);
		skill.staticScreen = Make<Renderer>("StaticScreen").gameObject;
		skill.tickSound = Make<AudioSource>("Tick");
		Host.Frame(0.25f);
		Color red = new Color(1, 0.5f, 0.5f, 1);
		Color Plate(int number) => skill.skillPlates[number - 1].renderer.material.color;
		void Step(params int[] plates)
		{
			// Trigger numbers are padded to two digits, so plate 6 is entered as triggerSkill06.
			foreach (int plate in plates) Enter(skill, "triggerSkill" + plate.ToString("00"));
		}

		// After 10, 18, 6, plate 17 should be red and plate 13 black; stepping on 13 plays sndNo
		// and turns plate 10 red again.
		Step(10, 18, 6);
		Assert.Equal((red, new Color(0, 0, 0, 1)), (Plate(17), Plate(13)));
		Step(13);
		Assert.True(Playing("sndNo"));
		Assert.Equal(red, Plate(10));

		Step(10);
		Assert.Equal(red, Plate(18));
		// Thirty-two 0.25 frames, eight seconds, let the clock run out and reset progress to plate
		// 10.
		Host.Frame(0.25f, 32);
		Assert.Equal(red, Plate(10));
		Assert.NotEqual(red, Plate(18));

		// The path 10, 18, 6, 17, 2, 10, 18 saves globalTowerSkill only on its final step.
		Step(10, 18, 6, 17, 2, 10);
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerSkill"));
		Step(18);
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerSkill"));
		Assert.True(Playing("sndWin"));
	}

	/// <summary>
	/// Makes a treadmill with 15 light pieces and a one-slot world as its floor panel, named so
	/// that it can also serve as a labour trigger.
	/// </summary>
	private static towerUpperTreadmillLogic Treadmill(string name)
	{
		towerUpperTreadmillLogic treadmill = Make<towerUpperTreadmillLogic>(name);
		treadmill.gameObject.AddComponent<AudioSource>();
		treadmill.LightPieces = Many<Renderer>(name + "Light", 15);
		treadmill.FloorPanel = World(1);
		return treadmill;
	}

	[Fact]
	public void LabourCubeFourTreadmillsAndTheCoreSaveAndRevealSymbolThree()
	{
		towerUpperLabourLogic labour = Room<towerUpperLabourLogic>(3, 3);
		labour.gameObject.AddComponent<CharacterMotor>().inputMoveDirection = new Vector3(0, 0, 1);
		labour.labourCube = Make<Rigidbody>("LabourCube").gameObject;
		labour.labourFlames = Many<ParticleEmitter>("Flame", 4);
		for (int i = 1; i <= 4; i++) Treadmill("triggerTreadmill" + i);
		Host.Frame(0.25f);
		Enter(labour, "triggerCore");
		// The cube is moved to z = -135 after the core is entered, and the go sound should then be
		// playing.
		labour.labourCube.transform.position = new Vector3(0, 0, -135);
		Host.Frame(0.25f);
		Assert.True(Playing("sndGo"));
		// Forty frames of standing on all four treadmills light every flame, but the flag is saved
		// only when the core is entered again.
		for (int frame = 0; frame < 40; frame++)
		{
			for (int i = 1; i <= 4; i++) Enter(labour, "triggerTreadmill" + i, "OnTriggerStay");
			Host.Frame(0.25f);
		}
		Assert.All(labour.labourFlames, flame => Assert.True(flame.particleEmitter.emit));
		Assert.Equal(0, PlayerPrefs.GetInt("globalTowerLabour"));
		Enter(labour, "triggerCore");
		Assert.Equal(1, PlayerPrefs.GetInt("globalTowerLabour"));
		Host.Frame(0.25f, 8);
		Assert.True(hud.pieces[3].enabled);
		Assert.True(labour.world.GetComponent<AnimatedUVs>().enabled);
		Assert.Equal(4.8f, labour.spellBall[0].transform.position.y, 3);
	}

	[Fact]
	public void TreadmillPowerLightsItsPiecesClampsAtFifteenAndDrainsWhenLeft()
	{
		towerUpperTreadmillLogic treadmill = Treadmill("Treadmill");
		AnimatedUVs floor = treadmill.FloorPanel.GetComponent<AnimatedUVs>();
		floor.enabled = true;
		// Power 1 over twenty one-second frames should clamp at 15, light the last piece yellow
		// and scroll the floor texture to offset 200.
		treadmill.inputPower = 1;
		Host.Frame(1, 20);
		Assert.Equal(15, treadmill.powerLevel);
		Assert.True(treadmill.audio.isPlaying);
		Assert.Equal(new Color(1, 1, 0, 1), treadmill.LightPieces[14].renderer.material.color);
		Assert.Equal(200, floor.renderer.material.GetTextureOffset("_MainTex").y, 1);
		// Ten ten-second frames without input should drain power to 9, stop the audio and turn
		// piece 10 grey.
		treadmill.inputPower = 0;
		Host.Frame(10, 10);
		Assert.Equal(9, treadmill.powerLevel, 3);
		Assert.False(treadmill.audio.isPlaying);
		Assert.Equal(new Color(0.45f, 0.45f, 0.45f, 1), treadmill.LightPieces[10].renderer.material.color);
	}

	[Fact]
	public void TheFirstLuckDropAlwaysLosesAndALaterRunOfSixteenOrSeventeenWins()
	{
		towerUpperLuckLogic luck = Room<towerUpperLuckLogic>(4, 2);
		luck.staticScreen = Make<Renderer>("StaticScreen").gameObject;
		luck.randomRuns = Many<Collider>("Run", 20);
		foreach (GameObject run in luck.randomRuns) Make<Renderer>(run.name + "Light").transform.parent = run.transform;
		Host.Frame(0.5f);
		int drops = 0;
		// Drops repeat until globalTowerLuck is saved, up to 20; the first drop must fail, so a
		// win needs at least two.
		while (PlayerPrefs.GetInt("globalTowerLuck") == 0 && drops++ < 20)
		{
			Enter(luck, "triggerRandomDrop");
			Host.Frame(0.5f, 16);
			if (drops == 1) Assert.True(Playing("sndFail"));
		}
		Assert.InRange(drops, 2, 20);
		Assert.True(Playing("sndWin") && luck.staticScreen.renderer.enabled);
		// Runs are named from 0, so run n's light is the child of Run(n-1); the winning drop
		// should light run 16 or 17 white.
		Color Lit(int run) => GameObject.Find("Run" + (run - 1) + "Light").renderer.material.color;
		Assert.Contains(new Color(1, 1, 1, 1), new[] { Lit(16), Lit(17) });
		Host.Frame(0.5f, 2);
		Assert.True(hud.pieces[1].enabled);
	}
}
