/*
 * Places minimap markers for home, pistol and an optional target relative to the player,
 * refreshing every fifth frame. The north marker sits on a 42-unit circle at the player's yaw.
 * GetPos turns each world position into a rotated, scaled offset, and the target icon is hidden
 * whenever p_target is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class gRadar : MonoBehaviour {
	public Transform player;
	public Transform p_home;
	public Transform p_pistol;
	public Transform p_target;
	
	public RectTransform home;
	public RectTransform pistol;
	public RectTransform rec_target;
	public Image img_target;
	
	public RectTransform north;
	
	private float _r = 42;
	private float _d = 200; //dist
	/// <summary>
	/// Distances are capped at 200 and divided by 4.76, so markers stay within about 42 units, the
	/// same as the north ring's radius.
	/// </summary>
	private float _k = 4.76f;
	
	void Update () {
		if (Time.frameCount % 5 == 0) {
			float _rot = player.rotation.eulerAngles.y;
			float py = Mathf.Sin (_rot * (Mathf.PI / 180.0f));
			float px = Mathf.Cos (_rot * (Mathf.PI / 180.0f));
			
			north.localPosition = new Vector3 (px * _r, py * _r, 0);
			
			home.localPosition = GetPos (p_home);
			pistol.localPosition = GetPos (p_pistol);
			
			if (p_target != null) {
				if (!img_target.enabled) {
					img_target.enabled = true;
				}
				rec_target.localPosition = GetPos (p_target);
			} else {
				if (img_target.enabled) {
					img_target.enabled = false;
				}
			}
		}
	}
	
	Vector3 GetPos(Transform tar){
		float _dist = Mathf.Sqrt ((player.position.x-tar.position.x)*(player.position.x-tar.position.x) + (player.position.z-tar.position.z)*(player.position.z-tar.position.z));
		if (_dist > _d) {
			_dist = _d;
		}
		_dist /=_k;
		
		Vector3 player_to_building = tar.position - player.position;
		Quaternion qtar = Quaternion.LookRotation (player_to_building, Vector3.up);
		float tar_rot0 = qtar.eulerAngles.y;
		while(true){
			if(tar_rot0<360 && tar_rot0>=0){
				break;
			}else{
				if(tar_rot0>=360){
					tar_rot0-=360;
				}
				if(tar_rot0<0){
					tar_rot0+=360;
				}
			}
		}
		
		float player_rot0 = player.rotation.eulerAngles.y;
		while(true){
			if(player_rot0<360 && player_rot0>=0){
				break;
			}else{
				if(player_rot0>=360){
					player_rot0-=360;
				}
				if(player_rot0<0){
					player_rot0+=360;
				}
			}
		}
		// Gives the bearing relative to the player's heading, turned so that straight ahead points
		// up. A target dead ahead gives 90 degrees, which returns (0, dist). A target at +90
		// degrees gives 0 and lands to the right.
		float r = (Mathf.PI / 180.0f) * -(tar_rot0 - player_rot0-90);
		float s1 = Mathf.Cos (r) * _dist;
		float s2 = Mathf.Sin (r) * _dist;
		return new Vector3 (s1, s2, 0);
	}

}
