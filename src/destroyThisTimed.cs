/*
 * Schedules its own GameObject for destruction destroyTime seconds after Start, five seconds by
 * default.
 */
using System;
using UnityEngine;

[Serializable()]
public partial class destroyThisTimed : MonoBehaviour
{
    public float destroyTime;
    
    public destroyThisTimed()
    {
        destroyTime = 5;
    }
    
    public virtual void Start()
    {
        // Only the value of destroyTime at Start matters; later changes have no effect.
        Destroy(gameObject, destroyTime);
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
