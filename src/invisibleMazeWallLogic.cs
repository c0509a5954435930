/*
 * Raises a wall by playing the WallDrop clip forward from its start and lowers it by playing the
 * clip backward from its end, each with its own sound.
 */
using System;
using UnityEngine;

[Serializable]
public class invisibleMazeWallLogic : MonoBehaviour {

	public virtual void Update() {}

	public virtual void raiseWall()
	{
		animation["WallDrop"].time = 0;
		animation["WallDrop"].speed = 1;
		animation.Play("WallDrop");
		GameObject.Find("soundWallGrow").audio.Play();
	}

	public virtual void lowerWall()
	{
		animation["WallDrop"].time = animation["WallDrop"].length;
		animation["WallDrop"].speed = -1;
		animation.Play("WallDrop");
		GameObject.Find("soundWallShrink").audio.Play();
	}
}
