/*
 * Runs the bite attack against prey tagged "Cars". Entering such a trigger records the prey in
 * EnemyDestroy and sets AttackAnim_bool. While the flag holds, Update cross-fades the LION
 * object's attack clip, spawns blood and drains the static StaticEnemyAI.enemyHealth. At 10 or
 * below, whichever of the five staticEny slots is the recorded prey is disabled, its patrol
 * counter is set to 1, and a matching delay method is invoked. That method resets the counter to
 * 0, destroys the prey and restores health to 100, and because health is a single static value
 * every prey shares it.
 */
using UnityEngine;

[System.Serializable]
public class DinoTriggerAttack : MonoBehaviour
{
    public AnimationClip Attack;
    public AnimationClip Eat_Animation;
    public AnimationClip hippo;
    public GUISkin guiSkin;
    public Texture Eat_Enemy;
    public GameObject blood;
    public GameObject bloodEffect;

    public Transform model;
    public static bool isDrawBloodTexture;
    public GameObject Blood_effectPrefab;
    public static bool AttackAnim_bool;

    public bool AttackAnim_bool1;
    public static bool Distroy_bool;
    public GameObject EnemyDestroy;
    public GameObject[] Run;
    public int ecount;


    public StaticEnemyAI staticEny;
    public StaticEnemyAI staticEny1;
    public StaticEnemyAI staticEny2;
    public StaticEnemyAI staticEny3;
    public StaticEnemyAI staticEny4;

    // Use this for initialization
    public void Start()
    {
        // Captures only the Enemy2-tagged objects present at start; later spawns are not counted.
        Run = GameObject.FindGameObjectsWithTag("Enemy2");
        ecount = Run.Length;
        Distroy_bool = false;
        // Health is static and holds its value outside this scene, so it is restored to full
        // before any bite.
        StaticEnemyAI.enemyHealth = 100;
        Blood_effectPrefab.SetActive(false);
        AttackAnim_bool = false;
        AttackAnim_bool1 = false;
        // Layer 16 places the attack clip above the LION object's lower animation layers; Find
        // returns null if no object has that name, and the indexing then throws.
        GameObject.Find("LION").animation[Attack.name].layer = 16;

    }



    // Update is called once per frame
    public void Update()
    {

        // At zero or below a reset to 100 is scheduled 1.5 s out; until it runs, each frame queues
        // another call.
        if (StaticEnemyAI.enemyHealth <= 0)
        {
            AttackAnim_bool = false;

            Invoke("health", 1.5f);
        }
        // Only the prey last touched (EnemyDestroy) is let go. The enabled check makes each branch
        // run once: disabling the enemy stops the next frame from queueing another delayed removal.
        if (staticEny != null && staticEny.gameObject == EnemyDestroy && staticEny.GetComponent<StaticEnemyAI>().enabled == true && StaticEnemyAI.enemyHealth <= 10)
        {
            AttackAnim_bool = false;
            Invoke("delay", 1.5f);
            if (staticEny != null)
            {
                Debug.Log("bear");
                patrol.counter = 1;
                staticEny.enabled = false;
            }

        }
        // The first slot waits 1.5 s before removal, and this slot and the other three wait 4.5 s.
        if (staticEny1 != null && staticEny1.gameObject == EnemyDestroy && staticEny1.GetComponent<StaticEnemyAI>().enabled == true && StaticEnemyAI.enemyHealth <= 10)
        {
            AttackAnim_bool = false;
            Invoke("delay1", 4.5f);
            if (staticEny1 != null)
            {
                Debug.Log("goat");
                patrol1.counter = 1;
                staticEny1.enabled = false;
            }
        }

        if (staticEny2 != null && staticEny2.gameObject == EnemyDestroy && staticEny2.GetComponent<StaticEnemyAI>().enabled == true && StaticEnemyAI.enemyHealth <= 10)
        {
            AttackAnim_bool = false;
            Invoke("delay2", 4.5f);
            if (staticEny2 != null)
            {
                Debug.Log("fox");
                patrol2.counter = 1;
                staticEny2.enabled = false;
            }
        }
        if (staticEny3 != null && staticEny3.gameObject == EnemyDestroy && staticEny3.GetComponent<StaticEnemyAI>().enabled == true && StaticEnemyAI.enemyHealth <= 10)
        {
            AttackAnim_bool = false;
            Invoke("delay3", 4.5f);
            if (staticEny3 != null)
            {
                Debug.Log("goat");
                patrol3.counter = 1;
                staticEny3.enabled = false;
            }
        }

        if (staticEny4 != null && staticEny4.gameObject == EnemyDestroy && staticEny4.GetComponent<StaticEnemyAI>().enabled == true && StaticEnemyAI.enemyHealth <= 10)
        {
            AttackAnim_bool = false;
            Invoke("delay4", 4.5f);
            if (staticEny4 != null)
            {
                Debug.Log("goat");
                patrol4.counter = 1;
                staticEny4.enabled = false;
            }
        }

        // (int) truncates toward zero: 100 - 0.2 = 99.8 becomes 99, so each frame costs a full
        // point, and 90 frames take health from 100 to 10.
        if (AttackAnim_bool == true)
        {
            GameObject.Find("LION").animation.CrossFade(Attack.name, .2f, PlayMode.StopAll);
            StaticEnemyAI.enemyHealth = (int)(StaticEnemyAI.enemyHealth - .2f);
            Instantiate(blood, transform.position, transform.rotation);
        }
    }

