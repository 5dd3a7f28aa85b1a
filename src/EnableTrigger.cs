/*
 * Swaps between two objects: Awake shows goOFF and hides goON, and Activate reverses that.
 */
using UnityEngine;

public class EnableTrigger : MonoBehaviour {
    public GameObject goON;
    public GameObject goOFF;

    void Awake() {
        goOFF.SetActive(true);
        goON.SetActive(false);
    }

    void Activate() {
        goOFF.SetActive(false);
        goON.SetActive(true);
    }
}
