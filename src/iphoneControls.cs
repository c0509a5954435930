/*
 * Turns touches into first-person movement, jumping, looking and an options call. Start sizes the
 * on-screen move pad and config button from screen DPI, then lays out hit rectangles through
 * ResetPositions. Update gives at most one finger at a time to each of the move pad, the jump area
 * and the look drag, tracked by finger ID, and frees that role when the finger lifts. Movement and
 * jump go to the FPSInputController, and look deltas go to both MouseLook components.
 */
using System;
using UnityEngine;

[Serializable]
public class iphoneControls : MonoBehaviour {

	public int moveZoneWidth = 128;
	public int moveZoneHeight = 128;
	public int configWidth = 80;
	public int configHeight = 80;
	 private bool rightStickDown;
	 private int rightStickTouchId = -1;
	public FPSInputController fpsWalker;
	public MouseLook look1;
	public MouseLook look2;
	 private Rect jumpBounds;
	 private bool jumpPressed;
	 private int jumpID = -1;
	 private Rect moveBounds;
	 private bool movePressed;
	 private int moveID = -1;
	 private Rect backButton;
	 private Rect forwardButton;
	 private Rect configButton;
	 private bool jumpButton;
	 private int tossFrames;
	 private float moveSpeed;
	public GameObject onScreenDisplay;

	public virtual void Start()
	{
		fpsWalker = (FPSInputController)gameObject.GetComponent("FPSInputController");
		look1 = (MouseLook)gameObject.GetComponent("MouseLook");
		look2 = (MouseLook)Camera.main.gameObject.GetComponent("MouseLook");
		Instantiate(Resources.Load("MobileGUI", typeof(GameObject)));
		if (Screen.dpi > 0)
		{
			// At 326 dpi the pad is 250 px square (250.77 truncated) and the config button 125 px;
			// a dpi of 0 means the screen does not report one, so fixed sizes are used instead.
			int newGUISize = (int)(0.7692308f * Screen.dpi);
			moveZoneWidth = newGUISize;
			moveZoneHeight = newGUISize;
			configHeight = newGUISize / 2;
			configWidth = newGUISize / 2;
		}
		else
		{
			moveZoneWidth = 100;
			moveZoneHeight = 100;
			configHeight = 50;
			configWidth = 50;
		}
		GUITexture guiTexMoveZone = (GUITexture)GameObject.Find("MobileArrowControls").GetComponent("GUITexture");
		Rect moveZoneInset = guiTexMoveZone.pixelInset;
		moveZoneInset.width = moveZoneWidth;
		moveZoneInset.height = moveZoneHeight;
		guiTexMoveZone.pixelInset = moveZoneInset;
		GUITexture guiTexConfigButton = (GUITexture)GameObject.Find("MobileConfigButton").GetComponent("GUITexture");
		Rect configInset = guiTexConfigButton.pixelInset;
		configInset.width = configWidth;
		configInset.height = configHeight;
		// Negative offsets draw the button left of and below its anchor, by its own size.
		configInset.x = -configWidth;
		configInset.y = -configHeight;
		guiTexConfigButton.pixelInset = configInset;
		ResetPositions();
	}

	/// <summary>
	/// Unity touch positions start at the bottom-left, so y = 0 puts each pad on the bottom edge.
	/// The flip preference swaps the move pad and jump area between the left and right corners; the
	/// config button stays top-right either way.
	/// </summary>
	public virtual void ResetPositions()
	{
		if (PlayerPrefs.GetInt("globalIphoneFlip") == 1)
		{
			moveBounds = new Rect(Screen.width - moveZoneWidth, 0, moveZoneWidth, moveZoneHeight);
			backButton = new Rect(Screen.width - moveZoneWidth, 0, moveZoneWidth, moveZoneHeight / 2);
			forwardButton = new Rect(Screen.width - moveZoneWidth, moveZoneHeight / 2, moveZoneWidth, moveZoneHeight / 2);
			configButton = new Rect(Screen.width - configWidth, Screen.height - configHeight, configWidth, configHeight);
			jumpBounds = new Rect(0, 0, moveZoneWidth, moveZoneHeight);
		}
		else
		{
			moveBounds = new Rect(0, 0, moveZoneWidth, moveZoneHeight);
			backButton = new Rect(0, 0, moveZoneWidth, moveZoneHeight / 2);
			forwardButton = new Rect(0, moveZoneHeight / 2, moveZoneWidth, moveZoneHeight / 2);
			configButton = new Rect(Screen.width - configWidth, Screen.height - configHeight, configWidth, configHeight);
			jumpBounds = new Rect(Screen.width - moveZoneWidth, 0, moveZoneWidth, moveZoneHeight);
		}
	}

