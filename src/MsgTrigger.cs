/*
 * Shows msg through MyGlob for five seconds whenever any collider enters this trigger.
 */
using UnityEngine;

public class MsgTrigger : MonoBehaviour {
    public string msg;

    void OnTriggerEnter(Collider coll) {
        MyGlob.Instance.ShowMsg(msg, 5f);
    }
}
