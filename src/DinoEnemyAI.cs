/*
 * Drives one ranged enemy each frame from its distance to the player. Between sniperOutRange and
 * enemyActivationDistance it moves, and once inside attackDist it stands still and calls Attack.
 * Attack spawns a flame, turns the model toward the player and raycasts toward checkHitByEnemy,
 * taking 3 from GameController.playerHealth when a Player collider is hit. Closer than
 * sniperOutRange it plays the pointing-gun clip, farther than activation range it freezes in the
 * fire-ready loop, and pause stops everything. Invoke timers clear isZombieHit and Player_Hit so
 * the attack and hit sounds do not restart every frame.
 */
using UnityEngine;

[System.Serializable]
public class DinoEnemyAI : MonoBehaviour
{

    #region animations
    public AnimationClip pointingGunAnim;
    public AnimationClip dyingOnBackAnim;
    public AnimationClip dyingOnBeltAnim;
    public AnimationClip idleAnim;
    public AnimationClip attackAnim;
    public AnimationClip fireReadyAnim;
    #endregion


    public GameObject damageGO;
    #region sniper related
    private float nextFire = 0.0f;
    private float fireRate = 0.2f;      // how fast u can do follow up shots 
    private float bulletSpeed = 10f;    // the speed of bullets
    #endregion

    #region audios
    public AudioClip zombieFootStep;//footsteps
    public AudioClip zombieAttack1;//attack sound
    public AudioClip zombieAttack2;//attack sound

    public AudioClip playerHit1;//player is hitting sound
    #endregion

    #region transforms
    public Transform player;

    public Transform model;

    /// <summary>
    /// Transform used for the attack and sniper distance checks; Start fills it with this object's
    /// own transform when unset.
    /// </summary>
    private Transform _me;

    public Transform enemyForDist;
    public Transform playerForDist;

    
    public Transform checkHitByEnemy;
    #endregion

    #region variables
    /// <summary>
    /// Copy of the inspector run speed taken in Start, written back into localSpeed when the player
    /// leaves attack range after Update had zeroed it.
    /// </summary>
    private float tempspeed;

    public float localSpeed = 5.0f;//runspeed
    public float attackDist = 5;//distance from us
    private float time = 0;

    private float alpha = 0;

    public float sniperOutRange = 0;//range to fire or not in case if not go near
    #endregion

    #region Booleans
    private bool isZombieHit = false;//zombie hit
    private bool isZombieRun = false;//zombie running

    public static bool isZombieHitPlayer = false;//player is hit or not
    public static bool isDrawBloodTexture = false;
    #endregion

    #region public flags
    public static bool isCameraChange = false;
    public static bool enemiesStop = false;
    #endregion


    public int enemyActivationDistance = 30;

    #region for flame

    public GameObject flame;
    public Transform flamePos;
    #endregion

    public GameObject camera1;

    /// <summary>
    /// Gate for the hit sound: Attack clears it after playing the sound and set_Flag restores it
    /// 2.5 s later, so the sound plays at most once per 2.5 s while damage still lands every frame.
    /// </summary>
    private bool Player_Hit = true;
    private float damage = .5f;

    /// <summary>
    /// Set to 100 in Start; at 0 or below, Update plays "death" and schedules EnemyDestroy for
    /// destruction 2.5 s later.
    /// </summary>
    public int enemyHealth;

    public GameObject EnemyDestroy;

    #region Start function
    // Use this for initialization
    public void Start()
    {
        enemyHealth = 100;


        isCameraChange = true;
        enemiesStop = false;
        // GameObject.Find returns null when no object has this name, and reading .transform then
        // throws, so the scene must contain it before this enemy starts.
        player = GameObject.Find("Tyrannosaurus").transform;
        tempspeed = localSpeed;

        if (!this._me)
            this._me = this.transform;

        // Fire-ready and attack loop so they last as long as their state holds; idle plays once.
        model.animation[fireReadyAnim.name].wrapMode = WrapMode.Loop;
        model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
        model.animation[idleAnim.name].wrapMode = WrapMode.Once;
    }
    #endregion

