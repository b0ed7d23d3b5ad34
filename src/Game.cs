/*
 * Builds the music, level loader and buttons in code and runs them through the stub player loop.
 * Each Make method creates a GameObject, attaches one script and fills the fields that script
 * reads. Main steps frames until the loader is gone, then adds a second music object, a controller
 * object and three buttons, and presses LB and then Fire.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Game
{
	public static Music MakeMusic()
	{
		var music = new GameObject("Music") { tag = "Music" }.AddComponent<Music>();
		music.myMusic = new[] { new AudioClip { name = "Theme", length = 1.5f }, new AudioClip { name = "Battle", length = 1 } };
		music.mySource = music.gameObject.AddComponent<AudioSource>();
		music.mySource.clip = music.myMusic[0];
		music.mySource.Play();
		return music;
	}

	public static AsyncLoadLevelController MakeLoader()
	{
		var loader = new GameObject("Loader").AddComponent<AsyncLoadLevelController>();
		loader.SceneName = "Level";
		loader.filledImage = loader.gameObject.AddComponent<Image>();
		loader.onLoad = new();
		loader.onLoad.AddListener(loader.AllowSceneActivation);
		return loader;
	}

	public static ButtonHandler MakeButton(string name, GameObject jump = null, GameObject fire = null)
	{
		var button = new GameObject(name).AddComponent<ButtonHandler>();
		button.Name = name;
		button.Jump = jump;
		button.Fire = fire;
		return button;
	}

	static void Main()
	{
		var music = MakeMusic();
		var loader = MakeLoader();
		for (int frame = 0; loader; frame++)
		{
			// With deltaTime at 1/60, every 60th frame is one simulated second.
			if (frame % 60 == 0) Debug.Log($"bar {loader.filledImage.fillAmount:0.00}, playing {music.mySource.clip.name}");
			PlayerLoop.Frame();
		}
		// The tests expect a second music object to be gone after its next frame while the first
		// keeps playing.
		MakeMusic();
		new GameObject("3rdPersonController");
		var jump = MakeButton("Jump");
		var fire = MakeButton("Fire");
		// The tests expect each LB press to swap which of these two objects is active.
		var lb = MakeButton("LB", jump.gameObject, fire.gameObject);
		foreach (var button in new[] { lb, fire })
		{
			PlayerLoop.Frame();
			button.SetDownState();
			PlayerLoop.Frame();
			button.SetUpState();
			Debug.Log($"{button.Name} pressed: Jump shows {jump.gameObject.activeSelf}, Fire shows {fire.gameObject.activeSelf}");
		}
	}
}
