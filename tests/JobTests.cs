/*
 * xUnit tests build zombies, particles and menu objects in the in-memory scene, drive it with
 * Engine.Frame in quarter-second steps, and assert what each job leaves behind. The scene and
 * PlayerPrefs are static, so Dispose, which xUnit calls after every test, destroys every object in
 * one zero-length frame and clears prefs. Time.time, DragonCounter and PlayerHealth are not reset,
 * so tests read them as differences or count frames relative to when an object was added.
 * MakeZombie gives tests a zombie carrying the components its scripts look up, plus three hit
 * points parented under it, each with a Rigidbody.
 */
using System;
using System.Linq;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class JobTests : IDisposable
{
    public void Dispose()
    {
        foreach (var t in GameObject.FindObjectsOfType<Transform>()) GameObject.Destroy(t.gameObject);
        // Destroy with no delay is due at the current time. Frame(0) processes it without moving
        // time, but first gives every live behaviour one more Start or Update.
        Engine.Frame(0);
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Each frame is 0.25 s, so n frames cover n/4 seconds.
    /// </summary>
    static void Frames(int count)
    {
        for (var i = 0; i < count; i++) Engine.Frame(0.25f);
    }

    static GameObject MakeZombie()
    {
        var zombie = new GameObject("Zombie");
        zombie.AddComponent<PlayMakerFSM>().FsmName = "Zombie";
        zombie.AddComponent<BehaviorTree>();
        zombie.AddComponent<NavMeshAgent>();
        zombie.AddComponent<Animator>();
        zombie.AddComponent<Zombie>().attackDistance = 2;
        // The third point is a plain HitPoint, which the shot test expects to report Hit Normal.
        foreach (var hit in new HitPoint[] { new GameObject().AddComponent<Hit_Head>(), new GameObject().AddComponent<Hit_Body>(), new GameObject().AddComponent<HitPoint>() })
        {
            hit.transform.parent = zombie.transform;
            hit.gameObject.AddComponent<Rigidbody>();
        }
        return zombie;
    }

    [Fact]
    public void InitSetsFirstLaunchPrefsAndKeepsThePlayersLater()
    {
        new GameObject().AddComponent<Init>();
        Assert.Equal(new[] { 1, 1, 1, 1, 20 }, new[] { "Music", "FX", "init", "Gun", "numTotalLevels" }.Select(PlayerPrefs.GetInt));
        Assert.Equal("_{0:D2}", PlayerPrefs.GetString("levelNameSurffix"));
        Assert.True(RiseSdk.Instance.initialised);
        PlayerPrefs.SetInt("Music", 0);
        PlayerPrefs.SetInt("Gun", 3);
        // A second Init must keep the values the player changed and still fill the rest.
        new GameObject().AddComponent<Init>();
        Assert.Equal(new[] { 0, 1, 3 }, new[] { "Music", "FX", "Gun" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void ZombieControlHandsItsValuesToEveryTreeAndZombie()
    {
        var zombie = MakeZombie();
        // damage is set after Awake has already run, so the frame is what lets the value reach the
        // Zombie.
        new GameObject().AddComponent<ZombieControl>().damage = 7;
        Frames(1);
        var tree = zombie.GetComponent<BehaviorTree>();
        Assert.Equal(new[] { 50, 15, 20, 0.05f }, new[] { "Hear Distance", "View Distance", "View Distance Alerted", "Audibility Threshold" }.Select(n => ((SharedFloat)tree.GetVariable(n)).Value));
        Assert.Equal(7, zombie.GetComponent<Zombie>().damage);
    }

    [Fact]
    public void ZombieStartTargetsTheGun()
    {
        // The gun is made before the zombie, and Dispose leaves no older Gun-tagged object, so it
        // is the first and only match.
        var gun = new GameObject { tag = "Gun" };
        var zombie = MakeZombie();
        Frames(1);
        Assert.Same(gun, ((SharedGameObject)zombie.GetComponent<BehaviorTree>().GetVariable("Target")).Value);
    }

    [Fact]
    public void ShotZombieFreezesAndTellsItsFsmEveryAllowedHitButCountsOnce()
    {
        var zombie = MakeZombie();
        Frames(1);
        var shots = DragonCounter.bodyshoots;
        // The order is the children's creation order (head, body, plain), so index 2 is the plain
        // point.
        var hits = zombie.GetComponentsInChildren<HitPoint>();
        hits[2].canHitMultipleTimes = false;
        // Each point is hit twice. The plain point, held to one hit, sends nothing the second
        // time, while head and body are expected to report again. The two body hits must still
        // raise the counter only once.
        foreach (var hit in hits.Concat(hits)) hit.Hit();
        Assert.Equal(new[] { "Hit Head", "Hit Body", "Hit Normal", "Hit Head", "Hit Body" }, zombie.GetComponent<PlayMakerFSM>().events);
        Assert.Equal(shots + 1, DragonCounter.bodyshoots);
        Assert.All(zombie.GetComponentsInChildren<Rigidbody>(), r => Assert.True(r.isKinematic));
        Assert.False(zombie.GetComponent<NavMeshAgent>().enabled || zombie.GetComponent<BehaviorTree>().enabled);
    }

    [Fact]
    public void AttackOnlyWhenThePlayerIsCloserThanAttackDistance()
    {
        var zombie = MakeZombie();
        // With no Player in the scene yet, Attack must not throw.
        zombie.SendMessage("Attack");
        var player = new GameObject { tag = "Player" };
        // Distance exactly 2 must not attack and 1.9 must, so the check is strictly less than
        // attackDistance.
        player.transform.position = new Vector3(0, 2, 0);
        zombie.SendMessage("Attack");
        Assert.False(zombie.GetComponent<Animator>().GetBool("Attacking"));
        player.transform.position = new Vector3(0, 1.9f, 0);
        zombie.SendMessage("Attack");
        Assert.True(zombie.GetComponent<Animator>().GetBool("Attacking"));
    }

    [Fact]
    public void DamageLowersPlayerHealth()
    {
        var health = PlayerHealth.playerhealth;
        MakeZombie().SendMessage("Damage");
        Assert.Equal(health - 20, PlayerHealth.playerhealth);
    }

    [Fact]
    public void ParticleMovesFadesAndEndsInItsSpawn()
    {
        var particle = new GameObject();
        var light = particle.AddComponent<Light>();
        var setting = particle.AddComponent<ParticleSetting>();
        setting.PositionOffset = new Vector3(0, 1, 0);
        setting.RandomRotation = true;
        setting.SpawnEnd = new GameObject("Spark");
        // At 1.25 s the particle is still alive and has a random rotation.
        Frames(5);
        Assert.True(particle);
        Assert.NotEqual(new Quaternion(0, 0, 0, 1), particle.transform.rotation);
        Frames(1);
        Assert.False(particle);
        Assert.Equal(0.25f, light.intensity);
        var spawn = Assert.Single(GameObject.FindObjectsOfType<Transform>(), t => t.name == "Spark(Clone)");
        // The destroyed particle's transform can still be read because destroying only sets a
        // flag. The spawn must sit at the offset with the particle's final rotation.
        Assert.Equal((new Vector3(0, 1, 0), particle.transform.rotation), (spawn.position, spawn.rotation));
    }

    [Fact]
    public void ParticleWithoutSpawnEndOrLightJustEnds()
    {
        var particle = new GameObject();
        particle.AddComponent<ParticleSetting>();
        Frames(6);
        // Without a Light or a SpawnEnd, the particle must still end and leave no object behind.
        Assert.Empty(GameObject.FindObjectsOfType<Transform>());
    }

    [Fact]
    public void DestroyThisTimedLivesFiveSeconds()
    {
        var timed = new GameObject();
        timed.AddComponent<destroyThisTimed>();
        // Twenty frames cover exactly five seconds from the moment it was added, so the object is
        // destroyed by the next frame.
        Frames(20);
        Assert.True(timed);
        Frames(1);
        Assert.False(timed);
    }

    [Fact]
    public void MobileButtonsDrawLoaderMenuAndEnableMultiTouch()
    {
        // GUI.Box writes to the console, so stdout is captured. Only Awake and Main run before it
        // is restored, so the menu must be drawn by one of them.
        var stdout = Console.Out;
        var output = new System.IO.StringWriter();
        Console.SetOut(output);
        new GameObject().AddComponent<mobilebuttons>().forMobile = true;
        Console.SetOut(stdout);
        Assert.Contains("Loader Menu", output.ToString());
        Frames(1);
        Assert.True(Input.multiTouchEnabled);
    }
}
