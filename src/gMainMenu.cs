/*
 * Drives the main menu's skin shop. It loads the saved selection and the per-skin unlock flags
 * from PlayerPrefs, puts the matching material on the character mesh, and keeps the Reward, Select
 * and Selected buttons in step with the skin on display. NextSkin and PrevSkin move skinID,
 * SetSkin shows that skin, and SelectSkin saves it under "skinID". A finished rewarded video
 * unlocks the shown skin through OpenSkin. Update also counts down a timer that tries an
 * interstitial video about once a minute.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.Advertisements;

public class gMainMenu : MonoBehaviour {
	private bool isShow = false;
	
	/// <summary>
	/// Holds one unlock flag per skin index, with 1 meaning unlocked. Start reads indices 1 to 47,
	/// so the array must have at least 48 entries, and Start always marks index 0 as unlocked.
	/// </summary>
	public int[] skins;
	public GameObject ButtonRewSkin;
	public GameObject ButtonBuySkin;
	public GameObject ButtonSelectSkin;
	public GameObject ButtonSelectedSkin;
	public Material[] skin;
	public SkinnedMeshRenderer skinMesh;
	public int skinID;
	void Start() {
		Time.timeScale=1;
		skinID = PlayerPrefs.GetInt("skinID", 0);
		SetSkin(skinID);
		skins [0] = 1;
		ButtonBuySkin.SetActive (false);
		// The Buy button stays visible only while at least one of these skins is still locked.
		for (int i = 1; i < 48; i++) {
			skins [i] = PlayerPrefs.GetInt ("skin_" + i.ToString (), 0);
			if(skins [i]==0){
				ButtonBuySkin.SetActive (true);
			}
		}
	}
	
	public void Exit(){
		Application.Quit ();
	}
	
	/// <summary>
	/// The first attempt comes 10 seconds after load. After that the timer resets to 60 whether or
	/// not a video was ready, so an unready video waits for the next cycle.
	/// </summary>
	float _ad_timer = 10;
	void Update(){
		_ad_timer -= Time.deltaTime;
		if(_ad_timer<0){
			_ad_timer = 60.0f;
			ShowSimpleAds();
		}
	}

	public void ShowRewAds(){
		if(Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}
	
	/// <summary>
	/// Only a fully watched video unlocks anything, and the skin unlocked is whichever one skinID
	/// points at when the result arrives.
	/// </summary>
	void HandleShowResult (ShowResult result){
		if(result == ShowResult.Finished){
			OpenSkin(skinID);
		}
	}
	
	/// <summary>
	/// Unlike Start, this loop also writes skin_0 and covers every index of skins.
	/// </summary>
	public void OpenAllSkins(){
		for(int i = 0; i < skins.Length; i++){
			skins[i]=1;
			PlayerPrefs.SetInt("skin_" + i.ToString(), skins[i]);
		}
		ButtonBuySkin.SetActive (false);
	}
	
	void OpenSkin(int id){
		Debug.LogWarning("OPEN SKIN");
		skins[id]=1;
		PlayerPrefs.SetInt("skin_" + id.ToString(), skins[id]);
		ButtonRewSkin.SetActive(false);
		ButtonSelectSkin.SetActive(true);
		ButtonSelectedSkin.SetActive(false);
	}
	void ShowAds(){
		if(Advertisement.IsReady("video")){
			Debug.Log("ShowADS");
			Advertisement.Show("video");
			isShow = true;
		}
	}
	public void LoadLoadingScene(){
		Application.LoadLevel ("loading");
	}
	
	public void ShowSimpleAds(){
		if(Advertisement.IsReady("video")){
			Debug.Log("ShowADS");
			Advertisement.Show("video");
			isShow = true;
		}
	}
	
	public void OpenURL(string s){
		Application.OpenURL(s);
	}
	
	public void NextSkin(){
		Debug.LogWarning("NEXT SKIN");
		// Stops at the last material instead of wrapping around, then runs the same button rules
		// that SetSkin applies.
		if(skinID<skin.Length-1){
			skinID++;
		}
		SetSkin(skinID);
		if (PlayerPrefs.GetInt("skinID", 0) != skinID) {
			ButtonSelectedSkin.SetActive(false);
			if(skins[skinID]==1){
				ButtonRewSkin.SetActive(false);
				ButtonSelectSkin.SetActive(true);
			}else{
				ButtonRewSkin.SetActive(true);
				ButtonSelectSkin.SetActive(false);
			}
		} else {
			ButtonSelectedSkin.SetActive(true);
			ButtonRewSkin.SetActive(false);
			ButtonSelectSkin.SetActive(false);
		}
	}
	
	public void PrevSkin(){
		Debug.LogWarning("PREV SKIN");
		if(skinID>0){
			skinID--;
		}
		SetSkin(skinID);
		if (PlayerPrefs.GetInt("skinID", 0) != skinID) {
			ButtonSelectedSkin.SetActive(false);
			if(skins[skinID]==1){
				ButtonRewSkin.SetActive(false);
				ButtonSelectSkin.SetActive(true);
			}else{
				ButtonRewSkin.SetActive(true);
				ButtonSelectSkin.SetActive(false);
			}
		} else {
			ButtonSelectedSkin.SetActive(true);
			ButtonRewSkin.SetActive(false);
			ButtonSelectSkin.SetActive(false);
		}
	}

	private void SetSkin(int id){
		Debug.LogWarning("SET SKIN");
		skinMesh.material = skin[id];
		// The saved selection shows only the Selected button, another unlocked skin shows Select,
		// and a locked skin shows the reward button.
		if (PlayerPrefs.GetInt("skinID", 0) != skinID) {
			ButtonSelectedSkin.SetActive(false);
			if(skins[skinID]==1){
				ButtonRewSkin.SetActive(false);
				ButtonSelectSkin.SetActive(true);
			}else{
				ButtonRewSkin.SetActive(true);
				ButtonSelectSkin.SetActive(false);
			}
		} else {
			ButtonSelectedSkin.SetActive(true);
			ButtonRewSkin.SetActive(false);
			ButtonSelectSkin.SetActive(false);
		}
	}

	public void SelectSkin(){
		Debug.LogWarning("SELECT SKIN");
		PlayerPrefs.SetInt("skinID", skinID);
		// skinID was saved just above, so this read always matches and the branch shows only the
		// Selected button.
		if (PlayerPrefs.GetInt("skinID", 0) != skinID) {
			ButtonSelectedSkin.SetActive(false);
			if(skins[skinID]==1){
				ButtonRewSkin.SetActive(false);
				ButtonSelectSkin.SetActive(true);
			}else{
				ButtonRewSkin.SetActive(true);
				ButtonSelectSkin.SetActive(false);
			}
		} else {
			ButtonSelectedSkin.SetActive(true);
			ButtonRewSkin.SetActive(false);
			ButtonSelectSkin.SetActive(false);
		}
	}
}
