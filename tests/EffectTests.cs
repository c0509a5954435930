/*
 * Drives effect scripts through fixed frames and checks what they leave behind: symbol HUD pieces
 * shown from saved flags, then a revealed piece faded in and every piece hidden; props that start
 * one second apart, moving and fading in; and the shader, UV, animation and timed-destroy scripts.
 * Each test builds its objects with the EngineTest helpers, so it starts from a cleared world and
 * only the preferences and seed it sets itself.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests : EngineTest
{
	[Fact]
	public void SymbolHudsRestoreFoundPiecesAndFadeARevealedOneInThenHide()
	{
		// Both flags are saved before the first frame. The first assertions expect piece 1 of each
		// HUD to be shown after that frame, while pieces 2 to 4 stay hidden until revealed.
		PlayerPrefs.SetInt("globalGardenTempleWater", 1);
		PlayerPrefs.SetInt("globalTowerLuck", 1);
		GardenSymbol garden = Hud<GardenSymbol>("GardenSymbol", 4);
		TowerSymbol tower = Hud<TowerSymbol>("TowerBrain", 5);
		Host.Frame(0.5f);
		garden.SendMessage("revealSymbol", 3);
		tower.SendMessage("revealSymbol", 4);
		Assert.True(garden.pieces[1].enabled && tower.pieces[1].enabled);
		Assert.False(garden.pieces[2].enabled || garden.pieces[3].enabled || tower.pieces[4].enabled);
		// After four more half-second frames, tower piece 4 is partly in at alpha 1/6. Garden
		// piece 3 has the same alpha, so both HUDs fade at one rate.
		Host.Frame(0.5f, 4);
		Assert.True(tower.pieces[4].enabled);
		Assert.Equal(1 / 6f, tower.pieces[4].color.a, 3);
		Assert.Equal(garden.pieces[3].color.a, tower.pieces[4].color.a, 3);
		// Six more half-second frames later, no piece of either HUD is enabled.
		Host.Frame(0.5f, 6);
		Assert.DoesNotContain(tower.pieces.Concat(garden.pieces), piece => piece.enabled);
	}

	[Fact]
	public void MoodPropsStartOneSecondApartMovingAndFadingIn()
	{
		upperMood1Logic mood = Make<upperMood1Logic>("Mood");
		mood.props = Many<Renderer>("Prop", 2);
		Host.Frame(0.5f, 2);
		Renderer first = mood.props[0].renderer, second = mood.props[1].renderer;
		// After two half-second frames the first prop is partly faded in and moved to a z between
		// 1 and 50. The second still has full alpha and z 0 because it has not started yet.
		Assert.InRange(first.material.color.a, 0.001f, 0.5f);
		Assert.InRange(first.transform.position.z, 1, 50);
		Assert.Equal((1f, 0f), (second.material.color.a, second.transform.position.z));
		Host.Frame(0.5f, 2);
		Assert.InRange(second.material.color.a, 0.001f, 0.5f);
		// Once started, the second prop trails the first: its z is at least 1 but no further than
		// the first prop's.
		Assert.InRange(second.transform.position.z, 1, first.transform.position.z);
		Host.Frame(0.5f, 5);
		Assert.Equal(1, first.material.color.a, 3);
	}

	[Fact]
	public void EffectScriptsFadeScrollRandomizeAndDestroy()
	{
		// A fixed seed makes the randomizers' picks repeatable between runs.
		Random.seed = 1;
		SM_TransRimShaderFader rim = Make<SM_TransRimShaderFader>("Rim");
		rim.gameObject.AddComponent<Renderer>();
		SM_UVScroller scroller = Make<SM_UVScroller>("Scroller");
		scroller.gameObject.AddComponent<Renderer>();
		SM_animRandomizer randomizer = Make<SM_animRandomizer>("Randomizer");
		randomizer.animList = new[] { "Idle", "Walk", "Run" }.Select(name => new AnimationClip { name = name, length = 1 }).ToArray();
		Animation animation = randomizer.gameObject.AddComponent<Animation>();
		foreach (AnimationClip clip in randomizer.animList) animation.AddClip(clip, clip.name);
		SM_animSpeedRandomizer speeder = Make<SM_animSpeedRandomizer>("Speeder");
		Animation speeded = speeder.gameObject.AddComponent<Animation>();
		speeded.clip = randomizer.animList[0];
		Clip(speeded, "Idle", 1);
		Make<SM_destroyThisTimed>("Timed");
		Host.Frame(0.1f);
		Assert.Equal(1.4f, rim.renderer.material.GetFloat("_AllPower"), 3);
		// An offset of 0.05 after a 0.1 s frame means the scroller moves y at 0.5 a second.
		Assert.Equal(0.05f, scroller.renderer.material.GetTextureOffset("_MainTex").y, 3);
		AnimationState playing = animation[randomizer.actualAnim.name];
		Assert.InRange(playing.speed, 0.7f, 1.5f);
		// The clip's time is the frame's 0.1 s scaled by the random speed, for example 0.1 × 1.2 =
		// 0.12.
		Assert.Equal(0.1f * playing.speed, playing.time, 4);
		// Of the three clips, exactly one has advanced.
		Assert.Equal(1, randomizer.animList.Count(clip => animation[clip.name].time > 0));
		Assert.InRange(speeded["Idle"].speed, 0.7f, 1.5f);
		// After four one-second frames the object still exists. The fifth second removes it.
		Host.Frame(1, 4);
		Assert.NotNull(GameObject.Find("Timed"));
		Host.Frame(1);
		Assert.Null(GameObject.Find("Timed"));
	}
}
