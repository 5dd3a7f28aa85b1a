/*
 * Holds the weapon list and fires the current weapon. SetWeapon picks an active entry, Update runs
 * its reload timer, and Fire spends one unit of nums and calls SHOOT. Depending on typeW, SHOOT
 * raycasts a hit-scan shot with a visible trace, throws a grenade prefab, or spawns bullet.
 */
using UnityEngine;

public class gWeaponController : MonoBehaviour {
	public GameObject trace;
	public GameObject bullet;
	
	public GameObject granade1;
	public GameObject granade2;

	[System.Serializable]
	public class Weapon
	{
		public bool isActive;
		public string name;
		public int typeW; //1-rifle, 2-BOMB1, 3-BOMB2, 4-SAW
		public int nums;
		public float delayTime;
		public bool isReady;
		public float _t = 0.0f; //таймер
		public Transform point;
		public float _distance;
		public int _maxDamage;
	}
	public Weapon[] weapons;
	/// <summary>
	/// Points to the same Weapon object as its array entry, so ammo and reload state remain when
	/// switching back. Only this weapon's timer advances.
	/// </summary>
	public Weapon currW;

	public void SetWeapon(int id){
		if(weapons[id].isActive){
			currW = weapons[id];
		}
	}
	void Update(){
		if (!currW.isReady) {
			currW._t+=Time.deltaTime;
			if(currW._t>currW.delayTime){
				currW._t=0;
				currW.isReady=true;
			}
		}
	}
	
	public void Fire(){
		if (currW.isReady) {
			if(currW.nums>0){
				currW.nums--;
				currW.isReady=false;
				SHOOT();
			}
		}
	}
	public void LookAtTarget(Vector3 pos){
		currW.point.LookAt(pos);
	}
	public void SHOOT(){
		if (currW.typeW == 1) {
				GTrace tr = ((GameObject)Instantiate(trace)).GetComponent<GTrace>();
				RaycastHit hit;
				if (Physics.Raycast (currW.point.position, currW.point.forward, out hit, currW._distance)) {
					tr.SetPoints (currW.point.position, hit.point);		
					if(hit.collider.tag=="Bot"){
						hit.collider.SendMessage("Damage", currW._maxDamage);
						// SendMessage runs Damage before it returns, so this life check sees the
						// updated value.
						if(hit.collider.transform.GetComponent<gBotCharacter>().life<=0){
							MyGlob.Instance.death++;
						}
					}
					if(hit.collider.tag=="Car"){
						// Car hits take half damage, rounded down by integer division, and the
						// message goes to the collider's grandparent.
						hit.collider.transform.parent.parent.SendMessage("Damage", currW._maxDamage/2);
					}
				} else {
					tr.SetPoints (currW.point.position, currW.point.position+currW.point.forward*currW._distance);
				}
		}
		if (currW.typeW == 2) {
				GameObject gr = (GameObject)Instantiate(granade1, currW.point.position, currW.point.rotation);
				// Lobs the grenade in the muzzle's local frame with 850 upward and 1500 forward.
				gr.GetComponent<Rigidbody>().AddRelativeForce(0,850,1500);
		}
		if (currW.typeW == 3) {
				GameObject gr = (GameObject)Instantiate(granade2, currW.point.position, currW.point.rotation);
				gr.GetComponent<Rigidbody>().AddRelativeForce(0,850,1500);
		}
		if (currW.typeW == 4) {
				Instantiate(bullet, currW.point.position, currW.point.rotation);
		}
	}
}
