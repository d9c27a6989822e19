/*
 * Drives a melee enemy every frame. It scales a health bar from enemyHealth and plays the death
 * clip once when health reaches zero. Beyond the activation range it freezes the body; inside the
 * range it runs toward the player, or attacks within attackDist. Attack plays the attack clip,
 * lowers the player's PlayerDie value and freezes the rigidbody. ZombieHitPlayer, queued by
 * Invoke, plays one of two sounds and clears isZombieHit so another can be queued. Health,
 * Attack_bool, Eat and the activation distance are static, so all instances share them.
 */
using UnityEngine;
[System.Serializable]
public class StaticEnemyAI : MonoBehaviour {

	 public GameObject Regdoll;
	public GameObject Health1;	
	public GameObject Health2;	
	public GameObject Health3;	
	public GameObject Health4;	
	public GameObject Dog;
	public GUISkin guiSkin;
	public EnemyScriptActiveDeactive Activation;
	public bool instRagDoll;
	public bool blood_Bool;
	public static bool Eat;
    public Transform EnemyPos;
	public GameObject bloodEffect;
	public GameObject bloodEffect1;
    public int sodaHealth;
		
      //Inspector Display
    public int maxHealthBarSize;
    public AnimationClip runAnim;
    public AnimationClip idleAnim;
    public AnimationClip deathAnim;
    public AnimationClip attackAnim;
    public AnimationClip attackAnim1;
    /// <summary>
    /// Static, so every enemy of this class reads and writes one shared value, and each Start
    /// resets it to 100.
    /// </summary>
    static public int  enemyHealth;
    public AudioClip enemyAudio;
		public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	
  //enemy Look at
    public Transform player;
    public Transform model;
	
	//Speed and distance for enemy
    public float localSpeed;	
    public float attackDist;
	
	private Transform _me;
	public Transform enemyForDist;
	public Transform playerForDist;
  
	public Transform checkHitByEnemy;
	private float tempspeed;
	private float time;
	private float alpha;
	public float x;
	private bool isZombieHit;
	private bool isZombieRun;
	static public bool isZombieHitPlayer;
	static public bool isDrawBloodTexture;
	static public bool healthBar;
	static public bool playerhealth;
	
	public GameObject EnemyDestroy;
	public GameObject oposite;
	public GameObject flame;
	public Transform flamePos;
	
	public Transform playerh;
	
	/// <summary>
	/// Cleared on death. While false, Update neither runs nor attacks in any instance until a Start
	/// sets it true again.
	/// </summary>
	static public bool Attack_bool = true;
	
	public StaticEnemyAI(){
		 
		x=2.0f;
		instRagDoll=true;
		sodaHealth=9;
		localSpeed=5f;
		attackDist=5;
	}
    public bool deathOnce;

    public Animation anim;
	// Use this for initialization
    public void Start()
    {
		Eat=false;
        Attack_bool = true;
		deathOnce = true;
		
		// The bar's starting z scale, cast to int and so truncated, e.g. 2.7 becomes 2.
		maxHealthBarSize=(int) Health1.transform.localScale.z;
		Health1.SetActive(true);
		
		anim = GetComponent<Animation>();
		enemyHealth=100;
        gameObject.rigidbody.useGravity = true;
		player= GameObject.Find("Player").transform;
		playerForDist= GameObject.FindWithTag("Player").transform;
		tempspeed = localSpeed;
		if (!_me) _me = transform;
		
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;
		model.animation[attackAnim1.name].wrapMode = WrapMode.Once;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;		
		model.animation[deathAnim.name].wrapMode = WrapMode.Once;
		
	
    }
	public void resetFlag()
	{
		instRagDoll=false;
		
	}
	public void setFlag()
	{
		instRagDoll=true;
	}
	
	/// <summary>
	/// Shared by all instances, in world units.
	/// </summary>
	public static int enemyActivationDistance = 10;
	
