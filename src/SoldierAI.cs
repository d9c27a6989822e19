using UnityEngine;

/// <summary>
/// Walks toward the player beyond 2 units and attacks within attackDist; both checks run every
/// frame, so between 2 and attackDist the enemy walks and attacks in the same frame.
/// </summary>
[System.Serializable]
public class SoldierAI : MonoBehaviour {

	public float attackDist;
	public Transform player;
	public Transform target;
	public Transform checkHitByEnemy;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2; 
	public Transform model;
	private float tempspeed;
	public float localSpeed;	
	public GameObject flame;
	public GameObject rocketPostion;	
	public Transform posGo;
	
	/// <summary>
	/// Defaults only; values saved in the inspector replace them after construction.
	/// </summary>
	public SoldierAI(){
		attackDist=20;
		localSpeed=0.8f;
	}
	
	public void Start(){
	
		tempspeed = localSpeed;
		// Move and attack loop until stopped, while idle plays once and stops.
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once;
		Invoke("EnemySound",3.0f);
	}
	
	public void Update () {	
		 // Within 2 units the walk step is skipped, and while a death clip plays the walk clip is
		 // stopped instead.
		 if(Vector3.Distance(model.position, player.position) > 2 ) {
			if(model.animation.IsPlaying("Dead_2") || model.animation.IsPlaying("Dead_HeadShot") ){
			 model.animation.Stop(moveAnim.name);
			}else{
			print("> attackdist");
			
				  model.rotation = Quaternion.Slerp(model.rotation, Quaternion.LookRotation(player.position - model.position), Time.deltaTime * 9);
				 // Keeps only yaw so the enemy never tilts toward a player above or below it.
				 model.eulerAngles = new Vector3(0, model.eulerAngles.y, 0);
				 // Step is localSpeed units per second along the facing, e.g. 0.8 gives 0.8 units
				 // per second.
				 var fwd = model.TransformDirection (0, 0, localSpeed);
					this.rigidbody.MovePosition(this.rigidbody.position + fwd * Time.deltaTime);
					  model.animation.Play( moveAnim.name);
			
	    }
	  }   
	  //change speed if attack enemy; a dying enemy attacks no more
	  if(Vector3.Distance(model.position, player.position) <= attackDist && !model.animation.IsPlaying("Dead_2") && !model.animation.IsPlaying("Dead_HeadShot")) {	
		print("here");
			target = GameObject.Find("Player").transform;
			var targetPos = target.position - transform.position;
			var rotation = Quaternion.LookRotation(targetPos * 2.0f);
			checkHitByEnemy = GameObject.Find("Capsule").transform;
			rotation.x = 0;
			rotation.z = 0;
			transform.rotation = rotation;
			// Stops the walk step above while attacking; the else below restores the speed.
			localSpeed=0;
			Attack();

			// Replaces all constraints; nothing in this class clears them again.
			this.rigidbody.constraints = RigidbodyConstraints.FreezeAll;

		 }//end if for attack dist
		 else localSpeed = tempspeed;
	}
		   
	 
// Attack function  for enemy class
public void Attack(){ 	

	// Update calls Attack only while no death clip plays; the layer change is also skipped while
	// the attack clip already plays.
	if(!model.animation.IsPlaying(attackAnim.name) && 
		!model.animation.IsPlaying("Dead_2") && 
		!model.animation.IsPlaying("Dead_HeadShot"))
		model.animation[attackAnim.name].layer = 1;
	
	model.animation.Play(attackAnim.name);
	
		   	
			 
			// The flame exists for 0.07 s per Attack call, and Attack runs every frame in range.
			var flameObject = Instantiate(flame,posGo.transform.position,posGo.transform.rotation);
						
	        Destroy(flameObject,0.07f);
			transform.animation.CrossFade(idleAnim.name, 0.2f);
			model.animation.Stop(idleAnim.name); 
			var ray = checkHitByEnemy.transform.position-transform.position;
			RaycastHit hit;
			
				 // Hits are only drawn for debugging; no damage is applied here.
				 if (Physics.Raycast(transform.position, ray, out hit)) {
					if(hit.collider.tag == "Player"){
					
					Vector3 incomingVec = hit.point- transform.position;
					Vector3 reflectVec = Vector3.Reflect(incomingVec, hit.normal);
					   
					Debug.DrawLine(transform.position, hit.point, Color.red);
					Debug.DrawRay (hit.point, reflectVec, Color.green);
										
					}//PLayer end
					}//Trigger Main end 	
}//end func

public void EnemySound(){
	
}

public void Main (){
}
}
