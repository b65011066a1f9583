/*
 * Holds one shared Font and Color instance per style as static readonly fields, created by the
 * static initializers, so pages assign the same objects instead of making their own.
 */
using System.Drawing;

namespace Calleno.MMICommon
{
    /// <summary>
    /// Fonts and colours shared by the pages.
    /// </summary>
    public static class UIUtility
    {
        public static class _Font
        {
            public static readonly Font Arial_12 = new Font("Arial", 12F, FontStyle.Regular);
            public static readonly Font Arial_14 = new Font("Arial", 14F, FontStyle.Regular);
            public static readonly Font Arial_16B = new Font("Arial", 16F, FontStyle.Bold);
        }

        public static class _Color
        {
            public static readonly Color PageBack = Color.AliceBlue;
        }
    }
}
