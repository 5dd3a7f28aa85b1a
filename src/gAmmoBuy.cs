/*
 * Sells ammo to the player when the Hero enters with enough money. It deducts price, adds num
 * rounds to the weapon at index id, plays a sound and notifies the main camera. It spins only
 * while the player is within 50 units.
 */
using UnityEngine;

public class gAmmoBuy : MonoBehaviour {

    public gCharacter playerChar;
    public int price;
    public string nameW;
    public int num;
    public int id;

    float _time;
    bool isR;

    void Update() {
        if(_time > 0) {
            _time -= Time.deltaTime;
        }

        // Nearness is rechecked every 300 frames, about 5 s at 60 fps, so spinning can lag the
        // player's movement.
        if(Time.frameCount % 300 == 0) {
            if(Vector3.Distance(transform.position, playerChar.transform.position) < 50) {
                isR = true;
            } else {
                isR = false;
            }
        }
        if(isR) {
            transform.Rotate(0,Time.deltaTime * 100,0);
        }
    }

    void OnTriggerEnter(Collider coll) {

        if(coll.tag == "Hero" && playerChar.money >= price) {
            playerChar.money -= price;
            playerChar.weaponController.weapons[id].nums += num;
            _time = 1.5f;
            MyGlob.Instance.sndTAKE();
            Debug.Log("buy "+ nameW);
            Camera.main.SendMessage("AddMission4Counter");
        }
    }
}
