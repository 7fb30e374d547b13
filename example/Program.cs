// The host's part: builds one scene in code that joins every script as the game does, runs it frame by frame,
// presses the keys and delivers the trigger contacts a player causes, and prints what happens.
using System;
using System.Reflection;
using UnityEngine;

// Wires every script to objects the way the game would, then steps the stub's player loop forty
// times at 0.5 s each, so the run ends at 20 s. Before chosen frames it presses keys and sends
// OnTriggerEnter by hand, standing in for physics contacts. Each check reads the scene before that
// frame's Run, so it sees what the earlier frames left. Fired and dropped copies are found by the
// "(Clone)" suffix the stub's Instantiate adds. The closing lines print where everything ended up.
GameObject ship = new GameObject("ship") { tag = "Player" };
Collider shipCollider = ship.AddComponent<Collider>();
ship.AddComponent<flight>();
GameObject path = new GameObject("path");
MATCH match = path.AddComponent<MATCH>();
match.SHIP = ship.transform;
match.PATHMOVE = path.transform;
// The bullet prefab is inactive, so the loop never moves its Rigidbody, and Find("bullet(Clone)")
// at the end can only hit a fired copy.
ship.AddComponent<BULLET>().projectile = Prefab("bullet").AddComponent<Rigidbody>();
GameObject bomb = Prefab("bomb");
bomb.AddComponent<Collider>();
GameObject particle = Prefab("particle");
particle.AddComponent<AutoDestroy>();
bomb.AddComponent<HitGround>().particle = particle;
wreak bomber = ship.AddComponent<wreak>();
bomber.rocketPrefab = bomb.transform;
bomber.barrelEnd = ship.transform;
auto_laser_fire_k launcher = ship.AddComponent<auto_laser_fire_k>();
launcher.rocketPrefab = Prefab("rocket").AddComponent<Rigidbody>();
launcher.barrelEnd = ship.transform;

GameObject enemy = Make("enemy", 0, 190, -100);
GameObject turret = Make("turret", 0, 185, -160);
turret.AddComponent<k_lookat>().target = enemy.transform;
distance measure = turret.AddComponent<distance>();
measure.enemy = enemy.transform;
measure.aim = ship;
EnemyRandMove move = enemy.AddComponent<EnemyRandMove>();
move.secsToBase = 15;
move.basePosition = Make("base", 0, 200, -80).transform;
EnemyRandLookAt look = enemy.AddComponent<EnemyRandLookAt>();
int i = 0;
foreach (FieldInfo field in typeof(EnemyRandMove).GetFields())
{
    if (field.Name.StartsWith("randMovePoint"))
    {
        // x cycles through -10, 0 and 10, and y rises 10 per row of three. Both read the same i,
        // because i++ only increments after its old value is used. For i = 4 the marker lands at
        // (0, 190, -100).
        field.SetValue(move, Make(field.Name, i % 3 * 10 - 10, 180 + i++ / 3 * 10, -100).transform);
    }
}
// Restarting the count makes the second grid's rows begin at 0 as well.
i = 0;
foreach (FieldInfo field in typeof(EnemyRandLookAt).GetFields())
{
    if (field.Name.EndsWith("Cube"))
    {
        // Same pattern at twice the spacing, set back at z -170: for i = 5 the cube sits at (20,
        // 190, -170).
        field.SetValue(look, Make(field.Name, i % 3 * 20 - 20, 170 + i++ / 3 * 20, -170).transform);
    }
}
Animator animator = enemy.AddComponent<Animator>();
enemy.AddComponent<DELAY>().startDelay = 3;
enemy.AddComponent<Random_animationN>();
GameObject beam = Make("beam", 0, 190, -100);
AudioSource beamAudio = beam.AddComponent<AudioSource>();
beam.AddComponent<Laser>();

GameObject shield = Make("shield", 0, 183, -160);
shield.AddComponent<SHEILD_KILL>();
Collider shotCollider = new GameObject("shot") { tag = "EnemyProjectile" }.AddComponent<Collider>();
on_enter_switch onZone = Make("onZone", 0, 183, -150).AddComponent<on_enter_switch>();
onZone.on_target = Prefab("gate");
onZone.off_target = Make("wall", 0, 183, -140);
all_off_switch offZone = Make("offZone", 0, 183, -140).AddComponent<all_off_switch>();
offZone.off_targetA = new GameObject("lightA");
offZone.off_targetB = new GameObject("lightB");
offZone.off_targetC = new GameObject("lightC");
offZone.off_targetD = new GameObject("lightD");
Collider groundCollider = new GameObject("ground") { tag = "Ground" }.AddComponent<Collider>();

