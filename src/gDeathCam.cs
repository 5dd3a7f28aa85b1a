/*
 * SetDeath shows the wasted overlay and, for about five seconds, lifts and sways the camera above
 * the "player" object while fading the overlay in, then may show an ad and reloads the current
 * level.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class gDeathCam : MonoBehaviour {

	public Image wastedImg;
	public Image wastedImgEpic;
	public GameObject wastedTxt;
	public Text w2;

	void SetDeath()
	{
		StartCoroutine("DCam");
	}
	
	IEnumerator DCam()
	{
		Vector3 pos = GameObject.Find("player").transform.position;
		wastedImg.enabled = true;
		wastedTxt.SetActive(true);
		wastedImgEpic.enabled = true;
		yield return null;
		float i = 0;
		while(i <= 5f)
		{
				if(i>2)
				{
					// Alpha is ((i-2)/3)² and reaches 1 at i = 5; the epic image peaks at a
					// quarter of that.
					wastedImg.color = new Color(1f,1f,1f,(i-2)/3*(i-2)/3);
					wastedImgEpic.color = new Color(1f,1f,1f,(i-2)/3*(i-2)/3/4);
				} 
				if(i>=1 && i<=2)
				{
					w2.color = new Color(w2.color.r,w2.color.g,w2.color.b,i-1);
				}
			transform.position = pos+new Vector3(0,5f,0) + new Vector3(0,i,0);
			transform.LookAt(pos);
			transform.Rotate(0,Mathf.Sin(i)*(5f+i*3f),0);
			yield return null;
			i += Time.deltaTime;
		}
		if(Random.Range(0,10)>3)
		{
			MyGlob.Instance.ShowSimpleAds();
		}
		Application.LoadLevel(Application.loadedLevel);
	}
}