    //here the enemy AI Mechanism goes
    public void Update()
    {
		// The bar's length is proportional to health, e.g. a maximum of 10 and health of 40 gives
		// 10 * 40 * 0.01 = 4.
		float health_local=maxHealthBarSize*enemyHealth*0.01f;
		Vector3 barScale=Health1.transform.localScale;
		barScale.z=health_local;
		Health1.transform.localScale=barScale;
		

       
        // deathOnce keeps this block to one run. ForDrawingBloodTexture, 1.6 s later, removes
        // EnemyDestroy.
        if (enemyHealth <= 0 && deathOnce)
        {
		 animation.CrossFade(deathAnim.name, 0.1f, PlayMode.StopAll);
		 Attack_bool=false;
		 Activation.enabled=false;
		 Debug.Log("Playing Death Anim in Update ()");
		 deathOnce=false;
		 Eat=true;
		  Invoke("ForDrawingBloodTexture", 1.6f);
        }
		
		else if(Vector3.Distance(playerForDist.position, enemyForDist.position) > enemyActivationDistance ){					
		
		// Out of range the body is fully frozen; in range only Y position is frozen, so the enemy
		// can move across the ground.
		rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		   }
	  else {
	  
	     rigidbody.constraints = RigidbodyConstraints.FreezePositionY;
	     playerhealth=true;
      
	  
	  //if attackdist is more pkayer then just run
	   if(Vector3.Distance(_me.position, player.position) > attackDist) {
	        gameObject.rigidbody.useGravity = true;
		  
		   if(Attack_bool){
		    model.animation.Stop(attackAnim.name);
			 localSpeed=tempspeed;
			 isZombieHitPlayer=false;
			 model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
			 model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
			 var fwd = model.TransformDirection (0, 0, localSpeed);
				this.rigidbody.MovePosition(this.rigidbody.position + fwd * Time.deltaTime);
				  model.animation.Play( runAnim.name);
				 Debug.Log("Playing Run in Update ()");
			}
			
			
	   }else if(Vector3.Distance(_me.position, player.position) <= attackDist) { // attack condition
		     localSpeed=0;
			 
				if(model.animation.IsPlaying(deathAnim.name) || 
		              model.animation.IsPlaying("Death") ||
			   		model.animation.IsPlaying ("MG_Die_on_back")
	  	           ){
			 model.animation.Stop(attackAnim.name);
			}
			
			
			
			
			if(!model.animation.IsPlaying(deathAnim.name) || !model.animation.IsPlaying("Death")){
			
			
			if(Attack_bool)
			Attack();
			}
			
			if(!Attack_bool)
			
			Invoke("healthincrease",1.5f);
	  }else localSpeed = tempspeed;
	  
	  
	  
	 } 
	 
	  //for shooting enemies only
	   gameObject.rigidbody.useGravity = true;
	  // Runs after the state branches on every frame, even after death: the model keeps turning
	  // toward the player and another sound may be queued.
	  model.animation[attackAnim.name].layer = 1;
		// The Slerp factor is deltaTime * 9, e.g. at 60 fps it is 0.15, so each frame closes 15%
		// of the remaining turn. The next line then zeroes pitch and roll to keep the model
		// upright.
		model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
		model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		
		isZombieRun=false;
		
		// Allows only one sound pending at a time: 1.2 s when queued here, 0.5 s when queued from
		// Attack.
		if(isZombieHit==false){
		isZombieHit=true;
		Invoke("ZombieHitPlayer",1.2f);
		}
	}
    public void ZombieHitPlayer()
	{
		// Integer Range excludes the max, so randomRes is 0 or 1.
		var randomRes=Random.Range(0,2);
						
			if(randomRes==0){
			audio.PlayOneShot(zombieAttack1,2.0f);
			}else{
			audio.PlayOneShot(zombieAttack2,2.0f);
			}
			// Clearing the flag lets the next Update or Attack queue another sound.
			isZombieHit=false;
	
	}
	// Attack function  for enemy class
	public void Attack(){ 	    
		   // Any call sets this, even one that returns early on the death check.
		   blood_Bool = true;
		   	   if(model.animation.IsPlaying(deathAnim.name)|| model.animation.IsPlaying("Death") ){	  
			   		return;
			   }
		
			model.animation.Play(attackAnim.name);
		
			    Debug.Log("In Attack ()");
				// Update set FreezePositionY just before calling, so while attacking the frame
				// ends fully frozen.
				rigidbody.constraints = RigidbodyConstraints.FreezeAll;
				// The cast truncates toward zero, e.g. 10 - 0.5 = 9.5 becomes 9.
				playerHealth.PlayerDie = (int)(playerHealth.PlayerDie - 0.5f);
				model.animation[attackAnim.name].layer = 1;
		
		 model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
		 model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
		 // Update sets localSpeed to 0 before calling Attack, so this step moves by a zero vector.
		 var fwd = model.TransformDirection (0, 0, localSpeed);
		this.rigidbody.MovePosition(this.rigidbody.position + fwd * Time.deltaTime);
		model.animation.Play( runAnim.name);
		 Debug.Log("In Attack () playing RUN");
		isZombieRun=false;			

		if(isZombieHit==false){
		isZombieHit=true;
		Invoke("ZombieHitPlayer",0.5f);
		}
				  
		
	} 
	/// <summary>
	/// Scheduled by the death branch; stops the attack and run clips, then destroys EnemyDestroy.
	/// </summary>
	public void ForDrawingBloodTexture(){
		model.animation.Stop(attackAnim.name);
		model.animation.Stop(runAnim.name);
		
		  Destroy(EnemyDestroy);
		  
		 
	}
	
	public void healthincrease(){
	}
    public void Main()
    {
        // Depends on a static flag from DinoTriggerAttack.
        if (DinoTriggerAttack.Distroy_bool)
        {
           Destroy(EnemyDestroy);
        }
	}
}
