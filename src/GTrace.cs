/*
 * Draws a one-second line trace whose alpha equals its remaining life, updated on even frames,
 * then destroys itself.
 */
using UnityEngine;

public class GTrace : MonoBehaviour {
    public LineRenderer line;
    float life = 1.0f;

    public void SetPoints(Vector3 vFrom, Vector3 vTo) {
        // Each axis of the end point is jittered by up to 1% of the length, e.g. a 200-unit trace
        // ends within ±2 units of vTo.
        float len = Vector3.Distance(vFrom, vTo) * 0.01f;
        Vector3 v3 = new Vector3(Random.Range(-len,len), Random.Range(-len,len), Random.Range(-len,len));

        line.SetPosition(0, vFrom);
        line.SetPosition(1, vTo + v3);
    }

    void Update() {
        life -= Time.deltaTime;
        if(life < 0) {
            Destroy(gameObject);
        }
        if(Time.frameCount % 2 == 0) {
            line.material.color = new Color(1,1,1,life);
        }
    }
}
