/*
 * Handles player death and the game-over screen through the static PlayerDie value, which Start
 * sets to 1000. When it falls to zero or below, Update raises Playermarna_bool and queues Gameover
 * and Playermarna_false 0.3 s later. OnGUI then plays the death clip, stops time, draws two
 * full-screen textures and offers two buttons: one reloads the current level, the other loads
 * level 0. The GameOver pref is cleared in Start and set to 1 once per death.
 */
using System;
using UnityEngine;

[Serializable]
public class playerHealth : MonoBehaviour
{
	/// <summary>
	/// Shared by all instances; any value at or below zero counts as dead, so overshooting into
	/// negatives still triggers.
	/// </summary>
	[NonSerialized]
	public static int PlayerDie;
	public GUISkin guiSkin;
	public GameObject Health1;
	public GameObject Health2;
	public GameObject Health3;
	public GameObject radar1;
	[NonSerialized]
	public static bool Playermarna_bool;
	/// <summary>
	/// Starts true in the constructor and guards the GameOver pref so it is written only once per
	/// death.
	/// </summary>
	private bool isDeathAds;
	[NonSerialized]
	public static bool Playermarna_bool1;
	public Transform model;
	public AnimationClip deathAnim;
	public AnimationClip runAnim;
	public AnimationClip AttackAnim;
	public AnimationClip IdelAnim;
	public Texture mainMenuBG;
	public Texture mainMenuBG1;
	public AudioClip btn_click;
	public GameObject EnemyDestroy;
	public int maxHealthBarSize;
	public playerHealth()
	{
		isDeathAds = true;
	}
	public virtual void Start()
	{
		radar1.SetActive(true);
		PlayerPrefs.SetInt("GameOver", 0);
		Playermarna_bool1 = false;
		PlayerDie = 1000;
		// ClampForever holds the last frame of the death clip instead of stopping or looping.
		model.animation[deathAnim.name].wrapMode = WrapMode.ClampForever;
		model.animation[runAnim.name].wrapMode = WrapMode.Once;
		model.animation[AttackAnim.name].wrapMode = WrapMode.Once;
		model.animation[IdelAnim.name].wrapMode = WrapMode.Once;
	}
	public virtual void Update()
	{
		if (PlayerDie <= 0)
		{
			Playermarna_bool = true;
		}
		if (Playermarna_bool)
		{
			// Invoke runs on scaled time, and each frame the flag stays true queues another pair
			// of calls.
			Invoke("Gameover", 0.3f);
			Invoke("Playermarna_false", 0.3f);
		}
	}
	public virtual void OnGUI()
	{
		GUI.skin = guiSkin;
		// OnGUI can run several times a frame, and this whole block repeats on every call while
		// dead.
		if (PlayerDie <= 0)
		{
			GameController.isPause = false;
			if (isDeathAds)
			{
				Debug.Log("DeathAddsaya");
				PlayerPrefs.SetInt("GameOver", 1);
				isDeathAds = false;
			}
			model.animation.Play(deathAnim.name, PlayMode.StopAll);
			model.animation[deathAnim.name].wrapMode = WrapMode.ClampForever;
			// With timeScale at zero, the Invoke calls queued in Update wait until a button sets
			// time back to 1.
			Time.timeScale = 0f;
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), mainMenuBG1);
			// Drawn after mainMenuBG1, so this texture lies on top of it across the whole screen.
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), mainMenuBG);
			radar1.SetActive(false);
			// The rect is set in screen fractions; on 1280×720 it is x 486.4, y 388.8, size
			// 281.6×57.6. The skin needs at least five custom styles.
			if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.54f, Screen.width * 0.22f, Screen.height * 0.08f), string.Empty, guiSkin.customStyles[3]))
			{
				radar1.SetActive(true);
				// timeScale is global and survives a level load, so it must be reset before
				// reloading.
				Time.timeScale = 1f;
				Application.LoadLevel(Application.loadedLevel);
			}
			// Same size as the first button, placed lower at 69% of screen height; it loads build
			// index 0.
			if (GUI.Button(new Rect(Screen.width * 0.38f, Screen.height * 0.69f, Screen.width * 0.22f, Screen.height * 0.08f), string.Empty, guiSkin.customStyles[4]))
			{
				Time.timeScale = 1f;
				Application.LoadLevel(0);
			}
		}
	}
	public virtual void Gameover()
	{
		Playermarna_bool1 = true;
	}
	public virtual void Playermarna_false()
	{
		Playermarna_bool = false;
	}
	public virtual void Main()
	{
	}
}
