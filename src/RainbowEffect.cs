/*
 * Animates a UI Text: its green channel bounces between 0 and 1, so the colour sweeps red to
 * yellow and back. Meanwhile the parent's scale pulses between 0.8 and 1.0.
 */
using UnityEngine;
using UnityEngine.UI;

public class RainbowEffect : MonoBehaviour {
    float seed;
    float seed2;
    Text text;
    float dir = 1.0f;
    float speed = 3;

    void Start() {
        text = GetComponent<Text>();
    }

    void Update() {
        seed += dir * speed * Time.deltaTime;
        seed2 += 2 * speed * Time.deltaTime;

        // Overshoot is snapped back to the edge before reversing, keeping seed within 0..1.
        if(seed < 0 || seed > 1) {
            dir *= -1;
            seed = seed > 1? 1 : 0;
        }
        if(Time.frameCount % 2 == 0) {
            text.color = new Color(1, seed, 0);
        }
        transform.parent.localScale = new Vector3(1,1,1) * (0.9f + Mathf.Sin(seed2) * 0.1f);
    }
}
