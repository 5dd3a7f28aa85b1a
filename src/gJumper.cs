/*
 * Grants canJump while a "JUMPER"-tagged collider of this object touches something; after that
 * contact ends, canJump lasts 5 more physics steps before it is cleared.
 */
using UnityEngine;

public class gJumper : MonoBehaviour {

	public int t;

	public bool canJump;

	private GameObject go;

	void FixedUpdate()
	{
		if(go == null)
		{
			if(t>0)
			{
				t--;
				if(t<=0)
				{
					canJump = false;
				}
			}
		}
	}

	void OnCollisionExit(Collision coll)
	{
		if(coll.collider.gameObject == go)
		{
			go = null;
		}
	}

	void OnCollisionStay(Collision coll)
	{
		bool b = false;
		foreach(ContactPoint cont in coll.contacts)
		{
			if(cont.thisCollider.tag == "JUMPER")
			{
				canJump = true;
				t=5;
				b = true;
			}
		}
		if(b)
		{
			go = coll.collider.gameObject;
		}
	}
}
