/*
 * Counts the objects tagged wolf every frame and publishes that number through the static
 * enemycount. The bear and boar counters read it to decide when level 4 is done. When no wolves
 * remain, the script marks level 4 cleared in PlayerPrefs if those two counts are also zero,
 * raises track once, and sets pass after a 3 second delay.
 */
using System;
using UnityEngine;

[System.Serializable]
public class enemylength : MonoBehaviour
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
        // Static fields outlive a scene, so pass and track are reset on each load.
        enemylength.pass = false;
        enemylength.track = false;
        this.enemy = GameObject.FindGameObjectsWithTag("wolf");
    }
    
    public void Update()
    {
        this.enemy = GameObject.FindGameObjectsWithTag("wolf");
        // The other counters read this value. If one of them updates earlier in the same frame, it
        // sees last frame's count.
        enemylength.enemycount = enemy.Length;
        if (enemylength.enemycount <= 0)
        {
            // This runs in every frame with no wolves, so a new delay call is scheduled each time.
            // pass first becomes true about 3 seconds after the last wolf is gone.
            Invoke("delay", 3f);
            // Level 4 is cleared only once the bears and boars are gone too.
            if (enemylength1.enemycount + enemylength2.enemycount <= 0)
            {
                PlayerPrefs.SetString("level4cleared", "true");
                PlayerPrefs.SetInt("Level4Completed", 1);
            }
            // counter lets track flip to true only once per instance, even though this block
            // repeats every frame.
            if (this.counter == 0)
            {
                enemylength.track = true;
                this.counter = 1;
            }
        }
        print(enemylength.enemycount);
    }

    public void delay()
    {
        enemylength.pass = true;
    }

    public void OnGUI()
    {
        GUI.skin = this.guiSkin;
        // Shows the fixed text 2/ followed by the live wolf count, using custom style 21 of the
        // skin.
        GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.42f, Screen.width * 0.2f, Screen.height * 0.4f), "2/" + this.enemy.Length, this.guiSkin.customStyles[21]);
    }
}
