/*
 * Moves any collider tagged Hero to target's position when it enters this trigger.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour {
    public Transform target;

    void OnTriggerEnter(Collider coll) {
        if(coll.tag == "Hero") {
            coll.transform.position = target.position;
        }
    }
}
