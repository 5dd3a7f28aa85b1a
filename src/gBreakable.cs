/*
 * Keeps the object kinematic until a collision faster than force frees it. Both bodies then take
 * the relative velocity, and the object is destroyed 30 seconds later. isFree stops this from
 * happening twice.
 */
using UnityEngine;
using System.Collections;

public class gBreakable : MonoBehaviour {
    public float force;
    bool isFree;
    

    void OnCollisionEnter(Collision coll) {
        if(!isFree) {
            if(coll.relativeVelocity.magnitude > force) {
                GetComponent<Rigidbody>().isKinematic = false;
                isFree = true;
                GetComponent<Rigidbody>().velocity = coll.relativeVelocity;
                coll.rigidbody.velocity = coll.relativeVelocity;
                StartCoroutine("Delete");
            }
        }
    }

    void DeleteObj() {
        StartCoroutine("Delete");
    }
    
    IEnumerator Delete() {
        yield return new WaitForSeconds(30);
        Destroy(gameObject);
    }
}
