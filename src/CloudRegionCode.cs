/// <summary>Used to define the Photon Cloud Server Regions.</summary>
public enum CloudRegionCode
{
    // ReSharper disable InconsistentNaming
    eu = 0,
    /// <summary>USA, West Coast</summary>
    us = 1,
    /// <summary>Asia</summary>
    asia = 2,
    /// <summary>Japan</summary>
    jp = 3,
    /// <summary>Australia</summary>
    au = 5,
    /// <summary>Only used as return value. Actual regions must be in enum.</summary>
    none = 4,
    // ReSharper restore InconsistentNaming
}
