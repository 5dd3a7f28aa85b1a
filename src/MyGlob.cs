/*
 * Holds scene-wide state through the static Instance, which each Awake sets to its own copy. That
 * state covers timed messages, the pickup sound, per-object saved keys and money-pack counts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MyGlob : MonoBehaviour {

	public static MyGlob Instance;

	public Transform player;
	public int death;//zabici
	public int policeStars;

	// msg
	public Text uiMsg;
	private float _msgTime;

	// snd
	public AudioSource sndTake;

	// money packs
	public int moneyPacks;

	// mission 4
	public int mission4Counter;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		// ShowMsg restarts the countdown; a time of 0 or less leaves the text until the next
		// ShowMsg.
		if(_msgTime > 0)
		{
			_msgTime -= Time.deltaTime;
			if(_msgTime <= 0)
			{
				uiMsg.text = "";
			}
		}
	}

	public void ShowMsg(string msg, float time)
	{
		uiMsg.text = msg;
		_msgTime = time;
	}

	public void sndTAKE()
	{
		sndTake.Play();
	}

	public int GetKey(GameObject go)
	{
		// Objects with the same name share one saved value.
		return PlayerPrefs.GetInt(go.name, 0);
	}

	public void SetKey(GameObject go, int val)
	{
		PlayerPrefs.SetInt(go.name, val);
	}

	public void CheckMoneyPacks()
	{
		// The saved count carries across runs, e.g. the fourth pack shows 4/20.
		int packs = PlayerPrefs.GetInt("money_packs", 0) + 1;
		PlayerPrefs.SetInt("money_packs", packs);
		ShowMsg(packs.ToString() + "/" + moneyPacks.ToString(), 3);
	}

	public void ShowSimpleAds()
	{
		if(Advertisement.IsReady("video"))
		{
			Debug.Log("ShowADS");
			Advertisement.Show("video");
		}
	}

	void AddMission4Counter()
	{
		mission4Counter++;
	}
}
