/*
 * On start, keeps the screen awake, resets the time scale to 1 and loads the "game" scene
 * asynchronously, filling the progress image with the load fraction each frame.
 */
using UnityEngine;

using UnityEngine.UI;
using System.Collections;

public class gLoader : MonoBehaviour {

	
	public RectTransform[] imgR;
	private float t=0;
	private int id;
	public Image progress;

	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		id = Random.Range(0,2);

		Time.timeScale = 1f;
		StartCoroutine("StartL");
	}


	IEnumerator StartL()
	{
		AsyncOperation async = Application.LoadLevelAsync("game");
		while (!async.isDone)
		{
			yield return null;
			progress.fillAmount = async.progress;
		}
	}
}
