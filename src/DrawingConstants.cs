/*
 * Shared grid and pen sizes for drawing code.
 */
namespace TelviLix
{
    internal static class DrawingConstants
    {
        public static readonly int Rows = 200;
        public static readonly int Columms = 10;
        public static readonly double PenThickness = 1.0;
        /// <summary>
        /// Computed from PenThickness, which must be declared first so this yields 0.5.
        /// </summary>
        public static readonly double HalfOfPenThickness = PenThickness / 2.0;
    }
}
