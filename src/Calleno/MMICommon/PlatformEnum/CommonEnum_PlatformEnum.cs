/*
 * Declares int enums that identify the platform, CPU, hardware board and screen resolution. None
 * assigns explicit values, so each member's number is its position counted from zero.
 */
namespace Calleno.MMICommon.PlatformEnum
{
    #region ID_PlatformType
    /// <summary>
    /// Used in SysInfo.
    /// </summary>
    public enum PlatformType
    {
        X86,
        ARM
    };
    #endregion ID_PlatformType

    #region ID_CPUType
    /// <summary>
    /// Used in SysInfo.
    /// </summary>
    public enum CPUType
    {
        Win32,
        AM35x,
        AM335x,
        AM3354,
        ATOM,
        LX,
        PCA6773,
        VX,
        iMX6,
        /// <summary>
        /// Unknow is last at 9, so inserting a CPU type before it shifts its number and every later
        /// one.
        /// </summary>
        Unknow
    };
    #endregion ID_CPUType

    #region ID_HW
    /// <summary>
    /// Used in PlatformServiceProvider.
    /// </summary>
    public enum HW_ID
    {
        _3A6Av1,
        _3A6Av2,
        _3B6Bv1,
        _3B6Bv2,
        _30GM,
        _HHB,
        _21A,
        _11B,
        _21AH,
        _HC,
        _FC,
        _4in1,
        _FCM3,
        /// <summary>
        /// Unknow is 13 and _4in1 is 11, both counted from _3A6Av1 at 0.
        /// </summary>
        Unknow
    }
    #endregion ID_HW

    #region ID_Resolution
    /// <summary>
    /// Used in SysInfo.
    /// </summary>
    public enum ScrResolution
    {
        E800x600,
        E1024x768,
        E800x480,
        /// <summary>
        /// Custom is 3, after the three fixed sizes.
        /// </summary>
        Custom
    };
    #endregion ID_Resolution
}
