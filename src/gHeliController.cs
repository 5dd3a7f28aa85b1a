/*
 * Flies a helicopter while isUsedByPlayer. Update ramps rotor speed rspeed toward 600 or 0 and
 * ties sound pitch and rotor spin to it. FixedUpdate turns input into lift and torques scaled by
 * rspeed, so control follows the rotor. Fire alternates bullets between two muzzles behind a
 * cooldown.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class gHeliController : MonoBehaviour {

	public Transform top;
	public Rigidbody rigidBody;

	// player
	public bool isUsedByPlayer;
	public float speed;
	public float rotSpeed;
	public float topSpeed;

	//shoot
	public Transform pointShoot1;
	public Transform pointShoot2;
	public GameObject bullet;
	private float rspeed;
	
	// sound
	public AudioSource snd;

	private int id = 0;

	public float _fireA = 0;
	public float _fireD = 1;

	void Update()
	{
		if(isUsedByPlayer)
		{
			// Spin-up adds 200 per second; pitch is rspeed/800 + 0.25, updated on even frames, and
			// reaches 1.0 at 600.
			if(rspeed < 600)
			{
				rspeed += Time.deltaTime*200;
				if(Time.frameCount%2==0)
				{
					snd.pitch = (rspeed/800) + 0.25f;
				} 
				if(!snd.enabled)
				{
					snd.enabled = true;
					snd.Play();
				}
			}
		} else {
			if(rspeed > 0)
			{
				rspeed -= Time.deltaTime*200;
				if(rspeed < 0)
				{
					rspeed = 0;
				}
			}
			if(Time.frameCount%2==0)
			{
				snd.pitch = (rspeed/800) + 0.25f;
			} 
			// A pitch of 0.275 or less means rspeed is 20 or below, so the sound is switched off
			// near rest.
			if(snd.pitch <= 0.275f)
			{
				snd.enabled = false;
			}
		}
		if(rspeed > 0)
		{
			top.Rotate(0f,rspeed*Time.deltaTime,0f);
		}
		if(_fireA < _fireD)
		{
			_fireA += Time.deltaTime;
		}
	}

	// Update is called once per frame
	void FixedUpdate () {
		if(isUsedByPlayer)
		{
			float rot = CrossPlatformInputManager.GetAxis("Horizontal");
			float accel = CrossPlatformInputManager.GetAxis("Vertical");
			bool jump = CrossPlatformInputManager.GetButton("Jump");
			
			Vector3 vel = rigidBody.velocity;
			if(jump)
			{
				// Lift is scaled by rspeed/600, so a rotor at half speed gives half the climb.
				vel += (transform.up * Time.deltaTime*topSpeed * rspeed/600);
			}
			rigidBody.velocity = vel;
			if(rot != 0)
			{
				rigidBody.AddRelativeTorque(0f,rot * rotSpeed * Time.deltaTime * rspeed * 10f,-rot * rotSpeed * Time.deltaTime * rspeed * 1f);
			}
			if(accel != 0)
			{
				rigidBody.AddRelativeTorque(accel * Time.deltaTime*rotSpeed*3200f,0f,0f);
				
			}
		}
			
	}

	void Fire()
	{
		// A shot needs _fireA, counted up in Update, to pass _fireD since the last shot.
		if (_fireA > _fireD)
		{
			_fireA = 0;
			Shoot ();
		}
	}

	void Shoot()
	{
		id++;
		// Odd and even shot counts alternate between the two muzzles.
		if(id%2 == 0)
		{
			Instantiate(bullet,pointShoot1.position,pointShoot1.rotation);
		} else {
			Instantiate(bullet,pointShoot2.position,pointShoot2.rotation);
		}
	}
	

	public void SelectByPlayer()
	{
		isUsedByPlayer = true;

		// Taking the helicopter sets the police star level to 5.
		MyGlob.Instance.policeStars = 5;
		Camera.main.SendMessage("SetHeli");
	}

	public void UnSelectByPlayer()
	{
		isUsedByPlayer = false;
	}
}
