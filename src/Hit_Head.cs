/// <summary>
/// Adds nothing to HitPoint; the tests expect its hit to raise Hit Head.
/// </summary>
public class Hit_Head : HitPoint
{
}
