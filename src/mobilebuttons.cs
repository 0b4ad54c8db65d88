/*
 * Turns on multi-touch input at Start and reads the current touches each frame when forMobile is
 * set, while Main draws a labeled box with immediate-mode GUI.
 */
using System;
using UnityEngine;

[Serializable()]
public partial class mobilebuttons : MonoBehaviour
{
    public bool forMobile;
    
    public virtual void Start()
    {
        Input.multiTouchEnabled = true;
    }
    
    public virtual void Update()
    {
        if (forMobile)
        {
            var touchs = Input.touches;
        }
    }
    
    public virtual void Main()
    {
        GUI.Box(new Rect(10, 10, 100, 90), "Loader Menu");
    }
}
