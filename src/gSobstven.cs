/*
 * A buyable property. The Hero pays cost on entering its trigger, the purchase is stored in
 * PlayerPrefs under buildName, and from then on the property builds up moneyAdd that the Hero
 * collects on each later visit. Check syncs isBuy and the label with the saved flag, and it
 * enables the sibling gSendMsg once the property is bought.
 */
using UnityEngine;

public class gSobstven : MonoBehaviour {
    public string buildMsg;
    public string buildShow;
    public string buildName;
    public TextMesh text;
    private bool isBuy = false;
    public int cost=0;
    private int money=0;
    public int moneyAdd;
    void Start () {
        Check();
    }
	
	void Update () {
        if (isBuy) {
            // Income depends on frame rate: at 60 frames per second this adds moneyAdd about every
            // 3.3 seconds. The total is not saved, so it starts again at zero on each load.
            if (Time.frameCount % 200 == 0) {
                money+=moneyAdd;
                text.text = "+" + money.ToString()+"$";
            }
        }
	}

    void OnTriggerEnter(Collider coll) {
        if (coll.attachedRigidbody.tag == "Hero") {
            Check();
            if (isBuy) {
                coll.attachedRigidbody.transform.GetComponent<gCharacter>().money+=money;
                money = 0;
                MyGlob.Instance.sndTAKE();
            } else {
                if (coll.attachedRigidbody.transform.GetComponent<gCharacter>().money >= cost) {
                    coll.attachedRigidbody.transform.GetComponent<gCharacter>().money -= cost;
                    MyGlob.Instance.sndTAKE();
                    isBuy =  true;
                    PlayerPrefs.SetInt(buildName,1);
                    MyGlob.Instance.ShowMsg(buildMsg, 5);
                    Invoke("Check", 3);
                }
            }
        }
    }

    void Check() {
        if (PlayerPrefs.GetInt(buildName,0) > 0) {
            isBuy = true;
            if (!GetComponent<gSendMsg>().enabled) {
                GetComponent<gSendMsg>().enabled = true;
            }
        } else {
            text.text = buildShow+" "+cost.ToString() + "$";
        }
    
    }
}
