// The water room as its scene would hold it, built in code: the engine's part, since scenes are
// not written. The tests build the same room.
using UnityEngine;

public static class WaterRoom
{
	/// <summary>Builds the room's objects and returns the player's script.</summary>
	public static waterRoomLogic Build()
	{
		Application.loadedLevelName = "WaterRoom";
		Make<GUITexture>("Faders").gameObject.AddComponent<fadersLogic>();
		LighthouseSymbol hud = Make<LighthouseSymbol>("LighthouseSymbol");
		hud.pieces = new GUITexture[3];
		for (int i = 0; i < hud.pieces.Length; i++)
		{
			hud.pieces[i] = Make<GUITexture>("LighthousePiece" + i);
			hud.pieces[i].enabled = false;
		}
		runeQuestLogic runes = Make<runeQuestLogic>("RuneQuest");
		runes.runeLights = new Light[5];
		for (int i = 0; i < runes.runeLights.Length; i++)
		{
			runes.runeLights[i] = Make<Light>("Rune" + i);
			runes.runeLights[i].enabled = false;
		}
		foreach (string sound in new[] { "soundHit1", "soundHit1Deep", "soundHit2", "soundWater", "soundRockDrag" })
		{
			Make<AudioSource>(sound);
		}
		Make<ParticleEmitter>("Sparks").gameObject.AddComponent<AudioSource>();
		Make<ParticleEmitter>("WaterRightStream");
		Make<ParticleEmitter>("WaterLeftStream");
		Animation blockers = Make<Animation>("Blockers");
		blockers.AddClip(new AnimationClip { name = "WaterBlockers", length = 3 }, "WaterBlockers");
		blockers.gameObject.AddComponent<waterRoomBlocks>();
		Make<Renderer>("HiddenGlyph").gameObject.AddComponent<AudioSource>();
		foreach (string trigger in new[] { "triggerSecretGlyph", "triggerExitRampedPath", "triggerExitSideRoom" })
		{
			Make<Collider>(trigger);
		}
		waterRoomLogic room = Make<waterRoomLogic>("First Person Controller");
		room.switches = new bool[9];
		room.displaySymbols = new GameObject[9];
		room.glowingPieces = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			Make<Collider>("triggerSymbol" + (i + 1));
			room.displaySymbols[i] = Make<Renderer>("Symbol" + (i + 1)).gameObject;
			room.glowingPieces[i] = Make<Renderer>("Glow" + (i + 1)).gameObject;
		}
		room.startingPosition = new[] { new Vector3(0, 0, -10), new Vector3(10, 0, 0) };
		room.startingRotation = new[] { Vector3.zero, new Vector3(0, 270, 0) };
		return room;
	}

	public static T Make<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

	/// <summary>The message the physics sends when the player walks into a trigger.</summary>
	public static void Enter(Component player, string trigger) =>
		player.SendMessage("OnTriggerEnter", GameObject.Find(trigger).GetComponent<Collider>());
}