    /// <summary>
    /// Each custom style's font size is screen width / 40 using integer division, so a 1280 px wide
    /// screen gives 32; the skin needs at least 18 custom styles.
    /// </summary>
    public void OnGUI()
    {
        GUI.skin = guiSkin;
        guiSkin.customStyles[13].fontSize = Screen.width / 40;
        guiSkin.customStyles[14].fontSize = Screen.width / 40;
        guiSkin.customStyles[17].fontSize = Screen.width / 40;
    }

    public void OnTriggerEnter(Collider box)
    {

        if (box.gameObject.tag == "Cars")
        {

            // Contact with a "Cars" collider marks that prey and starts the per-frame attack and
            // damage in Update until something clears the flag.
            EnemyDestroy = box.gameObject;
            AttackAnim_bool = true;
        }

        // Contact with "cube_Eat" only sets the instance flag AttackAnim_bool1, which
        // AttackAnam_fal clears.
        if (box.gameObject.tag == "cube_Eat")
        {
            Debug.Log("Trigger Enter");
            AttackAnim_bool1 = true;
        }

    }

    /// <summary>
    /// Clearing the flag stops the per-frame cross-fade, blood spawn and health drain in Update.
    /// </summary>
    public void AttackAnam_false()
    {
        AttackAnim_bool = false;


    }

    /// <summary>
    /// Runs 1.5 s after the prey was disabled. The patrol counter returns to 0, the prey is
    /// destroyed if it still exists, and the shared health is restored so the next prey starts at
    /// 100.
    /// </summary>
    public void delay()
    {
       
        patrol.counter = 0;
        if (staticEny != null)
        {
            Destroy(staticEny.gameObject);
        }
        StaticEnemyAI.enemyHealth = 100;
        CancelInvoke("delay");

    }

    public void delay1()
    {
        
        patrol1.counter = 0;
        if (staticEny1 != null)
        {
            Destroy(staticEny1.gameObject);
        }
        StaticEnemyAI.enemyHealth = 100;
        CancelInvoke("delay");

    }

    public void delay2()
    {
        patrol2.counter = 0;
        if (staticEny2 != null)
        {
            Destroy(staticEny2.gameObject);
        }
        StaticEnemyAI.enemyHealth = 100;
        CancelInvoke("delay");

    }

    public void delay3()
    {
        patrol3.counter = 0;
        if (staticEny3 != null)
        {
            Destroy(staticEny3.gameObject);
        }
        StaticEnemyAI.enemyHealth = 100;
        CancelInvoke("delay");

    }
    public void delay4()
    {
        patrol4.counter = 0;
        if (staticEny4 != null)
        {
            Destroy(staticEny4.gameObject);
        }
        StaticEnemyAI.enemyHealth = 100;

    }
    /// <summary>
    /// Target of the delayed reset queued when health reaches zero.
    /// </summary>
    public void health()
    {
        StaticEnemyAI.enemyHealth = 100;

    }
    public void AttackAnam_fal()
    {
        AttackAnim_bool1 = false;
    }

    public void ForDrawingBloodTexture()
    {
        isDrawBloodTexture = false;

    }

    public void Main()
    {
    }
}
