/*
 * Fires bullet from point while the player is using this tank and holds Fire. _a counts up to the
 * reload time _d, so holding the button gives one shot every _d seconds.
 */
using UnityEngine;

public class gTank : MonoBehaviour {
	private bool isUsedByPlayer=false;
	public float _d;
	public float _a;
	public Transform point;
	public GameObject bullet;
	
	public void SelectByPlayer(){
		isUsedByPlayer = true;
	}
	
	public void UnSelectByPlayer(){
		isUsedByPlayer = false;
	}
	
	void Update () {
        if (_a < _d) {
            _a += Time.deltaTime;
        }

        if (isUsedByPlayer) {
            bool fire = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetButton("Fire");
            if (fire && _a >= _d) {
                _a = 0;
                Shoot();
            }
        }
	}
	
	private void Shoot(){
		Instantiate(bullet, point.position, point.rotation);
	}
}
