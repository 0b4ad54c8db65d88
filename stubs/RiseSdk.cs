// Stand-in for the RiseSdk ad SDK: Init only records that it ran; no ads are shown.
public class RiseSdk
{
    public static readonly RiseSdk Instance = new();
    public bool initialised;
    public void Init() => initialised = true;
}
