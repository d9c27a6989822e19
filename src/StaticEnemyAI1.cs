/*
 * Drives an enemy whose Update picks one state per frame, in priority order: dead, game paused,
 * player dead, then chase or attack. Beyond attackDist it turns to the player, steps forward at
 * localSpeed and plays the run clip. Within attackDist, speed drops to zero and Attack plays the
 * attack clip on layer 1 and queues a sound. ZombieHitPlayer plays one of two attack sounds at
 * random and clears isZombieHit so the next can be queued. Pause state and player health are read
 * from GameController statics.
 */
using UnityEngine;
[System.Serializable]
public class StaticEnemyAI1 : MonoBehaviour {

	
    public AnimationClip deathAnim;
    public AnimationClip idleAnim;
    public AnimationClip attackAnim;
    public AnimationClip runAnim;
    public AnimationClip deathAnimation;
    public AnimationClip fireReadyAnim;
    public GameObject damageGO;
    private float nextFire;
    private float fireRate = 0.2f;
    private float bulletSpeed = 10f;
    public AudioClip zombieFootStep;
    public AudioClip zombieAttack1;
    public AudioClip zombieAttack2;
    public AudioClip playerHit1;
    public Transform player;
    public Transform model;
    private Transform _me;
    public Transform enemyForDist;
    public Transform playerForDist;
    public Transform checkHitByEnemy;
    private float tempspeed;
    public float localSpeed = 5.0f;
    public float attackDist = 5.0f;
    private float time;
    private float alpha;
	public float sniperOutRange;
	private bool isZombieHit ;
	private bool isZombieRun ;
	static public bool isZombieHitPlayer;
	static public bool isDrawBloodTexture;
	static public bool isCameraChange;
	static public bool enemiesStop;
	public GameObject flame;
	public Transform flamePos;
	public GameObject camera1;
	private bool Player_Hit;
	/// <summary>
	/// Unlike StaticEnemyAI, health here belongs to each instance; Start sets it to 100.
	/// </summary>
	public int enemyHealth;
	public GameObject EnemyDestroy;
	public Vector3 fwd1;
	
	public StaticEnemyAI1(){
		
		Player_Hit=true;
		if (model != null)
		fwd1 = model.TransformDirection (0, 0, localSpeed);
	}
	
	/// <summary>
	/// Static, so all instances share this range.
	/// </summary>
	static public int enemyActivationDistance = 30;	
	// Use this for initialization
	public void Start () {
		enemyHealth = 100;
        isCameraChange=true;
        enemiesStop=false;
		  
         player = GameObject.FindWithTag("Player").transform;
		playerForDist = GameObject.FindWithTag("Player").transform;
		tempspeed = localSpeed;
		if (!_me) _me = transform;
		
		// Fire-ready and attack clips loop until stopped; idle and death play once.
		model.animation[fireReadyAnim.name].wrapMode = WrapMode.Loop; 
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;		
		model.animation[deathAnimation.name].wrapMode = WrapMode.Once;

	}
	
	// Update is called once per frame
	public void Update () {
		
		// A dead enemy does nothing else; a new 5.5 s removal is scheduled every frame, and the
		// earliest removes the object.
		if (enemyHealth <= 0)
        {
            model.animation.Stop(attackAnim.name);
            model.animation.Play(deathAnimation.name);
            Destroy(EnemyDestroy, 5.5f);
        }
		// Pause overrides the rest: all clips stop and the body is frozen.
		else if (GameController.isPause == true){
		    model.animation.Stop();
		    rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                }
                else if (GameController.playerHealth <= 0) {
		    model.animation.Stop(attackAnim.name); 
		    model.animation.Play(idleAnim.name);
                }
                else{
		// The test is inclusive; pause also sets the same constraints.
		if(Vector3.Distance(playerForDist.position, enemyForDist.position) <= enemyActivationDistance ){
		    rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			
		}
		 
	  //if attackdist is more pkayer then just run
	   if(Vector3.Distance(_me.position, player.position) > attackDist) {
	        gameObject.rigidbody.useGravity = true;
		   	model.animation.Stop(attackAnim.name);
			 localSpeed=tempspeed;
			 isZombieHitPlayer=false;
			 // As in StaticEnemyAI, a factor of deltaTime * 9, e.g. 0.15 at 60 fps, turns the
			 // model 15% of the remaining angle per frame.
			 model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
			 model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			 var fwd = model.TransformDirection (0, 0, localSpeed);
				this.rigidbody.MovePosition(this.rigidbody.position + fwd * Time.deltaTime);
				  model.animation.Play( runAnim.name);
	   }else if(Vector3.Distance(_me.position, player.position) <= attackDist) { // attack condition
		     // Attack runs right after with speed zero, so its forward step does not move the
		     // body.
		     localSpeed=0;
				if(
					   this.model.animation.IsPlaying("Daying_on_belt") ||
					   this.model.animation.IsPlaying("Daying_on_back") ||
					   this.model.animation.IsPlaying("MG_Die_on_back")
					   )
				{
					model.animation.Stop(attackAnim.name);
				}
		  
			Attack();
			  Debug.Log("Function out");
	  }else {
		  // Sets the attack clip's layer to -1; Attack sets it back to 1.
		  model.animation[attackAnim.name].layer = -1;
		  localSpeed=tempspeed;
	  
	  }
	  
		}
	}//update end
    public void ZombieHitPlayer()
	{
		// Integer Range excludes the max, so randomRes is 0 or 1.
		var randomRes=Random.Range(0,2);
						
			if(randomRes==0){
			audio.PlayOneShot(zombieAttack1,2.0f);
			}else{
			audio.PlayOneShot(zombieAttack2,2.0f);
			}
			isZombieHit=false;
	
	}
	// Attack function  for enemy class
	public void Attack(){ 	    
		
		  Debug.Log("Function In");
            model.animation.Play(attackAnim.name);
		//attack animation priority
		model.animation[attackAnim.name].layer = 1;
				 model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
				 model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
				 var fwd = model.TransformDirection (0, 0, localSpeed);
					this.rigidbody.MovePosition(this.rigidbody.position + fwd * Time.deltaTime);
					  model.animation.Play( runAnim.name);
					isZombieRun=false;	
		
		// Allows at most one queued sound; each sound follows 0.5 s after it is queued.
		if(isZombieHit==false){
		isZombieHit=true;
		Invoke("ZombieHitPlayer",0.5f);
		}
				  
		
	} 
	public void ForDrawingBloodTexture(){
		isDrawBloodTexture = false;
	}
	
	/// <summary>
	/// Plays a clip named "Death" on this object's own Animation, not on model.
	/// </summary>
	public void ForDrawingBloodTexture1(){
		GetComponent<Animation>().Play("Death");
		
	}
    public void Main()
    {
        gameObject.rigidbody.useGravity = true;
        model.animation[attackAnim.name].layer = 1;

        model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
        model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
        // Moves by fwd1, which the constructor computes from model if model is already set, rather
        // than a direction from the current rotation.
        this.rigidbody.MovePosition(this.rigidbody.position + fwd1 * Time.deltaTime);
        model.animation.Play(runAnim.name);

        isZombieRun = false;
        if (isZombieHit == false)
        {
            isZombieHit = true;
            Invoke("ZombieHitPlayer", 1.2f);
        }
    }
}
