/*
 * Loads the named scene asynchronously on Start and eases a fill image toward the load progress
 * each frame, invoking onLoad once the displayed value reaches 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;

public class AsyncLoadLevelController : MonoBehaviour
{

	public string SceneName;

	public Image filledImage;
	public UnityEvent onLoad;

	public bool allowSceneActivation;

	protected AsyncOperation load;
	
	void Start()
	{
		StartCoroutine(Proccess());
	}


	IEnumerator Proccess()
	{
		float lerp_t = 0f;
		float currentProgress = 0f;
		float lerpedProgress = 0f;
		
		load = SceneManager.LoadSceneAsync(SceneName);
		
		load.allowSceneActivation = allowSceneActivation;

		while (lerpedProgress < 1)
		{

			yield return new WaitForEndOfFrame();

			// When activation is held back, Unity's progress stops at 0.9, so that value counts as
			// complete and lets the loop end.
			currentProgress = (load.progress == 0.9f && !load.allowSceneActivation)? 1f : load.progress;

			lerpedProgress = Mathf.Lerp(0, currentProgress, lerp_t);

			// lerp_t rises by a third of the frame time, so the bar takes about three seconds to
			// fill.
			lerp_t += Time.deltaTime/3;

			if(filledImage)filledImage.fillAmount = lerpedProgress;
		}
		onLoad.Invoke();
		yield return null;
	}

	public void AllowSceneActivation()
	{
		load.allowSceneActivation = true;
	}
}
