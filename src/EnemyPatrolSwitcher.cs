/*
 * Switches an enemy between two behaviour scripts by distance. Every frame, the enemy's distance
 * to the tagged player is measured: within range the patrol script is disabled and AIscript
 * enabled, otherwise the reverse.
 */
using UnityEngine;
[System.Serializable]
public class EnemyPatrolSwitcher : MonoBehaviour {
	public PatrolJavaScript patrolScript;
	
	public RunPatrolJavaScript AIscript;
	public Transform player;
	public Transform enemy;
	public int enemyActivationDistance;
	public EnemyPatrolSwitcher(){
		 enemyActivationDistance=30;
		}
	// Use this for initialization
	public void Start () {
		player = GameObject.FindWithTag("Player").transform;
		 if (player!= null)  {
              Debug.Log("Player found");
         }
		
	}
	
	// Update is called once per frame
	public void Update () {
		// The test is inclusive: at exactly 30 units (the constructor default), AIscript runs.
		if(Vector3.Distance(enemy.position, player.position) <= enemyActivationDistance ){
		   patrolScript.enabled = false;
		   AIscript.enabled=true;
		}else{
		  patrolScript.enabled = true;
		  AIscript.enabled=false;
		
		}
	}
    public void Main()
    { 	
	}
}