	public virtual void JumpRegion(bool jumpEnabled)
	{
		jumpButton = jumpEnabled;
	}

	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch t = Input.GetTouch(i);
			switch (t.phase)
			{
				case TouchPhase.Began:
				{
					if (!movePressed)
					{
						movePressed = IsThumbInsideBounds(t.position, moveBounds);
						if (movePressed)
						{
							moveID = t.fingerId;
							// Maps touch height within the pad to a speed. With a 100 px pad, y of
							// 25 or less gives -1 (full back), 50 gives 0, and 75 or more gives 1,
							// because InverseLerp clamps to 0..1 before the value is rescaled.
							moveSpeed = Mathf.InverseLerp(moveZoneHeight * 0.25f, moveZoneHeight * 0.75f, t.position.y);
							moveSpeed = (moveSpeed - 0.5f) * 2;
							fpsWalker.SetMoveDirection(new Vector3(0, 0, moveSpeed));
						}
					}
					if (!jumpPressed)
					{
						// Jump touches are taken only after JumpRegion has enabled them;
						// jumpButton starts false.
						if (jumpButton)
						{
							jumpPressed = IsThumbInsideBounds(t.position, jumpBounds);
							if (jumpPressed)
							{
								jumpID = t.fingerId;
								fpsWalker.SetJump(true);
							}
						}
					}
					if (IsThumbInsideBounds(t.position, configButton))
					{
						GameObject.Find("Options").SendMessage("ShowOptions");
					}
					if (!rightStickDown)
					{
						// Any new touch outside the move pad starts the look drag, including
						// touches on the jump area or the config button.
						rightStickDown = !IsThumbInsideBounds(t.position, moveBounds);
						if (rightStickDown)
						{
							tossFrames = 5;
							rightStickTouchId = t.fingerId;
						}
					}
					break;
				}
				case TouchPhase.Moved:
				{
					if (movePressed)
					{
						if (moveID == t.fingerId)
						{
							moveSpeed = Mathf.InverseLerp(moveZoneHeight * 0.25f, moveZoneHeight * 0.75f, t.position.y);
							moveSpeed = (moveSpeed - 0.5f) * 2;
							fpsWalker.SetMoveDirection(new Vector3(0, 0, moveSpeed));
						}
					}
					if (rightStickDown)
					{
						if (rightStickTouchId == t.fingerId)
						{
							look1.SetInput(t.deltaPosition);
							look2.SetInput(t.deltaPosition);
						}
					}
					break;
				}
				// A resting finger feeds a zero delta, so look input is cleared while that finger
				// does not move.
				case TouchPhase.Stationary:
				{
					if (rightStickDown)
					{
						if (rightStickTouchId == t.fingerId)
						{
							look1.SetInput(Vector2.zero);
							look2.SetInput(Vector2.zero);
						}
					}
					break;
				}
				// Lifting a finger clears only the roles that finger holds: it resets their IDs to
				// -1 and zeroes the movement, jump or look input the finger was driving.
				case TouchPhase.Ended:
				case TouchPhase.Canceled:
				{
					if (movePressed)
					{
						if (moveID == t.fingerId)
						{
							movePressed = false;
							fpsWalker.SetMoveDirection(Vector3.zero);
							moveID = -1;
						}
					}
					if (jumpPressed)
					{
						if (jumpID == t.fingerId)
						{
							jumpPressed = false;
							jumpID = -1;
							fpsWalker.SetJump(false);
						}
					}
					if (rightStickDown)
					{
						if (rightStickTouchId == t.fingerId)
						{
							rightStickDown = false;
							look1.SetInput(Vector2.zero);
							look2.SetInput(Vector2.zero);
							rightStickTouchId = -1;
						}
					}
					break;
				}
			}
		}
	}

	public virtual bool IsThumbInsideBounds(Vector2 touchPosition, Rect analogBounds)
	{
		return analogBounds.Contains(touchPosition);
	}
}
