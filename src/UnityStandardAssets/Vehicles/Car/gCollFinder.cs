/*
 * While any trigger overlap is counted, this cuts the parent rigidbody's velocity by 10% each
 * physics step, and SelectByPlayer destroys this object.
 */
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car {
	public class gCollFinder : MonoBehaviour {

		private Rigidbody rb;
		private bool isStop = false;
		private int inside = 0;
		public CarAIControl carAI;

		// Use this for initialization
		void Start () 
		{
			rb = transform.parent.GetComponent<Rigidbody>();
		}
	
		// Update is called once per frame
		void FixedUpdate () 
		{
			if(isStop)
			{
				rb.velocity *= 0.9f;
			}
		}

		void OnTriggerEnter(Collider coll)
		{
			inside++;
			isStop = true;
		}

		void OnTriggerExit(Collider coll)
		{
			inside--;
			// Braking stops only once every counted overlap has exited.
			isStop = inside > 0;
		}

		public void SelectByPlayer()
		{
			Destroy(gameObject);
		}
	}
}
