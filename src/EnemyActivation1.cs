/*
 * Sends an enemy into its run-patrol once the player comes within enemyActivationDistance, and
 * outside that range keeps replaying the walk loop. Start finds the Player-tagged object, disables
 * both patrol scripts and plays both audio clips at volume scale 0.
 */
using UnityEngine;

[System.Serializable]
public class EnemyActivation1 : MonoBehaviour
{

    public Transform player;
    public Transform enemy;
    public int enemyActivationDistance;
    public EnemyActivation1 enemyScript;

    public PatrolJavaScript Patrolscript;
    public RunPatrolJavaScript RunPatrolscript;

    public bool sound;

    public AudioClip enemyAudio;

    public bool sound1;
    public AudioClip dinoAudio;

    public bool isZombieHit;
    public bool isZombieHit1;

    public static bool hit;

    // Use this for initialization
    public void Start()
    {

        hit = false;
        Patrolscript.enabled = false;
        RunPatrolscript.enabled = false;

        player = GameObject.FindWithTag("Player").transform;
        enemyScript.enabled = true;

        audio.PlayOneShot(enemyAudio, 0);
        audio.PlayOneShot(dinoAudio, 0);
    }

    // Update is called once per frame
    public void Update()
    {


        // RunPatrolscript is only ever enabled here, so activation persists after the player moves
        // away.
        if (Vector3.Distance(player.position, enemy.position) <= enemyActivationDistance)
        {
            RunPatrolscript.enabled = true;

        }
        else if (Vector3.Distance(player.position, enemy.position) >= enemyActivationDistance)
        {
            // PlayMode.StopAll stops every other clip on this object, and the call repeats each
            // frame while the player is out of range.
            animation.Play("walk_loop", PlayMode.StopAll);
        }

    }

    public void delay()
    {
        sound1 = true;
        sound = false;
    }

    /// <summary>
    /// Random.Range(0, 2) yields 0 or 1, giving each clip even odds at volume scale 2.
    /// </summary>
    public void ZombieHitPlayer()
    {
        int randomRes = Random.Range(0, 2);
        if (randomRes == 0)
            audio.PlayOneShot(enemyAudio, 2);
        else
            audio.PlayOneShot(dinoAudio, 2);
    }

    public void Main()
    {
        if (isZombieHit == true)
        {
            Patrolscript.enabled = true;
            animation.Play("walk_loop");
        }


        sound = true;

    }
}
