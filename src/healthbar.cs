/*
 * Draws the player's health bar with IMGUI: a background texture, a foreground bar whose width
 * follows playerHealth.PlayerDie on a 0 to 1000 scale, and an icon. Sizes are fractions of the
 * screen size taken when the component is created and in Start. Nothing is drawn while PlayerDie
 * is outside 0 to 1000.
 */
using UnityEngine;

[System.Serializable]
public class healthbar : MonoBehaviour
{
    public GUISkin guiSkin;
    private float btnHealthY;
    private float btnHealthWidth;
    public Texture dino_Button;
    private float btnHealthHeight;
    private float newBarWidth;
    public Texture clockBG; 
    public Texture clockFG;  
    private float SW = Screen.width;
    private float SH = Screen.height;
    private float clockBGWidth;
    public float currentHealth;
    public float clockFGMaxWidth;
    private float btnHealthX;

    public void Start()
    {
        // Logs the inspector value before it is overwritten with 100.
        Debug.Log(this.currentHealth);
        this.currentHealth = 100f;
        this.clockFGMaxWidth = this.clockFG.width;
        // Reference bar width is a third of the screen width. The drawn bar is at most this
        // divided by 1.5.
        this.btnHealthWidth = this.SW * 0.332f;
        this.btnHealthHeight = this.SH * 0.053f;
        this.btnHealthX = this.SH * 0.13f;
        this.btnHealthY = this.SH * 0.04f;
    }

    public void Update()
    {
    }

    public void OnGUI()
    {
        GUI.skin = this.guiSkin;
        if (playerHealth.PlayerDie <= 1000 && playerHealth.PlayerDie >= 0)
        {
            this.clockBGWidth = Screen.width * 0.292f / 10f;
            // At exactly 1000, the width is scaled from currentHealth out of 100. With the 100 set
            // in Start on a 1200 pixel wide screen, that gives 398.4 / 1.5 = 265.6.
            if (playerHealth.PlayerDie > 0)
                if (playerHealth.PlayerDie == 1000)
                {
                    this.newBarWidth = this.currentHealth / 100f * this.btnHealthWidth / 1.5f;
                    this.clockBGWidth = this.newBarWidth;
                }
                else
                {
                    // Below 1000, PlayerDie is copied into currentHealth and scaled out of 1000,
                    // so 500 gives 132.8 on that screen. At 0 neither branch runs, and the bar
                    // keeps its last width.
                    this.currentHealth = playerHealth.PlayerDie;
                    this.newBarWidth = this.currentHealth / 1000f * this.btnHealthWidth / 1.5f;
                }
            // The background is drawn first, so the bar and icon drawn after it appear on top.
            GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, Screen.width * 0.27f, btnHealthHeight), this.clockBG);
            GUI.DrawTexture(new Rect(this.SW * 0.11f, this.SH * 0.065f + this.SH * 0.029f * 0.6f, this.newBarWidth, btnHealthHeight - btnHealthHeight * 1.6f), this.clockFG);
            GUI.DrawTexture(new Rect(Screen.width * 0.05f, Screen.height * 0.01f, Screen.width * 0.05f, Screen.height * 0.11f), this.dino_Button);
        }
    }
}
