namespace Calleno.MMICommon.PlatformApiEnum
{
    #region PAPI_LcdResResult
    /// <summary>
    /// Result of setting the LCD resolution for the next boot.
    /// </summary>
    public enum PAPI_LcdResResult
    {
        Success,
        NotSupport,
        ReadWriteFail
    }
    #endregion PAPI_LcdResResult
}
