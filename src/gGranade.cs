/*
 * Counts life down each frame and explodes below zero, or on any collision when expOnTouch is set;
 * the explosion spawns expl plus 5 to 9 fx copies, then destroys the grenade.
 */
using UnityEngine;

public class gGranade : MonoBehaviour {

	public bool expOnTouch;

	public float life;
	public GameObject expl;
	public GameObject fx;

	// Update is called once per frame
	void Update () 
	{
		life -= Time.deltaTime;
		if(life < 0)
		{
			Explode();
		}
	}

	void Explode()
	{
		Instantiate(expl,transform.position,transform.rotation);
		if(fx != null)
		{
			int count = Random.Range(5,10);
			for (int i=0;i<count;i++)
			{
				Instantiate(fx,transform.position,Quaternion.Euler(0f,0f,0f));
			}
		}
		Destroy(gameObject);
	}

	void OnCollisionEnter()
	{
		if(expOnTouch)
		{
			Explode();
		}
	}
}
