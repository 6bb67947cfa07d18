/// <summary>
/// Kind of video zone.
/// </summary>
public enum ADCVideoZoneType
{
    /// <summary>
    /// None is 0, the default value of an unset field of this type.
    /// </summary>
    None = 0,

    Interstitial = 1,

    V4VC = 2
}
