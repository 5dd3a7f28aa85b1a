/*
 * Holds the grandparent of the last "Car"-tagged collider in this trigger, and any such exit
 * clears it.
 */
using UnityEngine;

public class gCarSelector : MonoBehaviour {

	public Transform car;

	void OnTriggerEnter(Collider coll)
	{
		if(coll.tag == "Car")
		{
			car = coll.transform.parent.parent;
		}
	}
	
	void OnTriggerExit(Collider coll)
	{
		if(coll.tag == "Car")
		{
			car = null;
		}
	}
}
