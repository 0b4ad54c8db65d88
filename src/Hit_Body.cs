/// <summary>
/// Adds nothing to HitPoint; the tests expect its hit to raise Hit Body.
/// </summary>
public class Hit_Body : HitPoint
{
}
