/*
 * Runs a pedestrian bot through a small state machine. While alive, each frame PlayerController
 * picks the animation and sets a steering value _j1x and a forward drive _j1y from state.
 * CharControl turns those values into rigidbody velocity and yaw. Deleter removes the bot once it
 * is far from the player. Collisions and Damage lower life. At zero life, or on a hard hit, Death
 * disables physics, drops money and destroys the object two seconds later.
 */
using UnityEngine;
using System.Collections;

public class gBotCharacter : MonoBehaviour {
    public Animation anim;
    public int life;
    public float speedMove;
    public float speedRot;
    public float speedJump;
    public Rigidbody rigidBody;
    public GameObject money;

    float _j1x, _j1y;
    float _j2x, _j2y;
    float _jjump;
    public bool isLife;

    public gJumper jumper;
    public gCarSelector carSelector;
    public CapsuleCollider collider;

    public int state; //0-idle, 1-walk, 2-run
    public Vector3 target;

    void Start() {
        life = 100;
        isLife = true;
    }

    void Update() {
        if(isLife) {
            PlayerController();
            CharControl();
            Deleter();
        }
    }

    private void Deleter() {
        if(Time.frameCount % 60 == 0) {
            if(Vector3.Distance(transform.position, MyGlob.Instance.player.position) > 120) {
                Destroy(gameObject);
            }
        }
    }

    public void SetPanic() {
        state = 2;
    }

    void PlayerController() {
        switch (state) {
        case 0://idle
            if (anim.isPlaying) {
                anim.Stop();
            }

            // Once life falls below 80, the bot switches to running in panic.
            if(life < 80) {
                state = 2;
            }

            // While idle, both drives decay by 3% a frame until below 0.1, so the bot coasts to a
            // stop.
            if(Mathf.Abs(_j1y) > 0.1f) {
                _j1y *= 0.97f;
            }

            if(Mathf.Abs(_j1x) > 0.1f) {
                _j1x *= 0.97f;
            }
            // Every 30 frames the bot rerolls state to idle or walk. The integer Random.Range
            // excludes its upper bound, so run is never picked here.
            if (Time.frameCount % 30 == 0) {
                state = Random.Range(0,2);
            }
            break;
        case 1://walk
            if(!anim.IsPlaying("Idle")) {
                if(!anim.IsPlaying("Walk")) {
                    anim.Play("Walk");
                }

                if(life < 80) {
                    state = 2;
                }
                if (Time.frameCount % 200 == 0) {
                    state = Random.Range(0,2);
                }
                
                // Every 60 frames the bot turns toward target on the horizontal plane only and
                // walks straight ahead at half drive.
                if(Time.frameCount % 60 == 0) {
                    transform.LookAt(target);
                    transform.rotation = Quaternion.Euler(0,transform.rotation.eulerAngles.y,0); 
                    _j1x = 0;
                    _j1y = 0.5f;
                }
            }
            break;
        case 2://run
            if(!anim.IsPlaying("Run")) {
                anim.Play("Run");
            }
            if(Time.frameCount % 20 == 0) {
                _j1x = Random.Range(-1f,1f);
                // Squaring while keeping the sign favours gentle turns, e.g. a roll of -0.5 gives
                // -0.25.
                _j1x = Mathf.Abs(_j1x)*_j1x;
                
                _j1y = 1.0f;
            }
            break;
        default:
            break;
        }
    }

    void CharControl() {
        Vector3 oldRV = rigidBody.velocity;
        
        if(_jjump > 0) {
            rigidBody.velocity = new Vector3(0, speedJump, 0) + transform.forward * _j1y * speedMove;
            _jjump = 0;
        } else {
            // Horizontal velocity becomes the facing direction times _j1y·speedMove. The vertical
            // part is kept so gravity still acts.
            rigidBody.velocity = new Vector3(0, oldRV.y, 0) + transform.forward * _j1y * speedMove;
        }
        Quaternion qq = transform.rotation;
        // The yaw rate is _j1x·speedRot degrees per second.
        transform.rotation = Quaternion.Euler(0, qq.eulerAngles.y + _j1x * Time.deltaTime * speedRot, 0);
    }

    void OnCollisionEnter(Collision coll) {
        // Impacts above 5 units/s deal their speed as damage. Above 15 the bot dies, and a Car hit
        // adds to the death count. The isLife check skips this when Damage has already killed the
        // bot.
        if(coll.relativeVelocity.magnitude > 5) {
            Damage((int)coll.relativeVelocity.magnitude);
            if(isLife && coll.relativeVelocity.magnitude > 15) {
                if(coll.collider.tag == "Car") {
                    MyGlob.Instance.death++;
                }
                Death();
            }
        }
    }

    void Death() {
        GetComponent<CapsuleCollider>().enabled = false;
        rigidBody.isKinematic = true;
        isLife = false;
        // The dropped money is 10 to 99, because the integer Random.Range excludes 100.
        GameObject go = (GameObject)Instantiate(money, transform.position, transform.rotation);
        go.GetComponent<gMoney>().money = Random.Range(10,100);
        go.GetComponent<gMoney>().hasLife = true;
        StartCoroutine("CDeath");
    }

    public void Damage(int minus) {
        life -= minus;
        if(life <= 0) {
            life = 0;
            MyGlob.Instance.death++;
            Death();
        }
    }

    IEnumerator CDeath() {
        anim.CrossFade("Death_01");
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
