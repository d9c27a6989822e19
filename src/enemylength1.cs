/*
 * Counts the objects tagged bear every frame and shares the number through the static enemycount,
 * which the wolf and boar counters read. With no bears left, the script writes the level 4 cleared
 * keys once the other two counts are zero too, raises track once, and sets pass after 3 seconds.
 * OnGUI draws a texture with the live bear count over it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class enemylength1 : MonoBehaviour
{
    public GameObject[] enemy;
    [NonSerialized]
    public static int enemycount;
    [NonSerialized]
    public static bool track;
    public Texture Blood_Draw;
    public GUISkin guiSkin;
    public int counter;
    [NonSerialized]
    public static bool pass;

    public void Start()
    {
        // Static fields persist across scene loads, so the flags start false again here.
        enemylength1.pass = false;
        enemylength1.track = false;
        this.enemy = GameObject.FindGameObjectsWithTag("bear");
    }

    public void Update()
    {
        this.enemy = GameObject.FindGameObjectsWithTag("bear");
        // A counter script not present in the scene never assigns its static, which then holds its
        // last value, or zero if it was never set.
        enemylength1.enemycount = enemy.Length;
        if (enemylength1.enemycount <= 0)
        {
            // Scheduled again in every frame with no bears, so pass turns true about 3 seconds
            // after the first such frame.
            Invoke("delay", 3f);
            // Level 4 is cleared only once the wolves and boars are gone too.
            if (enemylength.enemycount + enemylength2.enemycount <= 0)
            {
                PlayerPrefs.SetString("level4cleared", "true");
                PlayerPrefs.SetInt("Level4Completed", 1);
            }
            // Guards track so it is set on the first empty frame only.
            if (this.counter == 0)
            {
                enemylength1.track = true;
                this.counter = 1;
            }
        }
        print(enemylength1.enemycount);
    }

    public void delay()
    {
        enemylength1.pass = true;
    }

    public void OnGUI()
    {
        GUI.skin = this.guiSkin;
        // Drawn before the label, so the count appears on top of this texture.
        GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.42f), this.Blood_Draw);
        // Reads the text 2/ plus the current number of bears, styled with custom style 20.
        GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.32f, Screen.width * 0.2f, Screen.height * 0.4f), "2/" + this.enemy.Length, this.guiSkin.customStyles[20]);
    }
}
