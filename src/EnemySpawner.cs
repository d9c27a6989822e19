/*
 * Keeps one live instance of each of seven enemy prefabs at its named spawn point, replacing it
 * when destroyed, up to five instances per slot. Start spawns the first of each and sets every
 * counter to 1. Update respawns any slot whose instance is gone while its counter is below 5. Once
 * all seven counters reach 5 and all seven instances are gone, GameController.Level4Objectives is
 * incremented a single time.
 */
using UnityEngine;

[System.Serializable]
public class EnemySpawner : MonoBehaviour
{

    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject enemy5;
    public GameObject enemy6;
    public GameObject enemy7;

    /// <summary>
    /// Counts the instances spawned for each slot, the first included; the cap of 5 in Update
    /// allows five per slot, 35 in total.
    /// </summary>
    public int instantiateCounter1;
    public int instantiateCounter2;
    public int instantiateCounter3;
    public int instantiateCounter4;
    public int instantiateCounter5;
    public int instantiateCounter6;
    public int instantiateCounter7;

    /// <summary>
    /// Live instance per slot; Unity's overloaded == makes a destroyed object compare equal to
    /// null, which is how Update detects a kill.
    /// </summary>
    private GameObject enemyIns1;
    private GameObject enemyIns2;
    private GameObject enemyIns3;
    private GameObject enemyIns4;
    private GameObject enemyIns5;
    private GameObject enemyIns6;
    private GameObject enemyIns7;

    /// <summary>
    /// Ensures the objective is counted once, even though the all-dead condition stays true on
    /// every later frame.
    /// </summary>
    bool objectiveFlag = true;
    public bool AllEnemy_Bool;

    
    public void Start()
    {
        instantiateCounter1 = 1;
        instantiateCounter2 = 1;
        instantiateCounter3 = 1;
        instantiateCounter4 = 1;
        instantiateCounter5 = 1;
        instantiateCounter6 = 1;
        instantiateCounter7 = 1;

        // Spawn points are found by name; a missing point gives null, and the .transform access
        // throws.
        enemyIns1 = (GameObject)Instantiate(enemy1, GameObject.Find("EnemyInst_Point1").transform.position, Quaternion.identity);
        enemyIns2 = (GameObject)Instantiate(enemy2, GameObject.Find("EnemyInst_Point2").transform.position, Quaternion.identity);
        enemyIns3 = (GameObject)Instantiate(enemy3, GameObject.Find("EnemyInst_Point3").transform.position, Quaternion.identity);
        enemyIns4 = (GameObject)Instantiate(enemy4, GameObject.Find("EnemyInst_Point4").transform.position, Quaternion.identity);
        enemyIns5 = (GameObject)Instantiate(enemy5, GameObject.Find("EnemyInst_Point5").transform.position, Quaternion.identity);
        enemyIns6 = (GameObject)Instantiate(enemy6, GameObject.Find("EnemyInst_Point6").transform.position, Quaternion.identity);
        enemyIns7 = (GameObject)Instantiate(enemy7, GameObject.Find("EnemyInst_Point7").transform.position, Quaternion.identity);
    }

    public void Update()
    {
        int rand = Random.Range(0, 5);
        // Trace for one slot: the counter starts at 1, each death raises it to 2, 3, 4 and 5 with
        // a fresh spawn, and after the fifth death the slot stays empty.
        if (enemyIns1 == null && instantiateCounter1 < 5)
        {
            instantiateCounter1++;
            enemyIns1 = (GameObject)Instantiate(enemy1, GameObject.Find("EnemyInst_Point1").transform.position, Quaternion.identity);

        }

        if (enemyIns2 == null && instantiateCounter2 < 5)
        {
            instantiateCounter2++;
            enemyIns2 = (GameObject)Instantiate(enemy2, GameObject.Find("EnemyInst_Point2").transform.position, Quaternion.identity);

        }
        if (enemyIns3 == null && instantiateCounter3 < 5)
        {
            instantiateCounter3++;
            enemyIns3 = (GameObject)Instantiate(enemy3, GameObject.Find("EnemyInst_Point3").transform.position, Quaternion.identity);

        }
        if (enemyIns4 == null && instantiateCounter4 < 5)
        {
            instantiateCounter4++;
            enemyIns4 = (GameObject)Instantiate(enemy4, GameObject.Find("EnemyInst_Point4").transform.position, Quaternion.identity);

        }
        if (enemyIns5 == null && instantiateCounter5 < 5)
        {
            instantiateCounter5++;
            enemyIns5 = (GameObject)Instantiate(enemy5, GameObject.Find("EnemyInst_Point5").transform.position, Quaternion.identity);

        }
        if (enemyIns6 == null && instantiateCounter6 < 5)
        {
            instantiateCounter6++;
            enemyIns6 = (GameObject)Instantiate(enemy6, GameObject.Find("EnemyInst_Point6").transform.position, Quaternion.identity);

        }
        if (enemyIns7 == null && instantiateCounter7 < 5)
        {
            instantiateCounter7++;
            enemyIns7 = (GameObject)Instantiate(enemy7, GameObject.Find("EnemyInst_Point7").transform.position, Quaternion.identity);

        }
        // Both tests must pass in the same frame: counters at 5 mean every slot has spawned its
        // last instance, and null instances mean each of those has died.
        if ((instantiateCounter1 == 5) && (instantiateCounter2 == 5) && (instantiateCounter3 == 5) && (instantiateCounter4 == 5) && (instantiateCounter5 == 5) && (instantiateCounter6 == 5) && (instantiateCounter7 == 5))
            if ((enemyIns1 == null) && (enemyIns2 == null) && (enemyIns3 == null) && (enemyIns4 == null) && (enemyIns5 == null) && (enemyIns6 == null) && (enemyIns7 == null))
            {
                AllEnemy_Bool = true;
                // After the first pass objectiveFlag stays false, so later frames leave
                // AllEnemy_Bool true without incrementing again.
                if(AllEnemy_Bool == true && objectiveFlag == true)
                {
                    GameController.Level4Objectives ++;
                    AllEnemy_Bool = false;
                    objectiveFlag = false;
                }
                // Printed every frame once all enemies are gone.
                print("Saray Enemy Mar Gae hahahahahah :)");
            }

    }

    public void Main()
    {
    }
}
