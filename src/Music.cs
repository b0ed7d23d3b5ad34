/*
 * Keeps a music player alive across scene loads and plays its clips in order, looping back to the
 * first.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
	public AudioClip[] myMusic;
	public AudioSource mySource;
	private bool _Play;
	private int Current = 0;

	// Use this for initialization
	void Awake()
	{
		DontDestroyOnLoad (this.gameObject);
	}

	void Start()
	{
		// Destroys this object at Start whenever more than one object tagged Music exists.
		if (GameObject.FindGameObjectsWithTag("Music").Length > 1 && !_Play)
		{
			Destroy(this.gameObject);
		}
	}

	void Update()
	{
		if (!mySource.isPlaying) 
		{
			// With three clips, Current steps 1, 2, then wraps to 0.
			if(Current < myMusic.Length - 1)
			{
				Current ++;
				mySource.clip = myMusic[Current];
				mySource.Play();
			}
			else 
			{
				Current = 0;
				mySource.clip = myMusic[Current];
				mySource.Play();
			}
		}
	}
}
