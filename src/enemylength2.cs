/*
 * Counts the objects tagged boar every frame and exposes the total through the static enemycount
 * for the wolf and bear counters. Once no boars remain, the script saves the level 4 cleared keys
 * if wolves and bears are also at zero, sets track a single time, and sets pass 3 seconds later.
 * Its label shows the live boar count.
 */
using System;
using UnityEngine;

[System.Serializable]
public class enemylength2 : MonoBehaviour
{
    public GameObject[] enemy;
    [NonSerialized]
    public static int enemycount;
    [NonSerialized]
    public static bool track;
    public GUISkin guiSkin;
    public int counter;
    [NonSerialized]
    public static bool pass;

    public void Start()
    {
        // Statics survive a scene change, so both flags are cleared on start.
        enemylength2.pass = false;
        enemylength2.track = false;
        this.enemy = GameObject.FindGameObjectsWithTag("boar");
    }

    public void Update()
    {
        this.enemy = GameObject.FindGameObjectsWithTag("boar");
        // Read by the other two counters, possibly one frame late, depending on the order in which
        // the scripts update.
        enemylength2.enemycount = enemy.Length;
        if (enemylength2.enemycount <= 0)
        {
            // Repeats in every frame without boars. The first scheduled call sets pass about 3
            // seconds later.
            Invoke("delay", 3f);
            // Level 4 is cleared only once the wolves and bears are gone too.
            if (enemylength.enemycount + enemylength1.enemycount <= 0)
            {
                PlayerPrefs.SetString("level4cleared", "true");
                PlayerPrefs.SetInt("Level4Completed", 1);
            }
            // Ensures track is raised just once per instance.
            if (this.counter == 0)
            {
                enemylength2.track = true;
                this.counter = 1;
            }
        }
        print(enemylength2.enemycount);
    }

    public void delay()
    {
        enemylength2.pass = true;
    }

    public void OnGUI()
    {
        GUI.skin = this.guiSkin;
        // Shows 2/ followed by the boar count, using custom style 22.
        GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.52f, Screen.width * 0.2f, Screen.height * 0.4f), "2/" + this.enemy.Length, this.guiSkin.customStyles[22]);
    }
}
