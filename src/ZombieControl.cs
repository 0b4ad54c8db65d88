/*
 * At start, pushes the hearing and viewing settings into every behavior tree in the scene and
 * copies this damage value onto every Zombie, so one component tunes them all.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

public class ZombieControl : MonoBehaviour
{

    public float hearDistance = 50;
    public float viewDistance = 15;
    public float viewDistanceAlerted = 20;
    public float audibilityThreshold = 0.05f;
    public int damage = 20;

    void Start()
    {
        GameObject target = GameObject.FindWithTag("Player");

        // FindObjectsOfType returns only active objects, so trees enabled or spawned later keep
        // their own values.
        BehaviorTree[] behaviors = FindObjectsOfType<BehaviorTree>();
        foreach (BehaviorTree bt in behaviors)
        {
            // These keys must match variable names defined in each behavior tree.
            bt.SetVariable("Hear Distance", new SharedFloat
            {
                Value = hearDistance
            });
            bt.SetVariable("View Distance", new SharedFloat
            {
                Value = viewDistance
            });
            bt.SetVariable("View Distance Alerted", new SharedFloat
            {
                Value = viewDistanceAlerted
            });
            bt.SetVariable("Audibility Threshold", new SharedFloat
            {
                Value = audibilityThreshold
            });
        }

        Zombie[] zombies = FindObjectsOfType<Zombie>();
        foreach (Zombie zombie in zombies)
        {
            zombie.damage = damage;
        }
    }

}
