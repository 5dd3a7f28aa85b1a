/*
 * Adds drag and buoyancy to bodies inside the volume: velocities lose 1.5% per physics step, and a
 * force of mass times 3 gives 3 units/s² of upward acceleration.
 */
using UnityEngine;

public class gWater : MonoBehaviour {
	
	void OnTriggerStay(Collider coll){
		coll.attachedRigidbody.velocity *= 0.985f;
		coll.attachedRigidbody.AddForce(0, coll.attachedRigidbody.mass*3, 0);
		coll.attachedRigidbody.angularVelocity*=0.985f;
	}
}
