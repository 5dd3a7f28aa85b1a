/*
 * Flies the object forward at speed, destroys it after maxLife seconds, and explodes when a
 * raycast finds a surface within 2 units ahead.
 */
using UnityEngine;

public class gBullet : MonoBehaviour {

	public float speed;
	public float maxLife;
	public GameObject explosion;

	private float _life = 0;

	void Update () {
		_life += Time.deltaTime;
	
		transform.position += transform.forward * speed * Time.deltaTime;
		if(_life > maxLife)
		{
			Destroy(gameObject);
		}
		CastRay();
	}

	void CastRay()
	{
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit, 100.0f))
		{
			// The ray reaches 100 units, but only hits closer than 2 trigger the explosion.
			if(hit.distance < 2.0f)
			{
				Explode();
			}
		}
	}

	void Explode()
	{
		Instantiate(explosion, transform.position, transform.rotation);
		Destroy (gameObject);
	}
}
