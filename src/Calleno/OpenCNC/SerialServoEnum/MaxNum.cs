/*
 * Integer constants for fixed maximum counts, for example 18 for AXIS and 8 for SPINDLE.
 */
namespace Calleno.OpenCNC.SerialServoEnum
{
    public class MaxNum
    {
        public const int AXIS = 18;
        public const int SPINDLE = 8;
        public const int SUB_PARAM = 4;
        public const int SPLCA = 32;
        public const int ROT = 3;
    }
}
