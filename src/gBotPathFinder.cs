/*
 * Links the waypoint objects named 001 (1) to 001 (148) into a chain and periodically spawns bots
 * near them. Start sets each waypoint's next to its successor and fills points in order, so points
 * needs at least 148 slots. Every 7 seconds CreateBots samples the points. It spawns a random
 * prefab at those 50 to 100 units from the player.
 */
using UnityEngine;
using System.Collections;

public class gBotPathFinder : MonoBehaviour {
    public Transform[] points;
    public GameObject[] bots;
    float _s;

    void Start () {
        int cnt = 148;
        for (int i = 1; i < cnt; i++) {
            GameObject.Find("001 ("+i+")").GetComponent<gBotPath>().next = GameObject.Find("001 ("+ (i+1) +")").transform;
        }
        for (int i = 1; i <= cnt; i++) {
            points[i-1] = GameObject.Find("001 ("+i+")").transform;
        }
    }
	
	void Update () {
        if(_s > 7) {
            _s = 0;
            StartCoroutine("CreateBots");
        } else {
            _s += Time.deltaTime;
        }
	}

    IEnumerator CreateBots() {
        int ln = points.Length;
        float dist = 0;
        // Sampling starts at 1, 2 or 3 and steps by 3. Each sampled point has a one-in-three
        // chance to spawn, and the coroutine yields every fifth sample to spread the work over
        // frames.
        for (int i = Random.Range(1,4); i < ln; i += 3) {
            if(i/3 % 5 == 0) yield return null;
            if(Random.Range(0,3) == 1) {
                dist = Vector3.Distance(MyGlob.Instance.player.position, points[i].position);
                if(dist > 50.0f && dist < 100.0f) {
                    Vector3 pos = points[i].position;
                    Instantiate(bots[Random.Range(0,bots.Length)], pos, Quaternion.Euler(0,0,0));
                }
            }
        }

        yield return null;
    }
}
