/*
 * Reveals a secret object by index, then hides every entry of the array once 100 seconds pass;
 * opening another secret restarts the countdown.
 */
using UnityEngine;

public class gSecrets : MonoBehaviour {
    private float a = 0f;
	public GameObject[] secret;
	
	// Update is called once per frame
	void Update () {
		if (a>0) {
		a-=Time.deltaTime;
			if(a<=0){
				foreach(GameObject each in secret){
			each.SetActive(false);
				}
			}
		}
	
	}
	
	public void OpenId(int id){
		a = 100;
		secret[id].SetActive(true);
	}
}
