/*
 * Checks the Game factories with xUnit by stepping the stub loop. GameObject.all and the input
 * tables are static, so objects outlive a test unless destroyed.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class Player : MonoBehaviour
{
	public string down, up;

	/// <summary>
	/// The stub's SendMessage finds private methods by reflection.
	/// </summary>
	void _InputDown(string name) => down = name;
	void _InputUp(string name) => up = name;
}

public class Tests
{
	public Tests()
	{
		// Leftover music would count as a duplicate; Destroy only marks it and the next Frame
		// removes it.
		foreach (var music in GameObject.FindGameObjectsWithTag("Music")) Object.Destroy(music);
		PlayerLoop.Frame();
	}

	static void Run(float seconds)
	{
		// Steps one frame per deltaTime, so Run(2.8f) takes roughly 168 frames.
		for (float t = 0; t < seconds; t += Time.deltaTime) PlayerLoop.Frame();
	}

	[Fact]
	public void Loading()
	{
		var music = Game.MakeMusic();
		var loader = Game.MakeLoader();
		Run(2.8f);
		Assert.True(loader.filledImage.fillAmount < 1);
		Assert.True(loader);
		Run(0.3f);
		Assert.Equal(1, loader.filledImage.fillAmount);
		// Scene activation removes every object not marked kept, so the loader is gone while the
		// music stays.
		Assert.False(loader);
		Assert.True(music);
	}

	[Fact]
	public void Music()
	{
		var music = Game.MakeMusic();
		Run(2);
		Assert.Equal("Battle", music.mySource.clip.name);
		Run(1);
		Assert.Equal("Theme", music.mySource.clip.name);
		var copy = Game.MakeMusic();
		PlayerLoop.Frame();
		Assert.False(copy);
		Assert.True(music);
	}

	[Fact]
	public void Controls()
	{
		var player = new GameObject("3rdPersonController").AddComponent<Player>();
		var jump = Game.MakeButton("Jump");
		var fire = Game.MakeButton("Fire");
		var lb = Game.MakeButton("LB", jump.gameObject, fire.gameObject);
		PlayerLoop.Frame();
		jump.SetDownState();
		Assert.True(CrossPlatformInputManager.GetButton("Jump"));
		jump.SetAxisNegativeState();
		Assert.Equal(-1, CrossPlatformInputManager.GetAxis("Jump"));
		lb.SetDownState();
		lb.SetUpState();
		Assert.False(jump.gameObject.activeSelf);
		Assert.True(fire.gameObject.activeSelf);
		lb.SetDownState();
		Assert.True(jump.gameObject.activeSelf);
		Assert.False(fire.gameObject.activeSelf);
		fire.SetDownState();
		Assert.False(CrossPlatformInputManager.GetButton("Fire"));
		fire.SetUpState();
		Assert.Equal(("Fire", "Fire"), (player.down, player.up));
	}
}