    #region Update function
    // Update is called once per frame
    public void Update()
    {
        // The death check does not return, so the pause and distance logic below still runs in the
        // same frame.
        if (enemyHealth <= 0)
        {
            animation.Play("death");
            Destroy(EnemyDestroy,2.5f);

        }
        // Pause stops the model's animations and freezes the rigidbody; the activation and far
        // branches rewrite the constraints once unpaused.
        if (GameController.isPause)
        {
            model.animation.Stop();
            rigidbody.constraints = RigidbodyConstraints.FreezeAll;

        }
        else{
            // A dead player takes priority over every distance check: the enemy stops attacking
            // and idles.
            if (GameController.playerHealth <= 0)
            {
                model.animation.Stop(attackAnim.name);
                model.animation.Play(idleAnim.name);
            }
            else if (Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistance && Vector3.Distance(playerForDist.position, enemyForDist.position) > sniperOutRange)
            {

                // Activation band, measured between playerForDist and enemyForDist: with the
                // defaults 30 and 0, any distance in (0, 30] lands here. X and Y rotation are
                // frozen, and during either dying clip all axes freeze.
                if (!(this.transform.animation.IsPlaying(dyingOnBackAnim.name)) || !(this.transform.animation.IsPlaying(dyingOnBeltAnim.name)))
                    rigidbody.constraints = RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationX;
                if ((transform.animation.IsPlaying(dyingOnBeltAnim.name)) || ((transform.animation.IsPlaying(dyingOnBackAnim.name))))
                    rigidbody.constraints = RigidbodyConstraints.FreezeAll;

                // If a gun clip from the other branches is still playing, this frame only stops
                // it, so the attack check waits until the next frame.
                if ((model.animation.IsPlaying(pointingGunAnim.name)) || (model.animation.IsPlaying(fireReadyAnim.name)))
                {
                    model.animation.Stop(pointingGunAnim.name);
                    model.animation.Stop(fireReadyAnim.name);
                }
                else if (Vector3.Distance(_me.position, player.position) <= attackDist)
                {
                    // Speed drops to zero and the rigidbody is fully frozen so the enemy stands in
                    // place while attacking.
                    localSpeed = 0;
                    if (!(model.animation.IsPlaying("death")))
                        Attack();//attack case
                    rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                }
                else
                {
                    // Out of attack range the attack clip drops to layer -1, beneath the layers 1
                    // to 3 used elsewhere, and speed returns to the stored run speed.
                    model.animation[attackAnim.name].layer = -1;
                    localSpeed = tempspeed;
                }
            }
            else if (Vector3.Distance(_me.position, player.position) <= sniperOutRange)//if player is with sniper zone
            {
                // Layer 2 ranks above the attack clip's layer 1 and below the fire-ready layer 3.
                model.animation[pointingGunAnim.name].layer = 2;//pointing layer
                if (!(model.animation.IsPlaying("death")))
                    model.animation.Play(pointingGunAnim.name);
            }
            else//else far from us
            {
                rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                model.animation[fireReadyAnim.name].layer = 3;//ready gun layer
                if (!(model.animation.IsPlaying("walk")))
                    model.animation.Play(fireReadyAnim.name);
            }
        }

    }
    #endregion

    #region Enemy Attack Function
    /// <summary>
    /// Called every frame while in attack range, so each step repeats per frame. The slerp factor
    /// Time.deltaTime * 9 turns the model about 0.15 of the remaining angle per frame at 60 fps,
    /// and pitch and roll are then zeroed so it only yaws.
    /// </summary>
    public void Attack()
    {
        if (model.animation.IsPlaying("death"))
            return;
        model.animation.Play(attackAnim.name);
        GameObject obj = (GameObject)Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation);
        Destroy(obj, 0.000007f);
        
        model.animation[attackAnim.name].layer = 1;//attack layer

        model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
        model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);

        // isZombieHit keeps at most one ZombieHitPlayer call pending; ZombieHitPlayer clears it
        // 0.5 s later.
        isZombieRun = false;
        if (isZombieHit == false)
        {
            isZombieHit = true;
            Invoke("ZombieHitPlayer", .5f);
        }

        //for draw fire
        Vector3 fwd = checkHitByEnemy.transform.position - this.transform.position;
        // The ray starts at the flame position, but its direction is the vector from this object
        // to checkHitByEnemy.
        Vector3 actualPos = flamePos.transform.position;

        RaycastHit hit;
        int randomVal = Random.Range(0, 5);
        // Without a length the ray is unbounded and stops at the first collider; only a collider
        // tagged "Player" counts as a hit.
        if (Physics.Raycast(actualPos, fwd, out hit))
        {
            if (hit.collider.tag == "Player")
            {
                // The loss applies on every frame the ray hits, so damage scales with frame rate:
                // at 60 fps about 180 health per second.
                GameController.playerHealth = GameController.playerHealth - 3;
                isDrawBloodTexture = true;


                if (Player_Hit == true)
                {
                    PlayerHit();
                    reset_Flag();
                    Invoke("set_Flag", 2.5f);
                }

                // Editor-only debug drawing of the traced ray and its reflection off the hit
                // surface.
                Vector3 incomingVec = hit.point - checkHitByEnemy.transform.position;
                Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
                Debug.DrawLine(actualPos, hit.point);
                Debug.DrawRay(hit.point, reflectVec, Color.green);
            }
        }
    }
    #endregion

    #region other functions
    /// <summary>
    /// Random.Range with int bounds excludes the maximum, so the result is 0 or 1 and each clip has
    /// even odds. The clip plays at volume scale 2, then isZombieHit is cleared so Attack can
    /// schedule the next sound.
    /// </summary>
    public void ZombieHitPlayer()
    {
        int randomRes = Random.Range(0, 2);
        if (randomRes == 0)
        {
            if (PlayerPrefs.GetString("Sound Status") == "True")
                audio.PlayOneShot(zombieAttack1, 2);
        }
        else
        {
            if (PlayerPrefs.GetString("Sound Status") == "True")
                audio.PlayOneShot(zombieAttack2, 2);
        }
        isZombieHit = false;
    }

    public void ZombieRun()//zombie running case
    {
    }

    public void PlayerHit()
    {
        if (PlayerPrefs.GetString("Sound Status") == "True")
            audio.PlayOneShot(playerHit1, 2);

    }

    public void reset_Flag()
    {
        Player_Hit = false;
    }

    public void set_Flag()
    {
        Player_Hit = true;
    }

    /// <summary>
    /// Clears the static blood flag that Attack sets on a hit; the flag is shared by every
    /// instance.
    /// </summary>
    public void ForDrawingBloodTexture()
    {
        isDrawBloodTexture = false;
    }
    #endregion

    public void Main()
    {
    }
}
