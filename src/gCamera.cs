/*
 * Each frame puts the camera behind and above the living player and turns it to face them.
 * SetPlayer and SetHeli pick the distance and height it uses.
 */
using UnityEngine;

public class gCamera : MonoBehaviour {

	// pieszo
	public float distance = 6.0f;
	public float height = 3.0f;

	// heli
	public float heliDistance = 20.0f;
	public float heliHeight = 8.0f;

	private float _distance;
	private float _height;

	void Start()
	{
		SetPlayer();
	}

	void Update()
	{
		Transform player = MyGlob.Instance.player;
		if(player.GetComponent<gCharacter>().isActive)//po smierci deathcam
		{
			transform.position = player.position - player.forward * _distance + Vector3.up * _height;
			transform.LookAt(player.position);
		}
	}

	void SetHeli()
	{
		_distance = heliDistance;
		_height = heliHeight;
	}

	void SetPlayer()
	{
		_distance = distance;
		_height = height;
	}
}
