/*
 * Runs GameController over whole frames: what Start resets, how objectives follow the loaded
 * level, how pickups switch bombs and turrets, the HUD and blood overlay, and the pause and death
 * menus. Each test builds a controller with Game and makes a level current with Host.Load where
 * the level matters. Host.Scene registers how a level is rebuilt, so restart and menu buttons are
 * checked by the first controller being destroyed and by loadedLevel. Buttons are pressed with
 * Click at screen fractions of the 1280×720 screen the drawing checks use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>GameController: the HUD and the flow of a level.</summary>
public class LevelFlowTests : Play
{
    [Fact]
    public void Start_shows_the_player_and_resets_the_level()
    {
        // Setting these flags beforehand shows that Start clears Pause, GameOver and LevelClear.
        foreach (var key in new[] { "Pause", "GameOver", "LevelClear" }) PlayerPrefs.SetInt(key, 1);
        GameController.score = 9;
        var game = Game();
        // Hiding the radar and the player first shows that Start turns them on.
        game.radar1.SetActive(false);
        game.Player_Object.SetActive(false);
        // Two objects tagged Enemy give the enemiesLeft count of 2.
        Obj("raptor", tag: "Enemy");
        Obj("raptor", tag: "Enemy");
        Frames();
        Assert.True(game.radar1.activeSelf && game.Player_Object.activeSelf);
        Assert.False(game.Death_cam.activeSelf || game.RAGDOLL.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Pause") + PlayerPrefs.GetInt("GameOver") + PlayerPrefs.GetInt("LevelClear"));
        Assert.Equal(1000, GameController.playerHealth);
        Assert.Equal(0, GameController.score);
        Assert.Equal(2, GameController.enemiesLeft);
    }

    [Fact]
    public void Killed_is_set_once_a_frame_starts_with_no_enemy_left()
    {
        Game();
        var raptor = Obj("raptor", tag: "Enemy");
        Frames(3);
        Object.Destroy(raptor);
        // killed is still false 2 frames after the destroy and only becomes true on the third.
        Frames(2);
        Assert.False(GameController.killed);
        Frames();
        Assert.True(GameController.killed);
    }

    [Fact]
    public void Objectives_follow_the_loaded_level_and_O_sets_its_flag()
    {
        // Level 2 is current, so the objectives come from Level2Objectives and only
        // Objective_Bool2 is set.
        Host.Load(2);
        Game();
        GameController.Level2Objectives = 4;
        Host.Hold(KeyCode.O);
        Frames();
        Assert.Equal(4, PlayerPrefs.GetInt("Objectives"));
        Assert.True(GameController.Objective_Bool2);
        Assert.False(GameController.Objective_Bool1 || GameController.Objective_Bool3 || GameController.Objective_Bool4);
    }

    [Fact]
    public void Objectives_are_left_alone_on_level_0()
    {
        // No level is loaded, so level 0 stays current and neither the saved 7 nor the flags
        // change, even with O held.
        PlayerPrefs.SetInt("Objectives", 7);
        GameController.Level1Objectives = 4;
        Game();
        Host.Hold(KeyCode.O);
        Frames();
        Assert.Equal(7, PlayerPrefs.GetInt("Objectives"));
        Assert.False(GameController.Objective_Bool1 || GameController.Objective_Bool2);
    }

    [Fact]
    public void Picked_up_bombs_are_shown_on_level_2()
    {
        Host.Load(2);
        var game = Game();
        var bombs = new[] { game.Bomb1 = Obj("Bomb1"), game.Bomb2 = Obj("Bomb2"), game.Bomb3 = Obj("Bomb3"), game.Bomb4 = Obj("Bomb4") };
        foreach (var bomb in bombs) bomb.SetActive(false);
        // Bombs 1 and 3 are picked up, so only those two are expected to be shown.
        PlayerPickUp.Bomb_Bool1 = PlayerPickUp.Bomb_Bool3 = true;
        Frames();
        Assert.Equal(new[] { true, false, true, false }, bombs.Select(b => b.activeSelf));
    }

    [Fact]
    public void Picked_up_guns_shut_their_turrets_down_on_level_3()
    {
        Host.Load(3);
        var game = Game();
        // The turret fields are numbered, so they are read and written by name through reflection.
        T Part<T>(string name) => (T)typeof(GameController).GetField(name).GetValue(game);
        void Wire(string name, object value) => typeof(GameController).GetField(name).SetValue(game, value);
        for (int i = 1; i <= 4; i++)
        {
            var turret = Obj("turret" + i);
            Wire("SenetryGun" + i, Add<sentryGun>(turret));
            Wire("Sntryscript" + i, Add<spinningTurret>(turret));
            foreach (var part in new[] { "Laser", "Muzzle", "GUN_ON", "GUN_OFF" }) Wire(part + i, Obj(part + i));
            // GUN_OFF starts hidden so that turrets 2 and 4 must show it.
            Part<GameObject>("GUN_OFF" + i).SetActive(false);
        }
        // Guns 2 and 4 are picked up. Those turrets should have both scripts disabled, laser,
        // muzzle and GUN_ON hidden and GUN_OFF shown, while turrets 1 and 3 stay on.
        PlayerPickUp.Gun2 = PlayerPickUp.Gun4 = true;
        Frames();
        foreach (var (on, i) in new[] { (true, 1), (false, 2), (true, 3), (false, 4) })
        {
            Assert.Equal((on, on), (Part<sentryGun>("SenetryGun" + i).enabled, Part<spinningTurret>("Sntryscript" + i).enabled));
            foreach (var part in new[] { "Laser", "Muzzle", "GUN_ON" }) Assert.Equal(on, Part<GameObject>(part + i).activeSelf);
            Assert.Equal(!on, Part<GameObject>("GUN_OFF" + i).activeSelf);
        }
    }

    [Fact]
    public void HUD_is_drawn_and_a_dinosaur_hit_covers_the_screen_in_blood_for_0_2_s()
    {
        var game = Game();
        var dino = Dino();
        Frames();
        // Styles 13, 14 and 17 of the 23 blank styles Add puts in the skin are expected to get a
        // font size of 32.
        Assert.Equal(new[] { 32, 32, 32 }, new[] { 13, 14, 17 }.Select(i => game.guiSkin.customStyles[i].fontSize));
        Assert.Contains(Host.Drawn, d => d.what == "Box" && d.style == game.guiSkin.customStyles[9]);
        // Blood covers the whole 1280×720 screen while the dinosaur's flame hits the player.
        Assert.Contains(Host.Drawn, d => d.texture == game.Blood_Draw && d.rect.width == 1280 && d.rect.height == 720);
        // With the dinosaur switched off, only StaticEnemyAI's flag can draw blood from here on.
        dino.gameObject.SetActive(false);
        StaticEnemyAI.isDrawBloodTexture = true;
        Frames(3);
        Assert.Contains(Host.Drawn, d => d.texture == game.Blood_Draw);
        // After 7 frames (about 0.23 s) both flags are cleared, past the 0.2 s or 6 frames of
        // blood, and the next frame draws none.
        Frames(4);
        Assert.False(DinoEnemyAI.isDrawBloodTexture || StaticEnemyAI.isDrawBloodTexture);
        Frames();
        Assert.DoesNotContain(Host.Drawn, d => d.texture == game.Blood_Draw);
    }

    [Fact]
    public void Pause_button_opens_the_menu_and_resume_closes_it()
    {
        PlayerPrefs.SetString("Sound Status", "True");
        var game = Game();
        Frames();
        // (0.945, 0.07) is the pause button near the top right, and (0.49, 0.43) below is resume.
        Click(0.945f, 0.07f);
        Frames();
        Assert.True(GameController.isPause);
        // Pausing hides the radar, disables the three animal counters and sets timeScale to 0.
        Assert.False(game.radar1.activeSelf || game.enemylengthScript.enabled || game.enemylengthScript1.enabled || game.enemylengthScript2.enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
        Assert.True(Drew("mainMenuBG"));
        Assert.Equal(0, Time.timeScale);
        Click(0.49f, 0.43f);
        Frames();
        Assert.False(GameController.isPause);
        Assert.Equal(1, Time.timeScale);
        Assert.True(game.radar1.activeSelf && game.enemylengthScript.enabled && game.enemylengthScript1.enabled && game.enemylengthScript2.enabled);
        // With sound on, the only sound is one btn_click from the resume click.
        Assert.Equal(new[] { "btn_click" }, Host.Played);
    }

    [Fact]
    public void Pause_menu_escape_first_pause_only_restart_and_main_menu()
    {
        // Loading level 2 builds a fresh controller, so a restart shows as the first controller
        // being destroyed.
        Host.Scene(2, () => Game());
        Host.Load(2);
        var first = Object.FindObjectOfType<GameController>();
        Frames();
        Host.Press(KeyCode.Escape);
        Frames();
        Assert.True(GameController.isPause);
        Click(0.49f, 0.43f);
        Frames();
        // The Pause preference is cleared after resuming, and a second Escape is expected to leave
        // it at 0 and play nothing.
        PlayerPrefs.SetInt("Pause", 0);
        Host.Press(KeyCode.Escape);
        Frames();
        Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
        Assert.Empty(Host.Played);
        // (0.49, 0.58) restarts: the old controller goes, level 2 loads again and is unpaused
        // after the next frame.
        Click(0.49f, 0.58f);
        Frames();
        Assert.True(first == null);
        Assert.Equal(2, Application.loadedLevel);
        Frames();
        Assert.False(GameController.isPause);
        Host.Press(KeyCode.Escape);
        Frames();
        // (0.49, 0.73) goes to the main menu, level 0, and leaves no Level object.
        Click(0.49f, 0.73f);
        Frames();
        Assert.Equal(0, Application.loadedLevel);
        Assert.Null(GameObject.Find("Level"));
    }

    [Fact]
    public void Death_screen_keeps_the_best_score_and_plays_the_death_sound_once()
    {
        PlayerPrefs.SetString("Sound Status", "True");
        PlayerPrefs.SetInt("bestScore", 3);
        var game = Game();
        Frames();
        GameController.score = 5;
        GameController.playerHealth = 0;
        // Three frames of death play the death sound only once.
        Frames(3);
        // The score of 5 beats the stored 3, so it becomes bestScore.
        Assert.Equal(5, PlayerPrefs.GetInt("bestScore"));
        Assert.False(game.Player_Object.activeSelf || game.radar1.activeSelf);
        Assert.True(game.Death_cam.activeSelf && game.RAGDOLL.activeSelf);
        Assert.Equal(new[] { "Player_DieSound" }, Host.Played);
    }

    [Fact]
    public void Death_screen_keeps_a_higher_best_retry_reloads_and_menu_loads_level_0()
    {
        PlayerPrefs.SetInt("bestScore", 9);
        Host.Scene(1, () => Game());
        Host.Load(1);
        var first = Object.FindObjectOfType<GameController>();
        Frames();
        GameController.score = 5;
        // Health −1 also counts as dead.
        GameController.playerHealth = -1;
        // (0.53, 0.415) retries: level 1 reloads and the higher stored best of 9 is kept. (0.53,
        // 0.515) loads the menu.
        Click(0.53f, 0.415f);
        Frames();
        Assert.Equal(9, PlayerPrefs.GetInt("bestScore"));
        Assert.True(first == null);
        Assert.Equal(1, Application.loadedLevel);
        Frames();
        // The rebuilt level's Start sets health back to 1000.
        Assert.Equal(1000, GameController.playerHealth);
        GameController.playerHealth = 0;
        Click(0.53f, 0.515f);
        Frames();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Load_starts_the_large_activity_indicator()
    {
        // Only the first step of Load's enumerator runs, and that step must already log both lines
        // in this order.
        Game().Load().MoveNext();
        Assert.Equal(new[] { "Activity indicator style Large", "Activity indicator started" }, Host.Logged);
    }
}
