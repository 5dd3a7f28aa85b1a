/*
 * Makes the object pulse: its uniform scale follows 0.5 + 0.075·sin(8·seconds). That gives a range
 * of 0.425 to 0.575, or 0.85 to 1.15 when isFullSize doubles it in Start.
 */
using UnityEngine;

public class ButtonRewAmmo : MonoBehaviour {
    public bool isFullSize;
    private float t;
    private float scale = 1.0f;

    void Start() {
        t = 0;
        if (isFullSize) {
            scale *= 2.0f;
        }
    }

    void Update() {
        t += Time.deltaTime * 8.0f;
        SetSize(0.5f + Mathf.Sin(t) * 0.075f);
    }

    private void SetSize(float size) {
        transform.localScale = new Vector3(size * scale,size * scale,size * scale);
    }
}
