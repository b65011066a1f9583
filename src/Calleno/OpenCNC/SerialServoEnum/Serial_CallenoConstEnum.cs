/*
 * Declares the enums shared by the serial-servo code: axis and function kinds, tuning indices and
 * results, parameter and save states, protocols and vendor IDs. Several enums reuse member names
 * with different numbers, so a value must never be cast from one enum to another.
 */
namespace Calleno.OpenCNC.SerialServoEnum
{
    #region Common Enum & Define

    public enum AxisType
    {
        /// <summary>
        /// NormalAxis is 0, so an AxisType field that is never set reads as NormalAxis.
        /// </summary>
        NormalAxis,
        Spindle,
        SPLCA,
        ROT,
        LASER
    }

    public enum EAdvTuningIndex
    {
        BANDWIDTH = 0,
        POSITION_GAIN,
        SPEED_GAIN,
        SPEED_INTEGRAL_TIME,
        SPEED_FILTER_TIME,
        TORQUE_FILTER_TIME,
        JOGSPEED,
        ACCELERATION,
        JERK,
        /// <summary>
        /// COUNT equals 9, the number of tuning items before it, so it can size arrays indexed by
        /// this enum.
        /// </summary>
        COUNT
    }

    public enum EDisplayFormat
    {
        DEC = 0,
        HEX,
    }

    public enum EFunctionType
    {
        CNC = 0,
        SPLCAx,
        /// <summary>
        /// ROT is 2 here but 3 in AxisType.
        /// </summary>
        ROT
    }

    public enum ELimitCheck
    {
        NOT_ENOUGH = 0,
        OK = 1,
        OVER_RANGE = 2
    }

    public enum EMotorStatus
    {
        SWITCH_OFF = 0,
        SWITCH_ON = 1
    }

    public enum EParamDef
    {
        NORMAL = 0,
        COMMON,  //user defined, for example: special-default, max/min limit range
        M3_SPECIAL, //for example: frequency-selection, speed loop gain type 
        NOT_DISPLAY
    }

    public enum EParamResetStatus
    {
        FAIL = 0,
        SUCCESS,
        PROCESSING
    }

    public enum EParamSaveResult
    {
        /// <summary>
        /// UNFINISHED is 0, so a default-initialized value reads as unfinished.
        /// </summary>
        UNFINISHED = 0,
        FINISHED_FAIL,
        FINISHED_SUCCESS
    }

    public enum EParamSaveStatus
    {
        /// <summary>
        /// BUSY is 0 here but 2 in EParamStatus, and FAIL is 2 here but 0 there.
        /// </summary>
        BUSY = 0,
        FINISHED,
        FAIL,
    }

    public enum EParamStatus
    {
        FAIL = 0,
        SUCCESS = 1,
        BUSY = 2,
        EXCEPTION = 3
    }

    public enum EProtocol
    {
        /// <summary>
        /// Explicit values keep each protocol's number fixed even if members are reordered.
        /// </summary>
        NOT_SUPPORT = 0,
        M2 = 1,
        M3 = 2,
        ECAT = 3,
        RTEX = 4
    }

    public enum EReadyStatus
    {
        NOT_READY = 0,
        READY = 1,
    }

    public enum ERunningStatus
    {
        STOP = 0,
        RUNNING = 1,
    }

    public enum ESerialParamPermission
    {
        READONLY = 0,
        WRITABLE = 1,
    }

    public enum ECallenoParam
    {
        /// <summary>
        /// The values are not contiguous: 10, 11, then 20.
        /// </summary>
        VERSION = 10,
        SYSTEM_STATUS = 11,
        AUX_FUNCTION = 20
    }

    public enum ETuningResult
    {
        IN_PROCESS = 0,
        SUCCESS = 1,
        ABORT = 2,
        SERVO_ALARM = 3,
        FAIL = 4,
        OPRATION_ERR = 5,
        INTERRUPT_BY_ABNORMAL = 6,
        INERTIA_ESTIMATE_ERR = 7,
    }

    public enum ETuningSelect
    {
        TYPE = 0,
        MODE = 1
    }

    public enum ETuningStatus
    {
        BUSY = 0,
        FINISH = 1
    }

    /// <summary>
    /// *** The obsolete enum ID definition ***
    /// (please not to use any EVendor_OldDef ID in any module)
    /// </summary>
    public enum EVendor_OldDef
    {
        /// <summary>
        /// These share names with EVendorID but not numbers; CALLENO_M2 is 2000 here and 22 there,
        /// so map between the two by name, not by cast.
        /// </summary>
        NOT_DEFINE = 0,
        CTB_M2 = 500,
        CALLENO_M2_3rd_PARTY = 600,
        YASKAWA_M2_SIGMA5 = 1000,
        YASKAWA_M2_SIGMA7S = 1100,
        YASKAWA_M2_SIGMAM = 1200,
        CALLENO_M2 = 2000,
        CALLENO_M2_V2 = 2100
    }

    /// <summary>
    /// *** The enum ID definition obsoleted recently ***
    /// (CALLENO M3 will be obsoleted, give them M2 ID.)
    /// </summary>
    public enum EVendorID
    {
        /// <summary>
        /// The IDs fall in ranges that match the protocol in their names: 21–28 for M2, 31–37 for
        /// M3, 51–54 for ECAT, 81 for RTEX, and 99 for none.
        /// </summary>
        YASKAWA_M2_SIGMA5 = 21,
        CALLENO_M2 = 22,
        YASKAWA_M2_SIGMA7S = 23,
        CTB_M2 = 24,
        YASKAWA_M2_SIGMAM = 25,
        YASKAWA_M2_SIGMA7S_FT20 = 26,
        CALLENO_M2_3rd_PARTY = 27,
        CALLENO_M2_V2 = 28,

        YASKAWA_M3_SIGMA5 = 31,
        CALLENO_M3 = 32,
        YASKAWA_M3_SIGMA7S = 33,
        YASKAWA_M3_SIGMA7W = 34,
        YASKAWA_M3_SIGMAM = 35,
        YASKAWA_M3_SIGMA7S_FT20 = 36,
        CALLENO_M3_3rd_PARTY = 37,

        DELTA_ECAT_A2E = 51,
        PANASONIC_ECAT_A5B = 52,
        PANASONIC_ECAT_A6B = 53,
        SERVOTRONIX_ECAT_CDHD = 54,

        PANASONIC_RTEX_A6N = 81,

        NOT_DEFINED = 99,
    }
    public enum EWatchMode
    {
        OFF = 0,
        ON
    }
    #endregion   
}
