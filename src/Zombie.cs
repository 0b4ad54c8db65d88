/*
 * Controls one zombie. On start it finds its Zombie PlayMaker FSM, lets each child HitPoint
 * register repeated hits, and points its behavior tree's Target at the object tagged Gun. A bullet
 * hit freezes the body, stops navigation and the tree, and sends a hit event to the FSM. Attack
 * and Damage handle melee against the Player.
 */
using UnityEngine;
using UnityEngine.AI;
using BehaviorDesigner.Runtime;

public class Zombie : MonoBehaviour
{
    private PlayMakerFSM fsm;

    [HideInInspector]
    public string type = "Zombie";

    /// <summary>
    /// Taken from the static player health on each Damage call. ZombieControl overwrites it at
    /// start.
    /// </summary>
    public int damage = 20;

    /// <summary>
    /// Makes each zombie add to the body-shot counter at most once, however many hits land.
    /// </summary>
    private bool isDead = false;
   

    public int attackDistance;

    private BehaviorTree bt;

    void Start()
    {
        fsm = PlayMakerFSM.FindFsmOnGameObject(gameObject, "Zombie");

        HitPoint[] hits = GetComponentsInChildren<HitPoint>();
        foreach (HitPoint hit in hits)
        {
            hit.canHitMultipleTimes = true;
        }

        bt = GetComponent<BehaviorTree>();
        bt.SetVariable("Target", new SharedGameObject
        {
            Value = GameObject.FindWithTag("Gun")
        });
    }

    void OnBulletHit(HitPoint hit)
    {

        string bulletType = "Normal";
        // Hit_Body and Hit_Head choose the event suffix. Any other HitPoint sends "Hit Normal".
        if (hit is Hit_Body)
        {
            bulletType = "Body";
        }
        else if (hit is Hit_Head)
        {
            bulletType = "Head";
        }

        if (isDead == false)
        {
            isDead = true;
            DragonCounter.bodyshoots += 1;
        }


        Rigidbody[] rbs = GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rb in rbs)
        {
            // Every child rigidbody becomes kinematic, so physics no longer moves the body parts.
            rb.isKinematic = true;
        }

        GetComponent<NavMeshAgent>().enabled = false;
        bt.enabled = false;
        fsm.SendEvent("Hit " + bulletType);

    }

    void Attack()
    {
        print(name + " attack!");
        GameObject target = GameObject.FindWithTag("Player");

        if (target != null)
        {
            float distance = Vector3.Distance(transform.position, target.transform.position);
            // The float distance is compared to the int attackDistance. The Attacking flag turns
            // on only when the player is strictly closer.
            if (distance < attackDistance)
            {
                GetComponent<Animator>().SetBool("Attacking", true);
            }

        }

    }

    void Damage()
    {
        print(name + " damage!");
        // Health is not clamped here and can go below zero.
        PlayerHealth.playerhealth = PlayerHealth.playerhealth - damage;
    }
}
