/*
 * Forwards the configured message through SendMessage to objectGO when a collider whose rigidbody
 * carries collTag enters the trigger.
 */
using UnityEngine;

public class gSendMsg : MonoBehaviour {
	public string collTag;
	public string msg;
	public Transform objectGO;
	
	void Start () {
	}
	
	void OnTriggerEnter(Collider coll){
		if (coll.attachedRigidbody.tag == collTag) {
			objectGO.SendMessage(msg);
		}
	}
}
