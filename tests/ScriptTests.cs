/*
 * xUnit checks for the game scripts, each building only the objects its script needs in a freshly
 * cleared scene, stepping the loop in 0.25 s frames and asserting on positions, velocities, active
 * flags, scene membership or console text. Trigger contacts are delivered by calling SendMessage
 * directly, and keys through Input.Press before the frame that should see them. Copies are found
 * by their "(Clone)" name, and prefabs stay inactive so those lookups cannot hit the original.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class: the engine stand-in's scene and clock are shared, so these tests run one at a time.
public class ScriptTests
{
    /// <summary>
    /// Console output is redirected here, so text from print or Debug.Log, which the stub writes to
    /// the console, can be searched in the K and distance tests.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    public ScriptTests()
    {
        PlayerLoop.Clear();
        Console.SetOut(log);
    }

    /// <summary>
    /// The loop steps 0.25 s while t &lt; seconds, so Run(2) plays 8 frames and Run(0.25f) one. A
    /// length that is not a multiple rounds up, so 0.3 gives two frames.
    /// </summary>
    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.25f)
        {
            PlayerLoop.Run(0.25f);
        }
    }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"{expected} != {actual}");

    static Collider Contact(string tag) => new GameObject(tag) { tag = tag }.AddComponent<Collider>();

    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    static Transform At(string name, Vector3 position)
    {
        Transform transform = new GameObject(name).transform;
        transform.position = position;
        return transform;
    }

    /// <summary>
    /// This gives null when no active copy exists, which the tests use to show that nothing fired
    /// before the key press.
    /// </summary>
    static Rigidbody Clone(string name) => GameObject.Find(name + "(Clone)")?.transform.GetComponent<Rigidbody>();

    [Fact]
    public void BulletFiresAlongTheGunOnFire1()
    {
        GameObject gun = new GameObject("gun");
        // LookRotation toward +x makes the gun's forward (1, 0, 0), so the bullet's velocity is
        // expected along x with length 1.
        gun.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
        gun.AddComponent<BULLET>().projectile = Prefab("bullet").AddComponent<Rigidbody>();
        Run(0.25f);
        Assert.Null(Clone("bullet"));
        Input.Press("Fire1");
        Run(0.25f);
        Near(new Vector3(1, 0, 0), Clone("bullet").velocity);
    }

    [Fact]
    public void DelayPlaysTheLaserAnimationAfterStartDelay()
    {
        GameObject enemy = new GameObject("enemy");
        Animator animator = enemy.AddComponent<Animator>();
        enemy.AddComponent<DELAY>().startDelay = 2;
        // The two checks bracket the moment: no state at 2.0 s, and the laser state by 2.25 s.
        // Start first runs in the frame ending at 0.25 s, because Run advances the clock before
        // calling it.
        Run(2);
        Assert.Null(animator.state);
        Run(0.25f);
        Assert.Equal("ENEMY_ANIMATION_LAZER", animator.state);
    }

    [Fact]
    public void EnemyTurnsTowardOneOfTheNineCubes()
    {
        GameObject enemy = new GameObject("enemy");
        EnemyRandLookAt look = enemy.AddComponent<EnemyRandLookAt>();
        List<Vector3> directions = new List<Vector3>();
        foreach (FieldInfo field in typeof(EnemyRandLookAt).GetFields())
        {
            if (field.Name.EndsWith("Cube"))
            {
                // Cube k sits at the unit vector (sin k, 0, cos k) while the enemy stays at the
                // origin, so that vector is also the enemy's forward when it faces cube k; cube 1
                // gives (0.84, 0, 0.54).
                directions.Add(new Vector3(MathF.Sin(directions.Count), 0, MathF.Cos(directions.Count)));
                field.SetValue(look, At(field.Name, directions[^1]));
            }
        }
        Run(0.25f);
        Assert.Contains(directions, d => Vector3.Distance(d, enemy.transform.forward) < 0.01f);
    }

    [Fact]
    public void EnemyMovesBetweenTheNinePointsThenToBase()
    {
        GameObject enemy = new GameObject("enemy");
        EnemyRandMove move = enemy.AddComponent<EnemyRandMove>();
        move.secsToBase = 2;
        move.speedToBase = 4;
        move.basePosition = At("base", new Vector3(0, 50, 0));
        List<Vector3> targets = new List<Vector3>();
        foreach (FieldInfo field in typeof(EnemyRandMove).GetFields())
        {
            if (field.Name.StartsWith("randMovePoint"))
            {
                int n = targets.Count + 1;
                // Accepted positions keep the point's x and y but always have z 11, while point n
                // itself sits at z 10 + n; for example, n = 3 places the point at (3, 6, 13) and
                // accepts (3, 6, 11).
                targets.Add(new Vector3(n, 2 * n, 11));
                field.SetValue(move, At(field.Name, new Vector3(n, 2 * n, 10 + n)));
            }
        }
        Run(2);
        Assert.Contains(targets, t => Vector3.Distance(t, enemy.transform.position) < 0.01f);
        // Two more frames, reaching 2.5 s, must bring the enemy to the base at (0, 50, 0).
        Run(0.5f);
        Near(move.basePosition.position, enemy.transform.position);
    }

    [Fact]
    public void BombOnGroundLeavesParticle()
    {
        GameObject bomb = new GameObject("bomb");
        bomb.transform.position = new Vector3(1, 2, 3);
        bomb.AddComponent<HitGround>().particle = Prefab("particle");
        bomb.SendMessage("OnTriggerEnter", Contact("Enemy"));
        // A non-Ground contact must leave the bomb in the scene and make no particle; the Run lets
        // any pending Destroy happen before the check.
        Run(0.25f);
        Assert.Contains(bomb, PlayerLoop.scene);
        Assert.Null(GameObject.Find("particle(Clone)"));
        bomb.SendMessage("OnTriggerEnter", Contact("Ground"));
        // Destroy removes the bomb at the end of this frame. Its transform still holds (1, 2, 3),
        // which is where the particle copy must be.
        Run(0.25f);
        Assert.DoesNotContain(bomb, PlayerLoop.scene);
        Near(bomb.transform.position, GameObject.Find("particle(Clone)").transform.position);
    }

    [Fact]
    public void LaserGrowsWaitsAtTheTopThenTurnsToMin()
    {
        GameObject beam = new GameObject("beam");
        AudioSource audio = beam.AddComponent<AudioSource>();
        beam.AddComponent<Laser>();
        Run(2);
        // At 2 s the beam must be between its bounds and playing audio; at 6 s it must be exactly
        // 1000; by 11 s it must be back under 21.
        Assert.InRange(beam.transform.localScale.z, 2, 998);
        Assert.True(audio.isPlaying);
        Run(4);
        Assert.Equal(1000, beam.transform.localScale.z);
        Run(5);
        Assert.True(beam.transform.localScale.z < 21);
    }

    [Fact]
    public void PathMatchesTheShip()
    {
        Transform ship = At("ship", new Vector3(2, 4, 6));
        GameObject path = new GameObject("path");
        MATCH match = path.AddComponent<MATCH>();
        match.SHIP = ship;
        match.PATHMOVE = path.transform;
        Run(0.25f);
        // A ship at (2, 4, 6) must give the path (3, 6, 12). The second check compares the
        // quaternion's z component to four decimals, not an angle.
        Near(new Vector3(3, 6, 12), path.transform.localPosition);
        Assert.Equal(-0.04f, path.transform.localRotation.z, 4);
    }

    [Fact]
    public void ShieldDestroysOnlyEnemyProjectiles()
    {
        GameObject shield = new GameObject("shield");
        shield.AddComponent<SHEILD_KILL>();
        Collider rock = Contact("Untagged");
        Collider shot = Contact("EnemyProjectile");
        shield.SendMessage("OnTriggerEnter", rock);
        shield.SendMessage("OnTriggerEnter", shot);
        // One Run lets any queued Destroy take effect; only the EnemyProjectile contact must be
        // gone.
        Run(0.25f);
        Assert.Contains(rock.gameObject, PlayerLoop.scene);
        Assert.DoesNotContain(shot.gameObject, PlayerLoop.scene);
    }

    [Fact]
    public void ParticleIsDestroyedFiveSecondsAfterStart()
    {
        GameObject spark = new GameObject("spark");
        spark.AddComponent<AutoDestroy>();
        // Twenty frames reach 5.0 s with the object still there. Start ran at 0.25 s, so a 5 s
        // delay counted from Start ends with the next frame at 5.25 s.
        Run(5);
        Assert.Contains(spark, PlayerLoop.scene);
        Run(0.25f);
        Assert.DoesNotContain(spark, PlayerLoop.scene);
    }

    [Fact]
    public void PlayerSwitchesAllFourOff()
    {
        all_off_switch zone = new GameObject("zone").AddComponent<all_off_switch>();
        GameObject[] targets = { zone.off_targetA = new GameObject("A"), zone.off_targetB = new GameObject("B"), zone.off_targetC = new GameObject("C"), zone.off_targetD = new GameObject("D") };
        // No Run is needed, because SendMessage calls the handler at once and SetActive takes
        // effect immediately.
        zone.gameObject.SendMessage("OnTriggerEnter", Contact("Enemy"));
        Assert.All(targets, target => Assert.True(target.activeSelf));
        zone.gameObject.SendMessage("OnTriggerEnter", Contact("Player"));
        Assert.All(targets, target => Assert.False(target.activeSelf));
    }

    [Fact]
    public void KFiresRocketFromTheBarrelEnd()
    {
        auto_laser_fire_k gun = new GameObject("ship").AddComponent<auto_laser_fire_k>();
        gun.rocketPrefab = Prefab("rocket").AddComponent<Rigidbody>();
        gun.barrelEnd = At("barrel", new Vector3(1, 2, 3));
        gun.barrelEnd.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
        Run(0.25f);
        Assert.Null(Clone("rocket"));
        Input.Press("K");
        // The rocket is made in this frame's scripts, before the stub's Rigidbody step, so it
        // starts at the barrel (1, 2, 3) and travels velocity (1, 0, 0) × 0.25 s to (1.25, 2, 3).
        Run(0.25f);
        Assert.Contains("Hello", log.ToString());
        Rigidbody rocket = Clone("rocket");
        Near(new Vector3(1, 0, 0), rocket.velocity);
        Near(new Vector3(1.25f, 2, 3), rocket.transform.position);
    }

    [Fact]
    public void DistanceIsMeasuredAndPrinted()
    {
        distance measure = new GameObject("turret").AddComponent<distance>();
        measure.enemy = At("enemy", new Vector3(3, 4, 0));
        measure.aim = new GameObject("aim");
        // Every object but the enemy sits at the origin, so the expected 5 is the hypotenuse of a
        // 3-4-5 triangle.
        Run(0.25f);
        Assert.Equal(5, measure.dis, 4);
        Assert.Contains("Distance to other: 5", log.ToString());
    }

    [Fact]
    public void FlightPutsTheShipAtTheStart()
    {
        GameObject ship = new GameObject("ship");
        ship.AddComponent<flight>();
        Run(0.25f);
        Near(new Vector3(0, 183.1f, -162), ship.transform.position);
    }

    [Fact]
    public void TurretFacesItsTarget()
    {
        k_lookat turret = new GameObject("turret").AddComponent<k_lookat>();
        turret.target = At("enemy", new Vector3(3, 0, 4));
        Run(0.25f);
        // The vector from the origin to (3, 0, 4) has length 5, so the unit forward is (0.6, 0,
        // 0.8).
        Near(new Vector3(0.6f, 0, 0.8f), turret.transform.forward);
    }

    [Fact]
    public void PlayerSwitchesOneOnAndOneOff()
    {
        on_enter_switch zone = new GameObject("zone").AddComponent<on_enter_switch>();
        zone.on_target = Prefab("on");
        zone.off_target = new GameObject("off");
        zone.gameObject.SendMessage("OnTriggerEnter", Contact("Enemy"));
        // on_target starts inactive because it comes from Prefab, and an Enemy contact must change
        // neither target.
        Assert.False(zone.on_target.activeSelf);
        Assert.True(zone.off_target.activeSelf);
        zone.gameObject.SendMessage("OnTriggerEnter", Contact("Player"));
        Assert.True(zone.on_target.activeSelf);
        Assert.False(zone.off_target.activeSelf);
    }

    [Fact]
    public void SpaceDropsBombAtTheBarrelEnd()
    {
        wreak bomber = new GameObject("ship").AddComponent<wreak>();
        bomber.rocketPrefab = Prefab("bomb").transform;
        bomber.barrelEnd = At("barrel", new Vector3(1, 2, 3));
        Run(0.25f);
        Assert.Null(GameObject.Find("bomb(Clone)"));
        Input.Press("Space");
        Run(0.25f);
        Near(bomber.barrelEnd.position, GameObject.Find("bomb(Clone)").transform.position);
    }
}
