/*
 * When a Bot enters this waypoint trigger, its walk target is set to the next waypoint's position.
 */
using UnityEngine;

public class gBotPath : MonoBehaviour {
    public Transform next;

    void OnTriggerEnter(Collider coll) {
        if(coll.tag == "Bot") {
            coll.GetComponent<gBotCharacter>().target = next.position;
        }
    }
}
