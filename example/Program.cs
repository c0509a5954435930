// Plays the engine's part for the water room: builds its objects, runs frames, walks the player
// into symbols 1 to 4 and then the exit, and prints what the scripts did after each step.
using System;
using System.Linq;
using UnityEngine;

Host.Clear();
waterRoomLogic room = WaterRoom.Build();
Host.Frame(0.25f, 4);
Console.WriteLine("Entered " + Application.loadedLevelName + "; fade in done: " + !GameObject.Find("Faders").guiTexture.enabled);

for (int symbol = 1; symbol <= 4; symbol++)
{
	WaterRoom.Enter(room, "triggerSymbol" + symbol);
	Host.Frame(0.25f, 2);
	string[] playing = new[] { "soundHit1", "soundHit2", "soundHit1Deep" }.Where(s => GameObject.Find(s).audio.isPlaying).ToArray();
	Console.WriteLine("Symbol " + symbol + " lit: " + GameObject.Find("Symbol" + symbol).renderer.enabled
		+ "; sound playing: " + string.Join(", ", playing)
		+ "; globalWaterPuzzle = " + PlayerPrefs.GetInt("globalWaterPuzzle"));
	foreach (string sound in playing) GameObject.Find(sound).audio.Stop();
}

Host.Frame(0.25f, 4);
LighthouseSymbol hud = GameObject.Find("LighthouseSymbol").GetComponent<LighthouseSymbol>();
Console.WriteLine("Lighthouse symbol shows: background " + hud.pieces[0].enabled + ", piece 1 " + hud.pieces[1].enabled + ", piece 2 " + hud.pieces[2].enabled);
Console.WriteLine("Streams on: " + GameObject.Find("WaterRightStream").particleEmitter.emit + ", " + GameObject.Find("WaterLeftStream").particleEmitter.emit);

WaterRoom.Enter(room, "triggerExitRampedPath");
Host.Frame(0.25f, 5);
Console.WriteLine("After the fade out the level loaded is " + Application.loadedLevelName);
