using UnityEngine;

public class HitPoint : MonoBehaviour
{
    public bool canHitMultipleTimes;

    private bool wasHit;

    // A bullet's hit, handed on to the zombie above.
    public void Hit()
    {
        if (wasHit && !canHitMultipleTimes) return;
        wasHit = true;
        SendMessageUpwards("OnBulletHit", this);
    }
}
