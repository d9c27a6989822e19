/*
 * Runs one level's HUD, pause menu and death screen, and reacts to objective keys and pickups in
 * scenes 1 to 4. Start resets the static flags, PlayerPrefs keys and camera objects. It also
 * counts the objects tagged Enemy and sizes the health bar from the screen height. Update recounts
 * the enemies every frame, copies the current level's objective count into PlayerPrefs, and turns
 * on bombs or turns off sentry guns from the static flags of PlayerPickUp. OnGUI draws the blood
 * overlay and the menus, and it shows the death screen once playerHealth is no longer above zero.
 * Many fields are static, so other scripts share them and they keep their values across scene
 * loads until Start resets them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// GameController class
/// </summary>
[Serializable]
public class GameController : MonoBehaviour
{
    /// <summary>
    /// (Default) constructor
    /// </summary>
    public GameController()
    {
        // Sets the one-shot flags to true so that their first use runs: DeathSound plays the death
        // clip once, and pause writes the Pause pref once.
        DeathSound=true;
        Health_Percentage=100;
        isDeathAds=true;
        pause=true;
        Army=true;
        isLevelClearAds=true;
    }
    Texture targetPointer;
    /// <summary>
    /// Screen size cached in Start; of the two, only SH feeds the health bar sizes.
    /// </summary>
    float SW;
    float SH;
    public GUISkin guiSkin;


	/// <summary>isPause
	/// </summary>
    public static bool isPause;
    public static bool stop;
    /// <summary>
    /// Start sets it to true, and OnGUI clears it on every pass once killed is set.
    /// </summary>
    public static bool isclick;
    public static bool isLevelclear;


	/// <summary>clockBG
	/// </summary>
    private Texture clockBG;

	/// <summary>clockFG
	/// </summary>
    private Texture clockFG;
    public float currentHealth;

	/// <summary>btnHealthX
	/// </summary>
    int btnHealthX;

	/// <summary>btnHealthY
	/// </summary>
    int btnHealthY;

	/// <summary>btnHealthWidth
	/// </summary>
    int btnHealthWidth;

	/// <summary>btnHealthHeight
	/// </summary>
    int btnHealthHeight;

	/// <summary>joystick
	/// </summary>
    public GameObject joystick;

	/// <summary>touchpad
	/// </summary>
    public GameObject touchpad;

	/// <summary>fireButton
	/// </summary>
    public GameObject fireButton;

	/// <summary>Player_Object
	/// </summary>
    public GameObject Player_Object;
    /// <summary>
    /// Start turns it on, pausing and dying turn it off, and the resume button turns it back on.
    /// </summary>
    public GameObject radar1;
    /// <summary>
    /// Death_cam and RAGDOLL are off after Start and are turned on in place of Player_Object when
    /// health runs out.
    /// </summary>
    public GameObject Death_cam;
    public GameObject RAGDOLL;
    public AudioClip Player_DieSound;
    /// <summary>
    /// OnGUI can run several times per frame, so this flag keeps the death clip to a single play.
    /// </summary>
    public bool DeathSound;
    public GameObject level;
    /// <summary>
    /// Start sets it to zero, and the death screen compares it with the stored bestScore.
    /// </summary>
    public static int score;
    private int bestScore;
    /// <summary>
    /// Static, so Start must refill it to 1000 on every scene load; OnGUI treats any value not
    /// above zero as death.
    /// </summary>
    public static float playerHealth;
    public static float newBarWidth;
    public int countHealth;
    public int Health_Percentage;

	/// <summary>btn_click
	/// </summary>
    public AudioClip btn_click;
    public Texture Blood_Draw;
    public Texture End_texture;
    public bool Map;

    /// <summary>
    /// Update copies the counter for the loaded scene index into the Objectives pref every frame.
    /// </summary>
    public static int Level1Objectives;
    public static int Level2Objectives;
    public static int Level3Objectives;
    public static int Level4Objectives;
    public bool Explosin_Btn;

    bool MissionComplete1 = false;
    bool MissionComplete2 = false;
    bool MissionComplete3 = false;
    bool MissionComplete4 = false;

    bool Instruction_Bool1 = false;
    bool Instruction_Bool2 = false;
    bool Instruction_Bool3 = false;
    bool Instruction_Bool4 = false;
    /// <summary>
    /// Set only while the O key is held in the matching level; nothing here clears them, and as
    /// statics they keep their value across scene loads.
    /// </summary>
    public static bool Objective_Bool1 = false;
    public static bool Objective_Bool2 = false;
    public static bool Objective_Bool3 = false;
    public static bool Objective_Bool4 = false;

    /// <summary>
    /// Shown in level 2 when the matching PlayerPickUp flag is set; nothing here hides them again.
    /// </summary>
    public GameObject Bomb1;
    public GameObject Bomb2;
    public GameObject Bomb3;
    public GameObject Bomb4;

    public GameObject Bomb1_sound;
    public GameObject Bomb2_sound;
    public GameObject Bomb3_sound;
    public GameObject Bomb4_sound;

    public AudioClip Bomb_Explosion;
    public GameObject Explosion_Prefab;

    public GameObject OilTank1;
    public GameObject OilTank2;
    public GameObject Enemy_Tank1;
    public GameObject Enemy_Tank2;


    public GameObject DestroyOilTank1;
    public GameObject DestroyOilTank2;
    public GameObject DestroyEnemy_Tank1;
    public GameObject DestroyEnemy_Tank2;
    /// <summary>
    /// Update recounts the Enemy-tagged objects every frame, so this is always the count as of the
    /// last Update.
    /// </summary>
    public static int enemiesLeft;


	/// <summary>Escape1
	/// </summary>
    public GameObject Escape1;

	/// <summary>Escape2
	/// </summary>
    public GameObject Escape2;

	/// <summary>Escape3
	/// </summary>
    public GameObject Escape3;

	/// <summary>Escape4
	/// </summary>
    public GameObject Escape4;

	/// <summary>Laser1
	/// </summary>
    public GameObject Laser1;

	/// <summary>Laser2
	/// </summary>
    public GameObject Laser2;

	/// <summary>Laser3
	/// </summary>
    public GameObject Laser3;

	/// <summary>Laser4
	/// </summary>
    public GameObject Laser4;

	/// <summary>Muzzle1
	/// </summary>
    public GameObject Muzzle1;

	/// <summary>Muzzle2
	/// </summary>
    public GameObject Muzzle2;

	/// <summary>Muzzle3
	/// </summary>
    public GameObject Muzzle3;

	/// <summary>Muzzle4
	/// </summary>
    public GameObject Muzzle4;

	/// <summary>SenetryGun1
	/// </summary>
    public sentryGun SenetryGun1;

	/// <summary>SenetryGun2
	/// </summary>
    public sentryGun SenetryGun2;

	/// <summary>SenetryGun3
	/// </summary>
    public sentryGun SenetryGun3;

	/// <summary>SenetryGun4
	/// </summary>
    public sentryGun SenetryGun4;

	/// <summary>Sntryscript1
	/// </summary>
    public spinningTurret Sntryscript1;

	/// <summary>Sntryscript2
	/// </summary>
    public spinningTurret Sntryscript2;

	/// <summary>Sntryscript3
	/// </summary>
    public spinningTurret Sntryscript3;

	/// <summary>Sntryscript4
	/// </summary>
    public spinningTurret Sntryscript4;

	/// <summary>enemylengthScript
	/// </summary>
    public enemylength enemylengthScript;

	/// <summary>enemylengthScript1
	/// </summary>
    public enemylength1 enemylengthScript1;

	/// <summary>enemylengthScript2
	/// </summary>
    public enemylength2 enemylengthScript2;

	/// <summary>GUN_OFF1
	/// </summary>
    public GameObject GUN_OFF1;

	/// <summary>GUN_OFF2
	/// </summary>
    public GameObject GUN_OFF2;

	/// <summary>GUN_OFF3
	/// </summary>
    public GameObject GUN_OFF3;

	/// <summary>GUN_OFF4
	/// </summary>
    public GameObject GUN_OFF4;

	/// <summary>GUN_ON1
	/// </summary>
    public GameObject GUN_ON1;

	/// <summary>GUN_ON2
	/// </summary>
    public GameObject GUN_ON2;

	/// <summary>GUN_ON3
	/// </summary>
    public GameObject GUN_ON3;

	/// <summary>GUN_ON4
	/// </summary>
    public GameObject GUN_ON4;
    bool isDeathAds = true;
    /// <summary>
    /// After the first pause clears it, nothing here sets it back, so each instance writes Pause =
    /// 1 only once; Start writes the pref back to 0 on scene load.
    /// </summary>
    bool pause = true;
    bool isPauseAds;
    bool Army = true;
    bool isLevelClearAds = true;
    public bool starttexture;
    public bool endtexture;


	/// <summary>enemies
	/// </summary>
    public GameObject[] enemies;
    public Texture level_complete;

	/// <summary>mainMenuBG
	/// </summary>
    public Texture mainMenuBG;

	/// <summary>mainMenuBG1
	/// </summary>
    public Texture mainMenuBG1;
    public GameObject enemiescollection;
    public int enemiescollection1;
    /// <summary>
    /// Start clears it; Update sets it once a frame begins with enemiesLeft at zero, and nothing
    /// here clears it during play.
    /// </summary>
    public static bool killed;
    public static bool isPlayer_dead;

	/// <summary>Start
	/// </summary>
    public void Start()
    {
        radar1.SetActive(true);
        killed = false;
        isPlayer_dead = false;
        isclick = true;
        // Sets Map on the first GameController found, which is this one when the scene holds only
        // one.
        FindObjectOfType<GameController>().Map = true;
        // timeScale is global and outlives scene loads, so a scene entered from the paused menu
        // would stay frozen without this.
        Time.timeScale = 1;
        // First count of enemies, so Update's zero check has a real value on its first frame.
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        enemiesLeft = enemies.Length;
        // Clears the state prefs left by the previous scene; GameOver and LevelClear are only
        // reset here, never set.
        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("LevelClear", 0);
        Player_Object.SetActive(true);
        Death_cam.SetActive(false);
        RAGDOLL.SetActive(false);

        // Static, so a pause from the previous scene would carry over without this reset.
        isPause=false;

        score = 0;

        // The size is read here, as Unity forbids the Screen API in a constructor; OnGUI reads
        // Screen directly each pass. Health bar sizes scale with this height, and the int cast
        // truncates. For example, SH = 720 gives width 239, height 30, X 122 and Y 46.
        SW= Screen.width;
        SH= Screen.height;
        btnHealthWidth=(int)(SH*0.332f);
        btnHealthHeight=(int)(SH*0.043f);
        btnHealthX=(int)(SH*0.17f);
        btnHealthY=(int)(SH*0.065f);
        // A restart after death would otherwise begin at zero or below and bring the death screen
        // back at once.
        playerHealth = 1000;

    }

	/// <summary>Update
	/// </summary>
    public void Update()
    {
        // Checks last frame's count before the recount. For example, if the last enemy is removed
        // during frame n, the recount in frame n gives 0, and killed is set in frame n+1.
        if (enemiesLeft == 0) killed = true;
        enemies = GameObject.FindGameObjectsWithTag("Enemy");
        enemiesLeft = enemies.Length;

        // loadedLevel is the build index; indices other than 1 to 4, such as the menu scene 0,
        // leave the pref unchanged.
        switch (Application.loadedLevel)
        {
            case 1:
                PlayerPrefs.SetInt("Objectives", Level1Objectives);
                break;
            case 2:
                PlayerPrefs.SetInt("Objectives", Level2Objectives);
                break;
            case 3:
                PlayerPrefs.SetInt("Objectives", Level3Objectives);
                break;
            case 4:
                PlayerPrefs.SetInt("Objectives", Level4Objectives);
                break;
        }


            // GetKey is true on every frame the key is held, so the flag is set on the first such
            // frame and then simply set again.
            if (Application.loadedLevel == 1 && Input.GetKey(KeyCode.O))
          {
              Objective_Bool1 = true;
          }
            if (Application.loadedLevel == 2)
            {
                if (Input.GetKey(KeyCode.O))
                {
                    Objective_Bool2 = true;
                }
                // Runs every frame, so a bomb appears on the first frame after its pickup flag
                // turns true.
                if (PlayerPickUp.Bomb_Bool1 == true)
                {
                    Bomb1.SetActive(true);
                }
                if (PlayerPickUp.Bomb_Bool2 == true)
                {
                    Bomb2.SetActive(true);
                }
                if (PlayerPickUp.Bomb_Bool3 == true)
                {
                    Bomb3.SetActive(true);
                }
                if (PlayerPickUp.Bomb_Bool4 == true)
                {
                    Bomb4.SetActive(true);
                }
            }
            if (Application.loadedLevel == 3)
            {
                if (Input.GetKey(KeyCode.O))
                {
                    Objective_Bool3 = true;
                }

                #region gun
                // Each picked-up gun has its sentry and spinning scripts turned off and its laser
                // and muzzle hidden, and its ON model is swapped for the OFF one. This is applied
                // again every frame while the flag stays set.
                if (PlayerPickUp.Gun1)
                {
                    SenetryGun1.enabled = false;
                    Sntryscript1.enabled = false;
                    Laser1.SetActive(false);
                    Muzzle1.SetActive(false);
                    GUN_ON1.SetActive(false);
                    GUN_OFF1.SetActive(true);
                }
                if (PlayerPickUp.Gun2)
                {
                    SenetryGun2.enabled = false;
                    Sntryscript2.enabled = false;
                    Laser2.SetActive(false);
                    Muzzle2.SetActive(false);
                    GUN_ON2.SetActive(false);
                    GUN_OFF2.SetActive(true);
                }
                if (PlayerPickUp.Gun3)
                {
                    SenetryGun3.enabled = false;
                    Sntryscript3.enabled = false;
                    Laser3.SetActive(false);
                    Muzzle3.SetActive(false);
                    GUN_ON3.SetActive(false);
                    GUN_OFF3.SetActive(true);
                }
                if (PlayerPickUp.Gun4)
                {
                    SenetryGun4.enabled = false;
                    Sntryscript4.enabled = false;
                    Laser4.SetActive(false);
                    Muzzle4.SetActive(false);
                    GUN_ON4.SetActive(false);
                    GUN_OFF4.SetActive(true);
                }

                #endregion
            }
            if (Application.loadedLevel == 4)
            {
                if (Input.GetKey(KeyCode.O))
                {
                    Objective_Bool4 = true;
                }
            }
    }


	/// <summary>DrawBlood
	/// </summary>
    public void DrawBlood()
    {
        // Clears all four enemy flags together, which ends the blood overlay drawn in OnGUI.
        StaticEnemyAI.isDrawBloodTexture = false;
        DinoEnemyAI.isDrawBloodTexture = false;
        SniperEnemyAI.isDrawBloodTexture = false;
        sentryGun.isDrawBloodTexture = false;
    }


	/// <summary>OnGUI
	/// </summary>
    public void OnGUI()
    {
        // Runs before any drawing, so once killed is set, isclick is false on every pass.
        if (killed) isclick = false;

        GUI.skin=guiSkin;
        // Font size follows the screen width: for example, 1280 / 40 = 32. Every style index used
        // below must exist in guiSkin.customStyles, or the access throws.
        guiSkin.customStyles[13].fontSize = Screen.width / 40;
        guiSkin.customStyles[14].fontSize = Screen.width / 40;
        guiSkin.customStyles[17].fontSize = Screen.width / 40;
        // Draws the overlay while any enemy flag is up and schedules DrawBlood 0.2 s later.
        // Because this runs on every GUI pass, several calls can be queued, and the first one to
        // fire clears the flags.
        if (StaticEnemyAI.isDrawBloodTexture || DinoEnemyAI.isDrawBloodTexture || SniperEnemyAI.isDrawBloodTexture || sentryGun.isDrawBloodTexture)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Blood_Draw);
            Invoke("DrawBlood", 0.2f);
        }
        // This small box is drawn only while the game is not paused; the wide top bar below is
        // always drawn.
        if(!isPause)      GUI.Box(new Rect(Screen.width*0.42f, Screen.height*0.04f, Screen.width*0.025f, Screen.height*0.025f),string.Empty,guiSkin.customStyles[22]);
        GUI.Box(new Rect(Screen.width*0.006f, Screen.height*0.006f, Screen.width*0.99f, Screen.height*0.16f),string.Empty,guiSkin.customStyles[9]);

        // Escape also stands for the Android back key. The pause step stops time and turns off
        // radar1 and the three counter scripts, and the resume button turns them back on.
        if (GUI.Button(new Rect(Screen.width * 0.92f, Screen.height * 0.02f, Screen.width*0.05f, Screen.height * 0.1f),string.Empty,guiSkin.customStyles[1]) || ( Input.GetKeyDown (KeyCode.Escape)))
        {
			// Pausing runs before the isPause block, so the menu appears on the same pass as the
			// click or key press.
			radar1.SetActive(false);
			enemylengthScript.enabled = false;
			enemylengthScript1.enabled = false;
			enemylengthScript2.enabled = false;
			isPause = true;
			Time.timeScale = 0;

        }

        if (isPause)
        {

            if (pause)
            {
                // Reports the pause through PlayerPrefs under the key Pause, guarded by the
                // one-shot pause flag.
                PlayerPrefs.SetInt("Pause", 1);
                pause = false;
                Debug.Log("pauseAddaya");
            }

            // Both backgrounds fill the screen; mainMenuBG is drawn last, so it sits on top.
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainMenuBG1);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainMenuBG);

            
            GUI.Box(new Rect(Screen.width*0.34f, Screen.height*0.2f,Screen.width*0.34f,Screen.height*0.6f),string.Empty,guiSkin.customStyles[5]);

            // Resume turns back on exactly what the pause step turned off: the three counters,
            // radar1 and time.
            if (GUI.Button(new Rect(Screen.width*0.38f, Screen.height*0.39f, Screen.width*0.22f, Screen.height*0.08f),string.Empty,guiSkin.customStyles[2]))
            {
                isPause=false;
                enemylengthScript.enabled = true;
                enemylengthScript1.enabled = true;
                enemylengthScript2.enabled = true;
				radar1.SetActive(true);
                Time.timeScale=1;
                // The click plays only when the Sound Status pref holds the exact string True.
                if (PlayerPrefs.GetString("Sound Status") == "True") audio.PlayOneShot(btn_click,20);
            }
            // Restart clears the static attack flag of DinoTriggerAttack so it does not carry into
            // the reloaded scene. It resets time before the reload because timeScale outlives
            // scene loads.
            if (GUI.Button(new Rect(Screen.width*0.38f, Screen.height*0.54f, Screen.width*0.22f, Screen.height*0.08f),string.Empty,guiSkin.customStyles[3]))
            {
                if (PlayerPrefs.GetString("Sound Status") == "True") audio.PlayOneShot(btn_click,20);
                DinoTriggerAttack.AttackAnim_bool = false;
                Time.timeScale=1;
                Application.LoadLevel(Application.loadedLevel);
            }
            // Scene index 0 is loaded, with time put back to normal first.
            if (GUI.Button(new Rect(Screen.width*0.38f, Screen.height*0.69f, Screen.width*0.22f, Screen.height*0.08f),string.Empty,guiSkin.customStyles[4]))
            {
                Time.timeScale=1;
                if (PlayerPrefs.GetString("Sound Status") == "True") audio.PlayOneShot(btn_click,20);
                Application.LoadLevel(0);
            }


        }
        // Written as a negated comparison, so NaN counts as dead too. The block runs on every GUI
        // pass while health stays at or below zero, and each pass turns the same objects on and
        // off again.
        if (!(playerHealth > 0))
        {
            // The best score is saved only when beaten, and isPause is cleared only in that case.
            if (score > PlayerPrefs.GetInt("bestScore"))
            {
                isPause = false;
                bestScore = score;
                PlayerPrefs.SetInt("bestScore", bestScore);
                PlayerPrefs.Save();
            }


            Player_Object.SetActive(false);
            radar1.SetActive(false);
            Death_cam.SetActive(true);
            RAGDOLL.SetActive(true);
                    if (DeathSound)
                    {

                        // Plays only when sound is on, but DeathSound is cleared either way, so
                        // turning sound on later does not replay it.
                        if (PlayerPrefs.GetString("Sound Status") == "True") audio.PlayOneShot(Player_DieSound, 20);
                        DeathSound = false;
                   }
            GUI.Box(new Rect(Screen.width*0.04f, Screen.height*0.2f, Screen.width*0.94f, Screen.height*0.5f),string.Empty,guiSkin.customStyles[19]);
            
            if (GUI.Button(new Rect(Screen.width * 0.28f, Screen.height * 0.37f, Screen.width * 0.5f, Screen.height * 0.09f), string.Empty, guiSkin.customStyles[20]))
            {
                // Retry reloads the current scene without touching timeScale; the reloaded scene's
                // Start sets it to 1.
                Application.LoadLevel(Application.loadedLevel);
                if (PlayerPrefs.GetString("Sound Status") == "True") audio.PlayOneShot(btn_click,20);
            }
            if (GUI.Button(new Rect(Screen.width * 0.28f, Screen.height * 0.47f, Screen.width * 0.5f, Screen.height * 0.09f), string.Empty,guiSkin.customStyles[4]))
            {
                if (PlayerPrefs.GetString("Sound Status") == "True") audio.PlayOneShot(btn_click,20);
                Application.LoadLevel(0);
                Time.timeScale=1;
            }


        }
    }

	/// <summary>destroytexture
	/// </summary>
    public void destroytexture()
    {
        // Clears endtexture; no code in this class sets it to true.
        endtexture = false;

    }

	/// <summary>Load
	/// </summary>
    public IEnumerator Load()
    {

        // Shows the large spinner of the Handheld API and then yields; WaitForSeconds(0) resumes
        // no earlier than the next frame, and the spinner is not stopped here.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);

    }

	/// <summary>Main
	/// </summary>
    public void Main()
    {
    }
}
