/// <summary>
/// Static shot tally; the tests measure it as a before-and-after difference.
/// </summary>
public static class DragonCounter
{
    public static int bodyshoots;
}
