/*
 * Defines four numbered outcome codes for clearing a multi-turn absolute encoder.
 */
namespace Calleno.OpenCNC.SerialServoEnum
{
    public enum EClearMultiTurnAbsEncResult
    {
        NOT_SUPPORT = 0,
        NOT_SV_OFF = 1,
        SUCCESS = 2,
        FAIL = 3
    }
}
