/*
 * Cycles the sun. a is its pitch in degrees and rises half a degree per second. Every 50 frames,
 * the light rotation, intensity, ambient colour, skybox exposure and skybox rotation are
 * recomputed from it. DAY, NIGHT and SetM0 jump a to fixed angles.
 */
using UnityEngine;

public class gWeather : MonoBehaviour {
	public Light light;
	private int r=0;	//Rotate
	private float _exposure;
	public float a = 60.0f;

	void DAY(){
		a = 17.0f;
	}

	void NIGHT(){
		a = 220.0f;
	}

	void SetM0(){
		a = 16.5f;
	}
	void Start () {
		a = Random.Range (0, 360);
		this.transform.rotation = Quaternion.Euler (a, 330f, 0.0f);
		float alfa = a%360;
		if (alfa > 0 && alfa <= 90) {
			alfa = alfa/90*0.2f +0.4f;
		}
		else if (alfa > 90 && alfa < 180) {
			alfa = (180-alfa)/90*0.2f +0.4f;
		}
		else {
			alfa = 0.4f;
			a+=Time.deltaTime*15;
		}
		light.intensity = alfa;
		RenderSettings.ambientLight = new Color (alfa, alfa, alfa * 1.2f);
	}
	
	// Update is called once per frame
	void Update () {
		a+=Time.deltaTime/2;
		if (Time.frameCount % 50 == 0) {
			this.transform.rotation = Quaternion.Euler (a, 330f, 0.0f);
			float alfa = a % 360;
			// Intensity climbs from 0.4 to 0.6 over the first 90 degrees and falls back by 180;
			// for example, a = 45 gives 0.5. The other half is night, held at 0.375, where a also
			// gets a small extra step each refresh.
			if (alfa > 0 && alfa <= 90) {
				alfa = alfa / 90 * 0.2f + 0.4f;
			}
			else if (alfa > 90 && alfa < 180) {
				alfa = (180 - alfa) / 90 * 0.2f + 0.4f;
			}
			else {
				alfa = 0.375f;
				a += Time.deltaTime * 15;
			}

			light.intensity = alfa;
			r+=1;

			// Squares the offset and multiplies by 5: 0.6 gives about 1.13, and night's 0.375
			// gives 0.3125.
			_exposure = alfa - 0.125f;
			_exposure*=_exposure*5;
			RenderSettings.skybox.SetFloat ("_Exposure", _exposure);
			// Integer division makes the skybox turn one degree every ten refreshes, wrapping at
			// 360.
			RenderSettings.skybox.SetFloat ("_Rotation", r%3600 / 10);
			RenderSettings.ambientLight = new Color (alfa, alfa, alfa * 1.2f);
		}
	}
}
