/*
 * A spinning, pulsing goal marker that registers itself as the radar target at Start. When a
 * non-trigger collider matches it, by rigidbody object name if CheckRBName is set and by tag
 * otherwise, it sends msgName to MyGlob.Instance. It then activates openedObject if one is set,
 * disables itself and plays the pickup sound.
 */
using UnityEngine;

public class gTrigger : MonoBehaviour {
	public string tagEnter;
	public string msgName;
	public GameObject openedObject;
	public bool CheckRBName=false;
	private float seed = 0.0f;
	private float size=0.0f;
	private float oldSize=0.0f;
	void OnTriggerEnter (Collider coll) {
		if(!coll.isTrigger){
			if(CheckRBName){
				if(coll.attachedRigidbody.gameObject.name==tagEnter){ 
					MyGlob.Instance.SendMessage(msgName);
					if(openedObject!=null){
						openedObject.SetActive(true);
					}	
					this.gameObject.SetActive(false);
					MyGlob.Instance.sndTAKE();
				}
			}else{
				if(coll.tag==tagEnter){
					MyGlob.Instance.SendMessage(msgName);
					if(openedObject!=null){
						openedObject.SetActive(true);
					}	
					this.gameObject.SetActive(false);
					MyGlob.Instance.sndTAKE();
				}
			}
		}
	}
	
	void Start () {
		oldSize = this.transform.localScale.y;
		seed = 0.0f;
		SetToRadar();
	}
	void SetToRadar(){
		// Needs an object named radar that has a gRadar. When there are several markers, the last
		// one to start is the one the radar shows.
		GameObject.Find ("radar").GetComponent<gRadar> ().p_target = this.transform;
	}
	void Update () {
		seed+=Time.deltaTime;
		this.transform.Rotate (0, Time.deltaTime*50, 0);
		size = Mathf.Abs (Mathf.Sin (seed*2))+oldSize;
		this.transform.localScale = new Vector3 (size, oldSize, size);
	}
}
