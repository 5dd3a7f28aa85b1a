/*
 * On Start gives the body a random horizontal velocity, each axis within ±10.
 */
using UnityEngine;

public class gAddVel : MonoBehaviour {
    public Rigidbody rb;

    void Start() {
        rb.velocity = new Vector3(Random.Range(-10f,10f),0,Random.Range(-10f,10f));
    }
}
