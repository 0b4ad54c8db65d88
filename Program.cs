// The start: does the engine's part and prints what each job did.
using static System.Console;
using System.Linq;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.AI;

// AddComponent runs Awake and Main at once, so whatever Init stores is printed by the next two
// lines before any frame runs. An unset int key prints 0 and an unset string prints empty.
new GameObject("Init").AddComponent<Init>();
foreach (var key in new[] { "Music", "FX", "init", "Gun", "numTotalLevels" }) Write($"{key}={PlayerPrefs.GetInt(key)} ");
WriteLine($"{PlayerPrefs.GetString("levelNameSurffix")} ads={RiseSdk.Instance.initialised}");

var particle = new GameObject("Particle");
var light = particle.AddComponent<Light>();
var setting = particle.AddComponent<ParticleSetting>();
setting.PositionOffset = new Vector3(0, 1, 0);
setting.RandomRotation = true;
setting.SpawnEnd = new GameObject("Spark");
new GameObject("Timed").AddComponent<destroyThisTimed>();
new GameObject("Mobile").AddComponent<mobilebuttons>().forMobile = true;

// The tests expect the zombie to target the Gun-tagged object and to measure its attacks from the
// Player-tagged one. FindWithTag returns the first match.
var player = new GameObject("Player") { tag = "Player" };
new GameObject("Gun") { tag = "Gun" };
new GameObject("ZombieControl").AddComponent<ZombieControl>().damage = 15;
var zombie = new GameObject("Zombie");
var fsm = zombie.AddComponent<PlayMakerFSM>();
fsm.FsmName = "Zombie";
var tree = zombie.AddComponent<BehaviorTree>();
var agent = zombie.AddComponent<NavMeshAgent>();
var animator = zombie.AddComponent<Animator>();
zombie.AddComponent<Zombie>().attackDistance = 2;
var head = new GameObject("Head").AddComponent<Hit_Head>();
var body = new GameObject("Body").AddComponent<Hit_Body>();
// Parenting both hit points under the zombie puts it on the path SendMessageUpwards walks, so
// OnBulletHit from either one reaches the zombie's components.
head.transform.parent = body.transform.parent = zombie.transform;
var rigidbody = body.gameObject.AddComponent<Rigidbody>();

// Start runs only inside a frame, so the tree is read after this one. Before it, GetVariable gives
// null and reading Value through the cast would throw.
Engine.Frame(0.25f);
WriteLine($"{particle.transform.position}, {particle.transform.rotation}; multiTouch={Input.multiTouchEnabled}");
foreach (var name in new[] { "Hear Distance", "View Distance", "View Distance Alerted", "Audibility Threshold" })
    Write($"{name}={((SharedFloat)tree.GetVariable(name)).Value} ");
WriteLine($"Target={((SharedGameObject)tree.GetVariable("Target")).Value.name} damage={zombie.GetComponent<Zombie>().damage}");

head.Hit();
body.Hit();
WriteLine($"bodyshoots={DragonCounter.bodyshoots} FSM [{string.Join(", ", fsm.events)}] kinematic={rigidbody.isKinematic} agent={agent.enabled} tree={tree.enabled}");
// The zombie stays at the origin, so the player is 1 away, inside the attack distance of 2.
player.transform.position = new Vector3(1, 0, 0);
zombie.SendMessage("Attack");
zombie.SendMessage("Damage");
WriteLine($"Attacking={animator.GetBool("Attacking")} playerhealth={PlayerHealth.playerhealth}");

while (Time.time < 6) Engine.Frame(0.25f);
// Single throws unless exactly one Spark clone exists.
var spawn = GameObject.FindObjectsOfType<Transform>().Single(t => t.name == "Spark(Clone)");
WriteLine($"light {light.intensity}; {spawn.name} at {spawn.position}, {spawn.rotation}");
