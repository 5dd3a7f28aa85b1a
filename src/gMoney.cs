/*
 * A floating pickup that bobs and spins in place, can expire, and adds its money value to the
 * Hero's gCharacter on touch. Pickups flagged isChanged are recorded through MyGlob and are
 * destroyed at Start once they have been collected.
 */
using UnityEngine;

public class gMoney : MonoBehaviour {
	public int money;
	public bool hasLife = false;
	public float life;
	private float _a = 0.0f;
	private Vector3 pos;
	
	public bool isChanged;
	
	void Start () {
		pos = transform.position;
		if(isChanged){
			if(MyGlob.Instance.GetKey(this.gameObject)>0){
				Destroy(this.gameObject);
			}
		}
	}
	
	void Update () {
		_a += Time.deltaTime * 3;
		transform.position = pos + new Vector3(0, 0.2f * Mathf.Sin(_a), 0);
		transform.Rotate (0, Time.deltaTime*50, 0);
		
		if (hasLife) {
			// _a grows by 3 each second, so comparing it with life*3 makes life a lifetime in
			// seconds.
			if(_a>life*3){
				Destroy (this.gameObject);
			}
		}
	}
	
	void OnTriggerEnter(Collider coll){
		if (coll.tag == "Hero") {
			if(isChanged){
				MyGlob.Instance.SetKey(this.gameObject, 1);
				MyGlob.Instance.CheckMoneyPacks();
			}
			MyGlob.Instance.player.GetComponent<gCharacter>().money+=money;
			MyGlob.Instance.sndTAKE();
			Destroy(this.gameObject);
		}
	}
}
