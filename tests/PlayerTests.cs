/*
 * Tests the player's side over whole frames: the game-over screen driven by
 * playerHealth.PlayerDie, the health bar, joystick walking under gravity with a
 * CharacterController that stops at y = 0, touch versus PC controls by platform, and the lion's
 * trigger hunt of prey. Helpers build a hero, a walker and a lion with what each script uses. The
 * walker reads GameController.playerHealth and isPause while the game-over screen reads PlayerDie,
 * so the two healths are set separately. Menu buttons are clicked at screen fractions, and timings
 * are bracketed between frame counts at 1/30 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The player: game over, health bar, moving, controls and hunting.</summary>
public class PlayerTests : Play
{
    /// <summary>
    /// Builds a hero whose model, with its Animation, is its own object, plus a radar object.
    /// </summary>
    static playerHealth Hero()
    {
        var hero = Add<playerHealth>(Obj("hero"));
        hero.gameObject.AddComponent<Animation>();
        hero.model = hero.transform;
        hero.radar1 = Obj("radar1");
        return hero;
    }

    [Fact]
    public void Player_death_shows_game_over_and_restart_runs_time_again()
    {
        PlayerPrefs.SetInt("GameOver", 1);
        // The hero is rebuilt whenever level 1 loads, so a restart leaves the first hero
        // destroyed.
        Host.Scene(1, () => Hero());
        Host.Load(1);
        Frames();
        // Start resets PlayerDie to 1000 and clears the stale GameOver preference.
        Assert.Equal(1000, playerHealth.PlayerDie);
        Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
        playerHealth.PlayerDie = 0;
        Frames();
        var hero = Object.FindObjectOfType<playerHealth>();
        Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
        Assert.True(hero.model.animation.IsPlaying("deathAnim"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Drew("mainMenuBG"));
        Assert.False(Errors);
        // (0.49, 0.58) restarts; two frames later time runs again and the new hero has full
        // health.
        Click(0.49f, 0.58f);
        Frames(2);
        Assert.Equal(1, Time.timeScale);
        Assert.True(hero == null);
        Assert.Equal(1000, playerHealth.PlayerDie);
    }

    [Fact]
    public void Game_over_is_saved_once_and_menu_loads_level_0()
    {
        Host.Load(1);
        Hero();
        Frames();
        // −5 counts as dead, like 0.
        playerHealth.PlayerDie = -5;
        Frames();
        // Clearing GameOver after the death and seeing it stay 0 shows it is saved once, not every
        // frame.
        PlayerPrefs.SetInt("GameOver", 0);
        Frames();
        Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));
        // (0.49, 0.73) loads the menu, level 0, with time running again.
        Click(0.49f, 0.73f);
        Frames();
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Health_bar_width_follows_player_health_within_0_to_1000()
    {
        Add<healthbar>(Obj("hud"));
        float Bar() => Host.Drawn.Single(d => d.texture.name == "clockFG").rect.width;
        playerHealth.PlayerDie = 1000;
        Frames();
        float full = Bar();
        // Full health gives a width of 1280 × 0.332 / 1.5 ≈ 283.3, and the bar scales with
        // PlayerDie / 1000.
        Assert.Equal(1280 * 0.332f / 1.5f, full, 3);
        playerHealth.PlayerDie = 500;
        Frames();
        Assert.Equal(full / 2, Bar(), 3);
        // Values outside 0 to 1000 draw nothing at all.
        foreach (var outside in new[] { 1001, -1 })
        {
            playerHealth.PlayerDie = outside;
            Frames();
            Assert.Empty(Host.Drawn);
        }
    }

    /// <summary>
    /// A player at height y with a CharacterController, pushed forward by a left vertical input of
    /// 1.
    /// </summary>
    static JoystickTouchJS Walker(float y)
    {
        var player = Obj("Player");
        player.transform.position = new Vector3(0, y, 0);
        player.AddComponent<CharacterController>();
        var stick = player.AddComponent<JoystickTouchJS>();
        Add<PlayerJS>(player).joystick = player;
        stick.leftVerticalInput = 1;
        return stick;
    }

    [Fact]
    public void Joystick_turns_and_moves_the_player_and_gravity_pulls_it_down()
    {
        GameController.playerHealth = 1000;
        var stick = Walker(1);
        var body = stick.transform;
        // A right horizontal input of 90 turns the body to a yaw of 90 in one frame, after which
        // forward is +x.
        stick.rightHorizontalInput = 90;
        Frames();
        Assert.Equal(90, body.eulerAngles.y, 3);
        // Gravity lowers the body from 1 in the first frame, before it has moved along x.
        Assert.True(body.position.y < 1);
        Assert.Equal(0, body.position.x);
        stick.rightHorizontalInput = 0;
        Frames(20);
        // Move stops at the ground plane, so y settles at exactly 0 while the walk carries the
        // body along x.
        Assert.Equal(0, body.position.y);
        Assert.True(body.position.x > 0.5f);
        Assert.Equal(0, body.position.z, 3);
    }

    [Fact]
    public void Player_stands_while_paused_or_below_0_health_and_keeps_its_motion_in_the_air()
    {
        var body = Walker(0).transform;
        GameController.isPause = true;
        Frames(3);
        Assert.Equal(Vector3.zero, body.position);
        GameController.isPause = false;
        // Health −1 also holds the player still, while 0 does not, so only negative health stops
        // the walk.
        GameController.playerHealth = -1;
        Frames(3);
        Assert.Equal(Vector3.zero, body.position);
        GameController.playerHealth = 0;
        Frames(2);
        Assert.True(body.position.z > 0);
        // Lifted to y = 5 the body is in the air, and with the input dropped to 0 it keeps moving
        // forward, passing z = 1.1 within 2 frames.
        body.position = new Vector3(0, 5, 1);
        Frames();
        body.GetComponent<JoystickTouchJS>().leftVerticalInput = 0;
        Frames(2);
        Assert.True(body.position.z > 1.1f);
    }

    [Fact]
    public void Touch_controls_everywhere_but_the_windows_editor()
    {
        // Each platform gets a fresh scene, and the scripts start in the opposite state so the
        // switcher must change them.
        foreach (var (platform, touch) in new[] { (RuntimePlatform.Android, true), (RuntimePlatform.WindowsEditor, false) })
        {
            Host.Reset();
            Host.SetPlatform(platform);
            var controls = Obj("controls");
            var switcher = Add<ControlSwicthing>(controls);
            switcher.TouchScript1 = controls.AddComponent<JoystickTouchJS>();
            switcher.TouchScript2 = controls.AddComponent<PlayerJS>();
            switcher.PcScript = controls.AddComponent<PCRelativeControl>();
            switcher.TouchScript1.enabled = switcher.TouchScript2.enabled = !touch;
            switcher.PcScript.enabled = touch;
            Frames();
            Assert.Equal((touch, touch, !touch), (switcher.TouchScript1.enabled, switcher.TouchScript2.enabled, switcher.PcScript.enabled));
        }
    }

    static DinoTriggerAttack Lion()
    {
        // LION is found by name for its Attack clip, and the player carries a trigger sphere so
        // that touching prey registers.
        Obj("LION").AddComponent<Animation>();
        var player = Obj("Player", tag: "Player");
        player.AddComponent<SphereCollider>().isTrigger = true;
        var hunt = Add<DinoTriggerAttack>(player);
        hunt.blood = Obj("blood", tag: "Blood");
        hunt.Blood_effectPrefab = Obj("blood effect");
        return hunt;
    }

    [Fact]
    public void Touching_prey_starts_the_attack_until_that_prey_alone_flees_and_is_destroyed()
    {
        var hunt = Lion();
        // The deer at 0.5 overlaps the player's sphere; the goat at 20 does not.
        var prey = hunt.staticEny = Prey("deer", 0.5f);
        var untouched = hunt.staticEny1 = Prey("goat", 20);
        // The touched prey gets a patrol to flee to a refuge 50 units off.
        var flee = Add<patrol>(prey.gameObject);
        flee.target = Obj("refuge", 0, 50).transform;
        flee.model = prey.transform;
        Frames(3);
        // Three frames of touching bring the shared health to 98 and add two blood copies beside
        // the wired one.
        Assert.Equal(98, StaticEnemyAI.enemyHealth);
        Assert.Equal(3, Tagged("Blood"));
        Assert.True(GameObject.Find("LION").animation.IsPlaying("Attack"));
        // At 11 the touched prey stops and its patrol counter becomes 1, while the untouched goat
        // and patrol1 are left alone.
        StaticEnemyAI.enemyHealth = 11;
        Frames(2);
        Assert.False(prey.enabled);
        Assert.Equal(1, patrol.counter);
        Assert.True(untouched.enabled);
        Assert.Equal(0, patrol1.counter);
        // The prey is removed between 42 and 47 frames (1.4 to about 1.57 s) after health 11,
        // after which health is back at 100 and the counter at 0.
        Frames(40);
        Assert.True(prey != null);
        Frames(5);
        Assert.True(prey == null);
        Assert.Equal(100, StaticEnemyAI.enemyHealth);
        Assert.Equal(0, patrol.counter);
    }

    [Fact]
    public void Hunt_health_at_0_is_reset_after_1_5_s_and_an_eat_cube_sets_the_eat_attack()
    {
        var hunt = Lion();
        Frames();
        StaticEnemyAI.enemyHealth = 0;
        // Health 0 holds for 40 frames (about 1.33 s) and is back at 100 by 50 frames (about 1.67
        // s), bracketing the 1.5 s reset.
        Frames(40);
        Assert.Equal(0, StaticEnemyAI.enemyHealth);
        Frames(10);
        Assert.Equal(100, StaticEnemyAI.enemyHealth);
        Assert.False(hunt.AttackAnim_bool1);
        // An object tagged cube_Eat with a sphere, 0.5 units away, touches the player and sets the
        // eat attack.
        Obj("cube", 0, 0.5f, "cube_Eat").AddComponent<SphereCollider>();
        Frames();
        Assert.True(hunt.AttackAnim_bool1);
    }
}
