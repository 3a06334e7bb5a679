/// <summary>
/// Byte-backed choice of custom authentication provider; None is the byte maximum.
/// </summary>
public enum CustomAuthenticationType : byte
{
    Custom = 0,
    Steam = 1,
    Facebook = 2,

    /// <summary>Disables custom authentication.</summary>
    None = byte.MaxValue
}
