/*
 * When a rigidbody tagged Hero collides with this object, it opens secret 0 in the linked gSecrets
 * and shows a message.
 */
using UnityEngine;

public class gSecretEnable : MonoBehaviour {
	public gSecrets secret;
	
	void OnCollisionEnter(Collision coll){
		if(coll.rigidbody.tag=="Hero"){
			secret.OpenId(0);
			MyGlob.Instance.ShowMsg("???",2);
		}
	}
}
