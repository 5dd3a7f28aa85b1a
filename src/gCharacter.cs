/*
 * Drives a character. FixedUpdate runs PlayerController for input when isPlayer, then CharControl
 * turns that input into forces and yaw or, while inCar, copies the vehicle's transform. Update
 * handles death, falling and the UI labels. Weapons cycle through eight weaponController slots,
 * vehicles are entered through carSelector and SendMessage, and life, money and ammo are kept in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI; // na zmiane bron

using System.Collections.Generic;
using System.Collections;
using UnityStandardAssets.CrossPlatformInput;

public class gCharacter : MonoBehaviour {

	// cheat
	public GameObject CheatCar;

	// animation
	public Animation anim;

	/// <summary>
	/// Indexed by slot 0 to 7 like btnWeap, so each needs eight entries; weaponMesh entries may be
	/// null.
	/// </summary>
	public GameObject[] weaponMesh;//bron
	public GameObject[] btnWeap;//uiBroni
	public Text weaponNums;

	// weapons
	public int currWeapID;//aktywny
	public int life = 100;//hp
	private int _money = 10000;//kaska
	public Text uiMoney;//kasa
	public Text uiMoneyS;//kasa
	public Text uiLife;
	public Text uiLifeS;
	public Text uiTime;
	public Text uiTimeS;
	
	public gWeaponController weaponController;//set bron i uzycie broni
	private Vector3 _farFields = new Vector3(1000f,1000f,1000f);
	
	// sila
	public float speedMove = 4.0f;//chod
	public float speedRot = 4.0f;//obrot
	public float speedJump = 25.0f;//skok
	public Rigidbody rigidBody;
	
	// control
	private float _j1x;
	private float _j1y;
	private float _j2x;
	private float _j2y;
	/// <summary>
	/// Set to 1 on jump input and reset to 0 by CharControl once it applies the impulse.
	/// </summary>
	public float _jjump=0;
	
	public bool isPlayer;
	
	// jumper
	public gJumper jumper;
	
	// carselector
	public gCarSelector carSelector;
	
	// collider
	public CapsuleCollider collider;
	
	// inCar
	public bool inCar = false;
	public Transform carTransform;
	
	// is active
	public bool isActive;
	
	// pointer
	public GameObject targetPointer;
	
	// skin
	public Material[] skin;
	
	// weather
	public SkinnedMeshRenderer skinMesh;
	public gWeather weather;
	
	/// <summary>
	/// Seconds left after a shot, set to 0.5 on each fire press; while above 0, forward input is
	/// zeroed and locomotion animations stay unchanged.
	/// </summary>
	private float _freezy; //czestotliwosc ognia broni
	
	// Touch
	public bool isSubmitBtn = false;
	
	// visible me
	public SkinnedMeshRenderer playerMesh;

	private float _pa;
	
	void CHEATHEALTH()
	{
		life = 100;
		UpdateLife();
	}
	void CHEATMONEY()
	{
		money = money + 250;
		UpdateMoney();
	}
	void CHEATMACHETE()
	{
		// 9999 is above 9000, so the label shows ∞ for this slot.
		weaponController.weapons[1].nums = 9999;
	}

	void CHEATCAR()
	{
		GameObject carGo = (GameObject)Instantiate (CheatCar, transform.position + transform.forward*5f, transform.rotation);
		carGo.transform.Rotate(0f,90f,0f);
	}
	// WEAPON
	public void NextWeapon() 
	{
		// The condition does the work: each call advances currWeapID, wrapping 7 to 0, so from
		// slot 3 with slots 4 and 5 empty it stops on 6.
		while(GetNextWeapon(currWeapID).nums <= 0)
		{
		}
		// set active weapon
		SetActiveWeapon ();
		//ui
		if(weaponController.currW.nums > 9000)
		{
			weaponNums.text = "∞";
		}
		else
		{
			weaponNums.text = weaponController.currW.nums.ToString();
		}
	}
	
	void SetActiveWeapon()
	{
		weaponController.SetWeapon (currWeapID);
		// Shows only the current slot's button and mesh; slot 0 never has a mesh toggled.
		for(int i=0;i<8;i++)
		{
			if(i == currWeapID)
			{
				btnWeap[i].SetActive(true);
				if(i > 0)
				{
					if(weaponMesh[i] != null)
					{
						weaponMesh[i].SetActive(true);
					}
				}
			} else {
				btnWeap[i].SetActive(false);
				if(i > 0)
				{
					if(weaponMesh[i] != null)
					{
						weaponMesh[i].SetActive(false);
					}
				}
			}
		}
	}
	
	gWeaponController.Weapon GetNextWeapon(int prev)
	{
		// Wraps 7 back to 0 and stores the result in currWeapID as a side effect.
		if(prev< 7)
		{
			prev++;
		} else {
			prev = 0;
		}
		currWeapID = prev;
		return weaponController.weapons[prev];
	}
	//WEAPON END
	
	// MONEY

	public int money
	{
		get { return _money; }
		set { 	
				_money = value; 
				UpdateMoney();
		}
	}
	
	/// <summary>
	/// Steps _money by 1 toward added, which is treated as the final amount, refreshing the label
	/// and waiting a frame at each multiple of 10; going from 100 to 130 it shows 110, 120 and 130.
	/// </summary>
	IEnumerator CSetMoney(int added)
	{
		int modif = 1;
		if(added < _money)
		{
			modif =-1;
		}
		int nm = _money + added;
		while(_money != added)
		{
			_money = _money + modif;
			if(_money % 10 == 0)
			{
				UpdateMoney();
				yield return null;
			}
		}
		yield return null;
		UpdateMoney();
	}
	
	void UpdateMoney()
	{
		uiMoney.text = "$"+_money.ToString();
	}
	
	void UpdateLife()
	{
		// Negative life is clamped to 0 before it is shown.
		if(life < 0)
		{
			life = 0;
		}
		uiLife.text = "♥"+life.ToString();
	}
	
	// Use this for initialization
	void Start () 
	{
		life = 100;
		isActive = true;
		NextWeapon ();
		// The saved skin index, 0 when no key exists, selects from skin.
		int skinID = PlayerPrefs.GetInt("skinID",0);
		skinMesh.material = skin[skinID];
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(isActive)
		{
			// control
			if(isPlayer)
			{
			}
			// Runs once, since isActive goes false here; money is saved and all seven saved weapon
			// counts are reset to 0.
			if(life <=0)
			{
				rigidBody.velocity = new Vector3(0f,0f,0f);
				anim.Play("Death_02");
				life = 0;
				isActive = false;
				// gDeathCam.SetDeath is one receiver of this message.
				Camera.main.SendMessage("SetDeath");
				PlayerPrefs.SetInt("player_money",_money);
				PlayerPrefs.SetInt("player_w1",0);
				PlayerPrefs.SetInt("player_w2",0);
				PlayerPrefs.SetInt("player_w3",0);
				PlayerPrefs.SetInt("player_w4",0);
				PlayerPrefs.SetInt("player_w5",0);
				PlayerPrefs.SetInt("player_w6",0);
				PlayerPrefs.SetInt("player_w7",0);
				PlayerPrefs.Save();
			}
			// Every fifth frame, falling below y = -16 calls Death, and the block above reacts to
			// it on a later Update.
			if(Time.frameCount%5==0)
			{
				if(transform.position.y < -16.0f)
				{
					Death();
				}
				UpdateLife();
			}
			if(Time.frameCount%60==0)
			{
				UpdateTime();
			}
		}
	}
	
	void UpdateTime()
	{
		// weather.a times 4 is read as minutes, shifted by 500 and wrapped to a 1440-minute day; a
		// = 100 gives 900, shown as 15:00.
		int mins = ((int)(weather.a*4f) + 500)%1440;
		int ch = (mins/60)%24;
		int cm = mins%60;
		string sh;
		if(ch < 10)
		{
			sh = "0"+ch.ToString();
		} else {
			sh = ch.ToString();
		}
		string sm;
		if(cm < 10)
		{
			sm = "0"+cm.ToString();
		} else {
			sm = cm.ToString();
		}
		uiTime.text = sh+":"+sm;
	}
	
	void FixedUpdate ()
	{
		if(isActive)
		{
			// Input is read before CharControl so it is applied in the same step.
			if(isPlayer)
			{
				PlayerController();
			}
			// char control
			CharControl();
		}
	}
	
	public void SubmitBtn()
	{
		isSubmitBtn = true;
	}
	// PLAYER CONTROLLER
	void PlayerController()
	{
		// control
		_j1x = CrossPlatformInputManager.GetAxis("Horizontal");//keyboard i pad
		_j1y = CrossPlatformInputManager.GetAxis("Vertical");//keyboard i pad
		
		if(_freezy > 0)//jezeli
		{
			_freezy -= Time.deltaTime;
			_j1y = 0;
		}

		// Reverse input is capped at half of full forward input.
		if(_j1y < -0.5f)//backward cwo
		{
			_j1y = -0.5f;
		}
		
		if(CrossPlatformInputManager.GetButton("Jump") && !inCar && jumper.canJump)
		{
			_jjump = 1;
			anim.CrossFade("Standing_Jump");
		}
		
		if(isSubmitBtn)
		{
			if(!inCar)
			{
				SelectCar();
			} else {
				UnSelectCar();
			}
		}
		// Cleared every step so that one press toggles the vehicle only once.
		isSubmitBtn = false;
			
		if(CrossPlatformInputManager.GetButton("Fire"))
		{ if(inCar)
			{
				carTransform.SendMessage ("Fire");
			} else
			{
				if(weaponController.currW.nums > 0)
				{
					// With ammo, typeW 2 or 3 plays a throw, slots 0 and 1 crouch, and any other
					// slot plays the shotgun shot.
					if(weaponController.currW.typeW == 2 || weaponController.currW.typeW == 3)//granat i cocktail
					{
						anim.Play("GrenadeThrow");
					} else if(currWeapID < 2)//target
					{
						anim.Play("Crouch_Down");
					} else {
						anim.Play("Character_Shotgun_Shoot");
					}
				}
				// Sound plays only for slots 2 to 4, with ammo and a ready weapon; Fire and the
				// freeze below run on every press frame, even when the slot is empty.
				if(currWeapID > 1 && currWeapID < 5 && weaponController.currW.nums > 0 && weaponController.currW.isReady)
				{
					weaponMesh[currWeapID].GetComponent<AudioSource>().Play();
				}
				weaponController.Fire();
				_freezy = 0.5f;
				if(weaponController.currW.nums > 9000)
				{
					weaponNums.text = "∞";
				}
				else
				{
					weaponNums.text = weaponController.currW.nums.ToString();
				}
			}
		}
		// Forward input under 0.5 walks, 0.5 or more runs, backward input walks, and no input
		// idles.
		if(_freezy <= 0 && life > 0 && !anim.IsPlaying("Standing_Jump"))//nie skacze i nie atakuje
		{
			if(_j1y > 0)//jezeli idzie 
			{
				if(_j1y < 0.5f)//mniej to chod
				{
					if(!anim.IsPlaying("Walk_Static"))
					{
						anim.CrossFade("Walk_Static");
					}
				} else {
					if(!anim.IsPlaying("Run_Static"))
					{
						anim.CrossFade("Run_Static");
					}
				}
			} else if(_j1y < 0)//2chod
			{
				if(!anim.IsPlaying("Walk_Static"))
				{
					anim.CrossFade("Walk_Static");
				}
			} else {
				if(!anim.IsPlaying("Idle"))
				{
					anim.CrossFade("Idle");
				}
			}
		}
	}
	
	void AddMoney(int dMoney)
	{
		money = money + dMoney;
	}
	
	void CharControl()
	{
		if(!inCar)
		{
			// move forward
			Vector3 cvel = rigidBody.velocity;
			if(_jjump > 0)
			{
				rigidBody.AddForce(new Vector3(0.0f,speedJump*17f,0.0f), ForceMode.Impulse);//skok
				_jjump = 0;
			} else {
				// Pushes only while speed, vertical included, is below the target; speedMove 4 and
				// input 0.5 give a target of 2.
				if(cvel.magnitude < Mathf.Abs(_j1y * speedMove))
				{
					rigidBody.AddForce(transform.forward * _j1y * speedMove*17f, ForceMode.Impulse);//ruch
				}
			}
			// rotate
			Quaternion q = transform.rotation;
			// Yaw only, with pitch and roll reset to 0; turns _j1x times speedRot degrees per
			// second.
			transform.rotation = Quaternion.Euler(0f , q.eulerAngles.y + _j1x * Time.deltaTime * speedRot,0.0f);//obrot
		} else {
			//copy
			transform.position = carTransform.position;
			transform.rotation = carTransform.rotation;
		}
	}
	
	void SelectCar()
	{
		// Entering needs a car in carSelector; the body then goes kinematic and hidden, with both
		// colliders off, while it follows the vehicle.
		if(carSelector.car != null)
		{
			inCar = true;
			carTransform = carSelector.car;
			// show select widget
			carTransform.SendMessage("SelectByPlayer");
			
			Debug.Log("Enter in car...");
			
			rigidBody.isKinematic = true;
			collider.enabled = false;
			
			transform.FindChild("jumper").GetComponent<BoxCollider>().enabled = false;
			
			playerMesh.enabled = false;
		}
	}
	
	void UnSelectCar()
	{
		if(carTransform != null)
		{
			playerMesh.enabled = true;
			// Exits at the vehicle's "playerExit" child; canJump stays false until gJumper detects
			// ground again.
			Transform tr = carTransform.FindChild("playerExit");
			transform.position = tr.position;//grunt
			transform.rotation = tr.rotation;
			inCar = false;
			carTransform.SendMessage("UnSelectByPlayer");
			carTransform = null;
			carSelector.car = null;
			
			Debug.Log("Exit from car");
			
			rigidBody.isKinematic = false;
			collider.enabled = true;
			
			transform.FindChild("jumper").GetComponent<BoxCollider>().enabled = true;
			jumper.canJump = false;
			//show player
			Camera.main.SendMessage("SetPlayer");
		}
	}
	// DEATH
	public void Death()
	{
		// Only zeroes life; Update's death block does the rest.
		life = 0;
	} 
	// DAMAGE
	public void CameraShake()
	{
		StartCoroutine("Shake");
	}
	
	public void Damage(int minus)
	{
		life -= minus;
		UpdateLife();
	}
	
	IEnumerator Shake()
	{
		// Amplitude falls from 2 by 4 per second, so the shake lasts about half a second; vertical
		// jitter is a fifth of horizontal, and offsets accumulate on the camera.
		float i = 2f;
		while(i > 0)
		{
			float _r1 = Random.Range(-0.5f,0.5f) * i;
			float _r2 = Random.Range(-0.5f,0.5f) * i * 0.2f;
			float _r3 = Random.Range(-0.5f,0.5f) * i;
			Camera.main.transform.position += new Vector3(_r1,_r2,_r3);
			
			yield return null;
			i -= Time.deltaTime*4;
		}
		yield return null;
	}
	// POLICE
	private void AddPoliceWeapon()
	{
		// Gives slot 3 ten more units.
		weaponController.weapons[3].nums = weaponController.weapons[3].nums + 10;
	}
	// COLLISIONS
	void OnCollisionEnter(Collision coll)
	{
		float v = coll.relativeVelocity.magnitude;//predkosc
		if(coll.collider.tag == "Car")//od car
		{
			if(v > 10f)//mocne
			{
				// Car hits over 10 deal (v - 10) / 2, truncated and capped at 10: v = 17 deals 3,
				// and v = 40 deals 10.
				int damage = (int)((v-10)/2);
				if(damage > 10)
				{
					damage = 10;
				}
				Damage(damage);
			}
		} else {
		}
	}
	
	void Save()
	{
		PlayerPrefs.SetFloat("player_x",transform.position.x);
		PlayerPrefs.SetFloat("player_y",transform.position.y);
		PlayerPrefs.SetFloat("player_z",transform.position.z);
		PlayerPrefs.SetInt("player_life",life);
		PlayerPrefs.SetInt("player_money",_money);
		PlayerPrefs.SetInt("player_w1",weaponController.weapons[1].nums);
		PlayerPrefs.SetInt("player_w2",weaponController.weapons[2].nums);
		PlayerPrefs.SetInt("player_w3",weaponController.weapons[3].nums);
		PlayerPrefs.SetInt("player_w4",weaponController.weapons[4].nums);
		PlayerPrefs.SetInt("player_w5",weaponController.weapons[5].nums);
		PlayerPrefs.SetInt("player_w6",weaponController.weapons[6].nums);
		PlayerPrefs.SetInt("player_w7",weaponController.weapons[7].nums);
	}
	
	void Load()
	{
		transform.position = new Vector3(PlayerPrefs.GetFloat("player_x"),
		                                 PlayerPrefs.GetFloat("player_y"),
		                                 PlayerPrefs.GetFloat("player_z"));
		life = PlayerPrefs.GetInt("player_life");
		// A stored life of 0, or a missing key, restarts at 100.
		if(life <= 0)
		{
			life = 100;
		}
		money = PlayerPrefs.GetInt("player_money");
		weaponController.weapons[1].nums = PlayerPrefs.GetInt("player_w1");
		weaponController.weapons[2].nums = PlayerPrefs.GetInt("player_w2");
		weaponController.weapons[3].nums = PlayerPrefs.GetInt("player_w3");
		weaponController.weapons[4].nums = PlayerPrefs.GetInt("player_w4");
		weaponController.weapons[5].nums = PlayerPrefs.GetInt("player_w5");
		weaponController.weapons[6].nums = PlayerPrefs.GetInt("player_w6");
		weaponController.weapons[7].nums = PlayerPrefs.GetInt("player_w7");
		UpdateMoney();
	}
	
	void ADDAMMO()
	{
		print(currWeapID);
		//PISTOL,SHOTGUN,M16,GRENADE,COCKTAIL,RPG
		switch(weaponController.weapons[currWeapID].name)
		{
		case "PISTOL":
			weaponController.weapons[currWeapID].nums += 24;
			break;
		case "SHOTGUN":
			weaponController.weapons[currWeapID].nums += 16;
			break;
		case "M16":
			weaponController.weapons[currWeapID].nums += 30;
			break;
		case "GRENADE":
			weaponController.weapons[currWeapID].nums += 2;
			break;
		case "COCKTAIL":
			weaponController.weapons[currWeapID].nums += 1;
			break;
		case "RPG":
			weaponController.weapons[currWeapID].nums += 1;
			break;
		default:
			break;
		}
		weaponController.SetWeapon(currWeapID);
		if(weaponController.currW.nums > 9000)
		{
			weaponNums.text = "∞";
		}
		else
		{
			weaponNums.text = weaponController.currW.nums.ToString();
		}
	}

	public AudioSource voice;

	public void PlayVoice()
	{
		// Each call toggles the voice clip.
		if(voice.isPlaying)
		{
			voice.Stop();
		} else {
			voice.Play();
		}
	}
}
