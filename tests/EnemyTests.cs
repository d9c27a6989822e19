/*
 * Drives the enemy and prey scripts through whole frames and checks what they leave behind: clips
 * playing, rigidbody constraints, positions, shared static health and counters, spawned copies and
 * saved preferences. Each test builds its scene with the Play helpers, whose constructor first
 * restores the scripts' static fields. It then sets statics or moves the player, steps frames of
 * 1/30 s (0.1 s where asked) and asserts. Timed checks bracket a deadline between two frame counts
 * instead of hitting it exactly. Theories take a script type and reach its static fields through
 * reflection.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>Enemies and prey: their AI, patrols, activation, spawning and counters.</summary>
public class EnemyTests : Play
{
    [Fact]
    public void Static_enemy_attacks_the_player_within_attack_distance()
    {
        // The player stands 3 units from the prey at the origin, which the test expects to be
        // inside attack distance.
        Obj("Player", 0, 3, "Player");
        var ai = Prey("deer", 0);
        // PlayerDie, not GameController.playerHealth, is the health this enemy's attack is
        // expected to lower.
        playerHealth.PlayerDie = 1000;
        Frames(20);
        // 20 frames at 1/30 s are about 0.67 s, and 1000 falling to 980 means 20 damage over that
        // span.
        Assert.Equal(980, playerHealth.PlayerDie);
        Assert.True(ai.animation.IsPlaying("attackAnim"));
        // While attacking, the enemy is expected to be frozen on every axis.
        Assert.Equal(RigidbodyConstraints.FreezeAll, ai.rigidbody.constraints);
        // Either attack sound passes.
        Assert.Contains(Host.Played, p => p == "zombieAttack1" || p == "zombieAttack2");
    }

    [Fact]
    public void Static_enemy_is_frozen_beyond_its_activation_distance_and_runs_inside_it()
    {
        // At 20 units the player is outside the activation distance; the two positions used put
        // that distance between 8 and 20.
        var player = Obj("Player", 0, 20, "Player");
        var ai = Prey("deer", 0);
        Frames(3);
        Assert.Equal(RigidbodyConstraints.FreezeAll, ai.rigidbody.constraints);
        Assert.Equal(Vector3.zero, ai.transform.position);
        player.transform.position = new Vector3(0, 0, 8);
        Frames(3);
        // Inside the distance only vertical position stays locked, so the prey can run along the
        // ground, covering more than 0.4 units in 3 frames.
        Assert.Equal(RigidbodyConstraints.FreezePositionY, ai.rigidbody.constraints);
        Assert.True(ai.transform.position.z > 0.4f);
        Assert.True(ai.animation.IsPlaying("runAnim"));
    }

    [Fact]
    public void Static_enemies_share_health_its_bar_and_death_which_stops_every_attack()
    {
        // enemyHealth, Attack_bool and Eat are static, so the deer and goat share one value and
        // one change reaches both.
        Obj("Player", 0, 3, "Player");
        var deer = Prey("deer", 0);
        var goat = Prey("goat", 1);
        // One frame lets both scripts start before their shared health is changed.
        Frames();
        StaticEnemyAI.enemyHealth = 50;
        Frames();
        // Prey starts the bar at a z scale of 4, so health 50 of the full 100 is expected to halve
        // it to 2.
        Assert.Equal(2, deer.Health1.transform.localScale.z);
        StaticEnemyAI.enemyHealth = 0;
        Frames();
        Assert.True(deer.animation.IsPlaying("deathAnim") && goat.animation.IsPlaying("deathAnim"));
        Assert.False(StaticEnemyAI.Attack_bool || deer.Activation.enabled || goat.Activation.enabled);
        Assert.True(StaticEnemyAI.Eat);
        // Health is sampled after the death so the next 44 frames can show that no more damage
        // reaches the player.
        int health = playerHealth.PlayerDie;
        Frames(44);
        Assert.Equal(health, playerHealth.PlayerDie);
        // 45 frames (1.5 s) after the kill the deer still exists, and 5 more (about 1.67 s) leave
        // both prey destroyed, so removal falls between the two.
        Assert.True(deer != null);
        Frames(5);
        Assert.True(deer == null && goat == null);
        // With Distroy_bool set, a prey added afterwards is expected to be destroyed within its
        // first frame.
        DinoTriggerAttack.Distroy_bool = true;
        var late = Prey("boar", 0);
        Frames();
        Assert.True(late == null);
    }

    /// <summary>
    /// Wires a raptor whose model and distance point are its own transform, chasing the given
    /// player, and sets GameController.playerHealth to a living 1000.
    /// </summary>
    static StaticEnemyAI1 Raptor(GameObject player)
    {
        var ai = Add<StaticEnemyAI1>(Body("raptor"));
        ai.model = ai.enemyForDist = ai.transform;
        ai.player = player.transform;
        ai.EnemyDestroy = ai.gameObject;
        GameController.playerHealth = 1000;
        return ai;
    }

    [Fact]
    public void Raptor_runs_at_the_player_attacks_within_attack_distance_and_stops_once_dead()
    {
        // Starting 10 units away keeps the player outside attack distance, so the raptor runs at
        // it instead of attacking.
        var player = Obj("Player", 0, 10, "Player");
        var ai = Raptor(player);
        Frames(5);
        Assert.True(ai.transform.position.z > 0.5f);
        Assert.False(ai.animation.IsPlaying("attackAnim"));
        // Placing the player 2 units ahead of wherever the raptor got to brings it inside attack
        // distance, however far the raptor ran.
        player.transform.position = ai.transform.position + new Vector3(0, 0, 2);
        Frames();
        Assert.True(ai.animation.IsPlaying("attackAnim"));
        // This enemyHealth is an instance field of the raptor, unlike the static one the
        // StaticEnemyAI prey share.
        ai.enemyHealth = 0;
        Frames();
        Assert.True(ai.animation.IsPlaying("deathAnimation") && !ai.animation.IsPlaying("attackAnim"));
    }

    [Fact]
    public void Raptor_freezes_when_paused_idles_when_the_player_is_dead_and_dies_at_0_health()
    {
        var ai = Raptor(Obj("Player", 0, 10, "Player"));
        Frames(2);
        // Two frames first get runAnim playing, and the raptor is expected to be gone about 165
        // frames (5.5 s) after the kill.
        PausesIdlesAndDies(ai, "runAnim", () => ai.enemyHealth = 0, "deathAnimation", 165);
    }

    /// <summary>Pause stops the playing clip and freezes the body, a dead player makes the enemy idle,
    /// and once killed its death clip plays and it is gone the given frames later.</summary>
    static void PausesIdlesAndDies(MonoBehaviour ai, string playing, Action kill, string death, int frames)
    {
        GameController.isPause = true;
        Frames();
        Assert.False(ai.animation.IsPlaying(playing));
        Assert.Equal(RigidbodyConstraints.FreezeAll, ai.rigidbody.constraints);
        GameController.isPause = false;
        // Unpausing and zeroing player health in the same step shows that the dead player, not the
        // pause, leaves the enemy idle.
        GameController.playerHealth = 0;
        Frames();
        Assert.True(ai.animation.IsPlaying("idleAnim"));
        ai.animation[death].layer = 4;
        kill();
        Frames();
        Assert.True(ai.animation.IsPlaying(death));
        // After the kill frame plus frames − 5 more (frames − 4 in all) the enemy must still
        // exist, and after frames + 6 it must be gone. For the raptor's 165 that is 161 and 171.
        Frames(frames - 5);
        Assert.True(ai != null);
        Frames(10);
        Assert.True(ai == null);
    }

    [Fact]
    public void Dinosaur_flame_hurts_the_player_and_its_hurt_sound_waits_2_5_s()
    {
        // Sound must be on in preferences for the hurt sound to be played and counted.
        PlayerPrefs.SetString("Sound Status", "True");
        GameController.playerHealth = 1000;
        // Dino puts its target 3 units away, close enough for the flame to hurt on the first
        // frame.
        Dino();
        Frames();
        Assert.Equal(997, GameController.playerHealth);
        Assert.True(DinoEnemyAI.isDrawBloodTexture);
        // The wired flame plus one copy give 2 objects tagged Flame.
        Assert.Equal(2, Tagged("Flame"));
        Frames(104);
        // 105 frames at 3 health each leave 1000 − 315 = 685. The 105 frames are 3.5 s, so a hurt
        // sound at the start and one 2.5 s later make two, and a third would need 5 s.
        Assert.Equal(1000 - 3 * 105, GameController.playerHealth);
        Assert.Equal(2, Host.Played.Count(p => p == "playerHit1"));
        // Still 2 after 105 frames, so the flame copies do not pile up.
        Assert.Equal(2, Tagged("Flame"));
    }

    [Fact]
    public void Dinosaur_points_its_gun_readies_far_off_stops_on_pause_and_death_and_dies_at_0_health()
    {
        GameController.playerHealth = 1000;
        var ai = Dino();
        // The target Dino created is the position this AI measures against, so moving it changes
        // the chosen clip.
        var player = GameObject.Find("Tyrannosaurus").transform;
        // A range of 10 puts the target's start at 3 inside it and the later 40 outside it.
        ai.sniperOutRange = 10;
        Frames();
        Assert.True(ai.animation.IsPlaying("pointingGunAnim"));
        player.position = new Vector3(0, 0, 40);
        Frames();
        Assert.True(ai.animation.IsPlaying("fireReadyAnim"));
        Assert.Equal(RigidbodyConstraints.FreezeAll, ai.rigidbody.constraints);
        // The dinosaur is expected to be gone about 75 frames (2.5 s) after its health reaches 0.
        PausesIdlesAndDies(ai, "fireReadyAnim", () => ai.enemyHealth = 0, "death", 75);
    }

    [Fact]
    public void Soldier_walks_at_the_player_then_faces_it_attacks_and_stops_until_out_of_reach_or_dying()
    {
        // The player starts off the soldier's line at (3, 0, 10), beyond the attack distance of 5
        // set below.
        var player = Obj("Player", 3, 10, "Player");
        Obj("Capsule");
        var soldier = Add<SoldierAI>(Body("soldier"));
        soldier.model = soldier.posGo = soldier.transform;
        soldier.player = player.transform;
        soldier.flame = Obj("flame", tag: "Flame");
        soldier.attackDist = 5;
        // Steps of 0.1 s make movement large enough to measure in a few frames.
        Frames(3, 0.1f);
        Assert.True(soldier.transform.position.z > 0.1f);
        // Only the wired flame exists while the soldier walks.
        Assert.Equal(1, Tagged("Flame"));
        // The offset (3, 0, 3) is about 4.24 units away, inside the attack distance of 5, and lies
        // at atan2(3, 3) = 45 degrees, the yaw checked below.
        player.transform.position = soldier.transform.position + new Vector3(3, 0, 3);
        Frames(2, 0.1f);
        // Two frames to settle, then two more with no change, show the soldier has stopped rather
        // than slowed.
        var stop = soldier.transform.position;
        Frames(2, 0.1f);
        Assert.Equal(stop, soldier.transform.position);
        Assert.Equal(45, soldier.transform.eulerAngles.y, 0);
        Assert.Equal(RigidbodyConstraints.FreezeAll, soldier.rigidbody.constraints);
        // Attacking adds one flame copy beside the wired one.
        Assert.Equal(2, Tagged("Flame"));
        // 10 units ahead is out of reach again, so the soldier must walk on.
        player.transform.position = stop + new Vector3(0, 0, 10);
        Frames(3, 0.1f);
        Assert.True(soldier.transform.position.z > stop.z + 0.1f);
        // With Dead_2 playing the soldier counts as dying, so even with the player back in reach
        // only the wired flame is expected to remain.
        soldier.animation.Play("Dead_2");
        player.transform.position = soldier.transform.position + new Vector3(0, 0, 3);
        Frames(1, 0.1f);
        Assert.Equal(1, Tagged("Flame"));
    }

    [Theory]
    [InlineData(typeof(patrol))]
    [InlineData(typeof(patrol1))]
    [InlineData(typeof(patrol2))]
    [InlineData(typeof(patrol3))]
    [InlineData(typeof(patrol4))]
    public void Patrol_runs_to_its_target_at_counter_1_or_2_and_stays_at_0(Type type)
    {
        // Each counter value gets a fresh scene from Host.Reset, and the static counter is set
        // through reflection on every pass.
        foreach (int counter in new[] { 1, 2 })
        {
            Host.Reset();
            var animal = Body("animal");
            var run = Add(animal, type);
            // The refuge stands 2 units ahead.
            run.target = Obj("refuge", 0, 2).transform;
            run.model = animal.transform;
            run.speed = 10f;
            // With counter 0 the animal is expected not to move during 3 frames.
            type.GetField("counter").SetValue(null, 0);
            Frames(3);
            Assert.Equal(Vector3.zero, animal.transform.position);
            type.GetField("counter").SetValue(null, counter);
            // At speed 10 and 1/30 s a frame the animal covers about 0.33 units a frame, so the 2
            // units take about 6 of the 10 frames. On arrival it should be kinematic, idling and
            // exactly at the refuge.
            Frames(10);
            Assert.True(animal.rigidbody.isKinematic);
            Assert.True(animal.animation.IsPlaying("idleAnim"));
            Assert.Equal(new Vector3(0, 0, 2), animal.transform.position);
        }
    }

    [Fact]
    public void Activation_runs_the_patrol_near_the_player_and_walks_far_off()
    {
        // The player starts at 50, well beyond the activation distance of 10.
        var player = Obj("Player", 0, 50, "Player");
        var bear = Body("bear");
        var activation = Add<EnemyActivation1>(bear);
        activation.enemy = bear.transform;
        activation.enemyScript = activation;
        activation.enemyActivationDistance = 10;
        activation.Patrolscript = bear.AddComponent<PatrolJavaScript>();
        activation.RunPatrolscript = bear.AddComponent<RunPatrolJavaScript>();
        Frames();
        // Far off, the bear only walks, with both patrol scripts off.
        Assert.True(bear.animation.IsPlaying("walk_loop"));
        Assert.False(activation.RunPatrolscript.enabled || activation.Patrolscript.enabled);
        // Exactly 10 units, equal to enemyActivationDistance, is expected to count as near.
        player.transform.position = new Vector3(0, 0, 10);
        Frames();
        Assert.True(activation.RunPatrolscript.enabled);
        // Main is called directly with isZombieHit set, outside any frame, to show that a hit
        // enables the plain patrol.
        activation.isZombieHit = true;
        activation.Main();
        Assert.True(activation.Patrolscript.enabled);
        Host.Played.Clear();
        // Ten calls are expected to play both of these sound names and no other; Distinct and
        // ordering ignore how often and in what order each plays.
        for (int i = 0; i < 10; i++) activation.ZombieHitPlayer();
        Assert.Equal(new[] { "dinoAudio", "enemyAudio" }, Host.Played.Distinct().OrderBy(p => p));
    }

    [Fact]
    public void Switcher_patrols_far_off_and_runs_the_AI_near_the_player()
    {
        // At 31 units the wolf patrols and at 30 the AI takes over, so 30 itself counts as near.
        var player = Obj("Player", 0, 31, "Player");
        var wolf = Obj("wolf");
        var switcher = Add<EnemyPatrolSwitcher>(wolf);
        switcher.enemy = wolf.transform;
        switcher.patrolScript = wolf.AddComponent<PatrolJavaScript>();
        switcher.AIscript = wolf.AddComponent<RunPatrolJavaScript>();
        Frames();
        Assert.Equal((true, false), (switcher.patrolScript.enabled, switcher.AIscript.enabled));
        player.transform.position = new Vector3(0, 0, 30);
        Frames();
        Assert.Equal((false, true), (switcher.patrolScript.enabled, switcher.AIscript.enabled));
    }

    [Fact]
    public void Spawner_respawns_each_slot_five_times_then_raises_the_objective_once()
    {
        var spawner = Add<EnemySpawner>(Obj("spawner"));
        // Seven spawn points sit at (i, 0, 5), each paired with its enemy field by reflection. The
        // prefabs are tagged Prefab so their clones can be found by tag.
        for (int i = 1; i <= 7; i++)
        {
            Obj("EnemyInst_Point" + i, i, 5);
            typeof(EnemySpawner).GetField("enemy" + i).SetValue(spawner, Obj("raptor" + i, tag: "Prefab"));
        }
        Frames();
        // A spawned copy carries the (Clone) suffix and appears at its slot's point.
        Assert.Equal(new Vector3(1, 0, 5), GameObject.Find("raptor1(Clone)").transform.position);
        int spawned = 0;
        // Each round destroys every live clone and gives the spawner 2 frames to refill. 8 rounds
        // exceed the 5 respawns per slot, so any extra spawning would show in the total.
        for (int round = 0; round < 8; round++)
        {
            var clones = GameObject.FindGameObjectsWithTag("Prefab").Where(o => o.name.EndsWith("(Clone)")).ToList();
            spawned += clones.Count;
            clones.ForEach(Object.Destroy);
            Frames(2);
        }
        // 7 slots × 5 spawns = 35, and the objective rises once, not once per slot.
        Assert.Equal(35, spawned);
        Assert.Equal(1, GameController.Level4Objectives);
    }

    [Theory]
    [InlineData(typeof(enemylength), "wolf")]
    [InlineData(typeof(enemylength1), "bear")]
    [InlineData(typeof(enemylength2), "boar")]
    public void Counter_labels_the_animals_left_and_passes_3_s_after_the_last(Type type, string animal)
    {
        // The counters' track and pass flags are static, so they are read by reflection on the
        // type under test.
        bool Flag(string name) => (bool)type.GetField(name).GetValue(null);
        var first = Obj("first", tag: animal);
        Obj("second", tag: animal);
        Add(Obj("counter"), type);
        Frames();
        // The label reads total/left: 2 animals counted and both still present.
        Assert.Contains(Host.Drawn, d => d.what == "Label" && d.text == "2/2");
        foreach (var o in GameObject.FindGameObjectsWithTag(animal)) Object.Destroy(o);
        Frames(2);
        Assert.Contains(Host.Drawn, d => d.what == "Label" && d.text == "2/0");
        // Clearing saves both level 4 preferences.
        Assert.Equal(("true", 1), (PlayerPrefs.GetString("level4cleared"), PlayerPrefs.GetInt("Level4Completed")));
        Assert.True(Flag("track"));
        // pass is expected between 2 + 85 = 87 frames (2.9 s) and 97 frames (about 3.2 s) after
        // the animals are destroyed, bracketing the 3 s delay.
        Frames(85);
        Assert.False(Flag("pass"));
        Frames(10);
        Assert.True(Flag("pass"));
        // No logged line may start with Error.
        Assert.False(Errors);
    }

    [Theory]
    [InlineData("wolf")]
    [InlineData("bear")]
    [InlineData("boar")]
    public void Level_4_is_cleared_only_once_wolves_bears_and_boars_are_all_gone(string last)
    {
        // The three counters share one object, as in a level.
        var counters = Obj("counters");
        Add<enemylength>(counters);
        Add<enemylength1>(counters);
        Add<enemylength2>(counters);
        var animals = new[] { "wolf", "bear", "boar" }.Select(kind => Obj(kind, tag: kind)).ToList();
        Frames();
        // Two of the three kinds are removed, and level 4 must stay incomplete while the last kind
        // remains.
        animals.Where(o => o.tag != last).ToList().ForEach(Object.Destroy);
        Frames(2);
        Assert.Equal(0, PlayerPrefs.GetInt("Level4Completed"));
        Object.Destroy(GameObject.Find(last));
        Frames(2);
        Assert.Equal(("true", 1), (PlayerPrefs.GetString("level4cleared"), PlayerPrefs.GetInt("Level4Completed")));
    }
}
