using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Engine state is static: each test starts from a cleared world.</summary>
public abstract class EngineTest
{
	protected EngineTest() => Host.Clear();

	protected static T Make<T>(string name) where T : Component => WaterRoom.Make<T>(name);

	protected static GameObject[] Many<T>(string name, int count) where T : Component
	{
		GameObject[] made = new GameObject[count];
		for (int i = 0; i < count; i++) made[i] = Make<T>(name + i).gameObject;
		return made;
	}

	protected static void Sounds(params string[] names)
	{
		foreach (string name in names) Make<AudioSource>(name);
	}

	protected static bool Playing(string name) => GameObject.Find(name).audio.isPlaying;

	/// <summary>The physics' trigger message for the trigger of that name, made if the scene has none.</summary>
	protected static void Enter(Component player, string trigger, string message = "OnTriggerEnter")
	{
		GameObject found = GameObject.Find(trigger) ?? new GameObject(trigger);
		player.SendMessage(message, found.GetComponent<Collider>() ?? found.AddComponent<Collider>());
	}

	/// <summary>A symbol HUD with its background and pieces, all hidden.</summary>
	protected static T Hud<T>(string name, int pieces) where T : MonoBehaviour
	{
		T hud = Make<T>(name);
		GUITexture[] textures = Array.ConvertAll(Many<GUITexture>(name + "Piece", pieces), g => g.guiTexture);
		foreach (GUITexture texture in textures) texture.enabled = false;
		hud.GetType().GetField("pieces").SetValue(hud, textures);
		return hud;
	}

	/// <summary>A room's world mesh with slots materials and a disabled AnimatedUVs.</summary>
	protected static GameObject World(int slots)
	{
		Renderer world = Make<Renderer>("World");
		world.materials = Array.ConvertAll(new int[slots], _ => new Material());
		world.gameObject.AddComponent<AnimatedUVs>().enabled = false;
		return world.gameObject;
	}

	protected static AnimationState Clip(Animation animation, string name, float length)
	{
		animation.AddClip(new AnimationClip { name = name, length = length }, name);
		return animation[name];
	}
}