for (int frame = 1; frame <= 40; frame++)
{
    if (frame == 4)
    {
        // Input.Press holds these down for frame 4's Run only, because Run clears the set at its
        // end.
        Input.Press("Fire1");
        Input.Press("Space");
        Input.Press("K");
        // This is printed before frame 4's Run, at 1.5 s, which is earlier than the 3 s
        // startDelay; the ?? covers a state that is still null.
        Show("DELAY", $"animator state before startDelay: {animator.state ?? "none"}");
    }
    if (frame == 6)
    {
        GameObject dropped = GameObject.Find("bomb(Clone)");
        Show("wreak", $"bomb dropped at {dropped.transform.position}");
        dropped.SendMessage("OnTriggerEnter", groundCollider);
    }
    if (frame == 7)
    {
        // Destroy only takes effect at the end of a Run, so the bomb's removal is checked one
        // frame after the contact.
        Show("HitGround", $"bomb gone: {GameObject.Find("bomb(Clone)") == null}, particle at {GameObject.Find("particle(Clone)").transform.position}");
        shield.SendMessage("OnTriggerEnter", shotCollider);
    }
    if (frame == 8)
    {
        Show("SHEILD_KILL", $"shot gone: {GameObject.Find("shot") == null}");
        // The Ground contact goes first as a non-Player control, so the next line can show lightA
        // is still active.
        offZone.gameObject.SendMessage("OnTriggerEnter", groundCollider);
        Show("all_off_switch", $"after a Ground contact, lightA active: {offZone.off_targetA.activeSelf}");
        onZone.gameObject.SendMessage("OnTriggerEnter", shipCollider);
        offZone.gameObject.SendMessage("OnTriggerEnter", shipCollider);
        Show("on_enter_switch", $"after the Player: gate active: {onZone.on_target.activeSelf}, wall active: {onZone.off_target.activeSelf}");
        // Find skips inactive objects, so the ?? chain gives null only when none of the four
        // lights can be found.
        Show("all_off_switch", $"after the Player, all four off: {(GameObject.Find("lightA") ?? GameObject.Find("lightB") ?? GameObject.Find("lightC") ?? GameObject.Find("lightD")) == null}");
    }
    PlayerLoop.Run(0.5f);
}
// Find returns the first active match in scene order, and GetComponent then reads that copy's own
// Rigidbody.
Rigidbody bullet = GameObject.Find("bullet(Clone)").transform.GetComponent<Rigidbody>();
Rigidbody rocket = GameObject.Find("rocket(Clone)").transform.GetComponent<Rigidbody>();
Show("flight", $"ship at {ship.transform.position}");
// localRotation.z is the quaternion's z component, not an angle.
Show("MATCH", $"path at {path.transform.localPosition}, rotation z {path.transform.localRotation.z}");
Show("BULLET", $"bullet at {bullet.transform.position}, velocity {bullet.velocity}");
Show("auto_laser_fire_k", $"rocket at {rocket.transform.position}, velocity {rocket.velocity}");
Show("EnemyRandMove", $"enemy at {enemy.transform.position}, base at {move.basePosition.position}");
Show("EnemyRandLookAt", $"enemy faces {enemy.transform.forward}");
Show("k_lookat", $"turret faces {turret.transform.forward}");
Show("distance", $"dis {measure.dis}");
Show("DELAY", $"animator state: {animator.state}");
Show("Laser", $"beam z scale {beam.transform.localScale.z}, audio playing: {beamAudio.isPlaying}");
Show("AutoDestroy", $"particle gone: {GameObject.Find("particle(Clone)") == null}");

// Time.time is the end of the last Run, so a check made before frame n's Run is stamped (n − 1) ×
// 0.5 s.
static void Show(string script, string result) => Console.WriteLine($"[{Time.time:F1} s] {script}: {result}");

static GameObject Make(string name, float x, float y, float z)
{
    GameObject gameObject = new GameObject(name);
    gameObject.transform.position = new Vector3(x, y, z);
    return gameObject;
}

// An inactive object has its scripts and Rigidbody skipped by the loop and is never returned by
// Find, yet the stub's Instantiate still yields an active copy of it.
static GameObject Prefab(string name)
{
    GameObject prefab = new GameObject(name);
    prefab.SetActive(false);
    return prefab;
}
