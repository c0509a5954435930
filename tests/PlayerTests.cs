/*
 * Checks how player input reaches the character motor and the mouse look. It covers movement axes
 * and Jump from the keys and the stick, planes that pulse the player back to the last grounded
 * place or reload the level, and the intro's cursor lock and key press into the splash. On the
 * iPhone platform it covers touch zones that move, jump, open the menu and drag the look. Frames
 * run with fixed steps, so positions and angles can be checked as exact numbers.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : EngineTest
{
	[Fact]
	public void KeysDriveTheMotorAndAFallPulsesBackToTheLastGroundedPlace()
	{
		GUITexture fade = Make<GUITexture>("Faders");
		fade.gameObject.AddComponent<fadersLogic>();
		FPSInputController controller = Make<FPSInputController>("First Person Controller");
		controller.gridParticle = new GameObject("gridParticle");
		CharacterMotor motor = controller.GetComponent<CharacterMotor>();
		controller.transform.position = new Vector3(1, 2, 3);
		// Five quarter-second frames with no input run first, so the place set above is the last
		// grounded place the motor knows.
		Host.Frame(0.25f, 5);

		// A half tilt moves at a quarter of the speed.
		Input.SetAxis("Horizontal Movement Keys", 0.5f);
		Input.SetKey("Jump", true);
		Host.Frame(0.25f);
		Assert.Equal(new Vector3(0.25f, 0, 0), motor.inputMoveDirection);
		Assert.True(motor.inputJump);
		Input.SetAxis("Horizontal Movement Keys", 0);
		Input.SetKey("Jump", false);
		Host.Frame(0.25f);
		// Once the input is released, the player has moved away from (1, 2, 3).
		Assert.NotEqual(new Vector3(1, 2, 3), controller.transform.position);

		Enter(controller, "spawnPlane");
		Host.Frame(0.25f, 8);
		// Eight quarter-second frames after the fall trigger, the player is back at (1, 2, 3). A
		// clone of gridParticle exists, the fader is shown, and no message was sent without a
		// receiver.
		Assert.Equal(new Vector3(1, 2, 3), controller.transform.position);
		Assert.NotNull(GameObject.Find("gridParticle(Clone)"));
		Assert.True(fade.enabled);
		Assert.DoesNotContain(Debug.log, line => line.Contains("no receiver"));
	}

	[Fact]
	public void TheStickWinsOverTheKeysAndTheRestartPlaneReloadsTheLevel()
	{
		FPSInputController controller = Make<FPSInputController>("First Person Controller");
		Application.loadedLevelName = "TowerUpperHub";
		Input.SetAxis("Vertical Movement Keys", 1);
		Input.SetAxis("Vertical Movement Joystick", -1);
		Host.Frame(0.25f);
		// The keys push forward at 1 and the stick back at −1. The motor gets the stick's −1.
		Assert.Equal(new Vector3(0, 0, -1), controller.GetComponent<CharacterMotor>().inputMoveDirection);
		Enter(controller, "restartPlane");
		// The reload happens on the trigger message itself, without a frame. The stub logs it with
		// the loaded level's name.
		Assert.Contains("LoadLevel TowerUpperHub", Debug.log);
	}

	[Fact]
	public void IntroLocksTheCursorAndAnyKeyLoadsTheSplash()
	{
		newIntroScript intro = Make<newIntroScript>("Intro");
		Host.Frame(0.1f);
		Assert.True(Screen.lockCursor && !Screen.showCursor);
		Assert.Equal("", Application.loadedLevelName);
		// Any held key, here a mouse button, loads Splash on the next frame.
		Input.SetKey("mouse 0", true);
		Host.Frame(0.1f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Application.loadedLevelName = "";
		// LoadGame sent directly loads Splash without a frame.
		intro.SendMessage("LoadGame");
		Assert.Equal("Splash", Application.loadedLevelName);
	}

	/// <summary>
	/// Adds one touch and runs one frame of it. Every touch carries the same (4, 2) px drag.
	/// </summary>
	private static void Touch(int finger, TouchPhase phase, float x, float y)
	{
		Input.AddTouch(new Touch { fingerId = finger, phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(4, 2) });
		Host.Frame(0.1f);
	}

	[Fact]
	public void TouchZonesMoveJumpOpenTheMenuAndDragTheLook()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		// Smoothing is saved off, so one drag frame turns the look by the whole amount.
		PlayerPrefs.SetInt("optionsMouseSmooth", 0);
		GameObject gui = new GameObject("MobileGUI");
		Make<GUITexture>("MobileArrowControls").transform.parent = gui.transform;
		Make<GUITexture>("MobileConfigButton").transform.parent = gui.transform;
		Resources.Add("MobileGUI", gui);
		new GameObject("HelpCard");
		optionsMenu menu = Make<optionsMenu>("Options");
		menu.mainItems = menu.optionsItems = menu.creditsItems = menu.hintsItems = new GUIText[0];
		MouseLook cam = Make<MouseLook>("Main Camera");
		cam.gameObject.AddComponent<Camera>().gameObject.tag = "MainCamera";
		cam.axes = MouseLook.RotationAxes.MouseY;
		FPSInputController controller = Make<FPSInputController>("First Person Controller");
		MouseLook look = controller.gameObject.AddComponent<MouseLook>();
		CharacterMotor motor = controller.GetComponent<CharacterMotor>();
		Host.Frame(0.1f, 2);
		// On the iPhone platform, the first frames remove HelpCard and size the move zone to 100
		// px high.
		Assert.Null(GameObject.Find("HelpCard"));
		Assert.Equal(100, GameObject.Find("MobileArrowControls").guiTexture.pixelInset.height);

		// The top quarter of the 100 px move zone is full speed forward.
		Touch(0, TouchPhase.Began, 50, 75);
		Host.Frame(0.1f);
		Assert.Equal(new Vector3(0, 0, 1), motor.inputMoveDirection);
		Touch(0, TouchPhase.Ended, 50, 75);
		// A touch in the jump zone at x 1000 does nothing until JumpRegion turns that zone on.
		Touch(1, TouchPhase.Began, 1000, 50);
		Assert.False(motor.inputJump);
		Touch(1, TouchPhase.Ended, 1000, 50);
		controller.SendMessage("JumpRegion", true);
		Touch(1, TouchPhase.Began, 1000, 50);
		Host.Frame(0.1f);
		Assert.True(motor.inputJump);
		Assert.Equal(Vector3.zero, motor.inputMoveDirection);
		Touch(1, TouchPhase.Ended, 1000, 50);

		Screen.lockCursor = true;
		// A touch near the top-right corner of the default 1024 × 768 screen opens the menu: the
		// saved state becomes 1 and the cursor is unlocked.
		Touch(2, TouchPhase.Began, 1020, 760);
		Assert.False(Screen.lockCursor);
		Assert.Equal(1, PlayerPrefs.GetInt("globalOptionState"));
		Touch(2, TouchPhase.Ended, 1020, 760);

		Touch(3, TouchPhase.Began, 500, 400);
		Touch(3, TouchPhase.Moved, 500, 400);
		Host.Frame(0.1f);
		// The drag of (4, 2) px turns by sensitivity 6 x 0.1 a pixel.
		Assert.Equal(2.4f, look.transform.localEulerAngles.y, 3);
		// The y drag is 2 × 0.6 = 1.2 degrees up, which reads as 360 − 1.2 = 358.8 on the camera.
		Assert.Equal(358.8f, cam.transform.localEulerAngles.x, 3);
	}
}
