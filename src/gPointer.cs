/*
 * Spins a marker at 50 degrees per second while its X and Z scale pulse from the starting Y scale
 * up to one unit larger.
 */
using UnityEngine;

public class gPointer : MonoBehaviour {
	private float seed=0.0f;
	private float size=0.0f;
	private float oldSize=0.0f;
	
	void Start () {
		oldSize = this.transform.localScale.y;
		seed = 0.0f;
	}
	
	void Update () {
		seed+=Time.deltaTime;
		this.transform.Rotate (0, Time.deltaTime*50, 0);
		size = Mathf.Abs (Mathf.Sin (seed*2))+oldSize;
		this.transform.localScale = new Vector3 (size, oldSize, size);
	}
}
