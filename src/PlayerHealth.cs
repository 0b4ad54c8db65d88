/// <summary>
/// Static health starting at 100; the tests expect each Damage message to subtract 20.
/// </summary>
public static class PlayerHealth
{
    public static int playerhealth = 100;
}
