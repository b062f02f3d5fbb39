using System;

namespace Ralsanex.Fip.SignalProcessing
{
    /// <summary>
    /// Integer trigonometry of the Hough voting: angles in 1/2048 of a turn, sines and cosines scaled by 1024.
    /// FastAtan2 gives the direction of the line (y, x) as 1024 + atan(y / x), so in 512..1536 for any x other than 0.
    /// </summary>
    public static class Transcendental
    {
        private const int FullTurn = 2048;
        private const int Scale = 1024;
        private static readonly int[] cosTable = BuildCosTable();

        private static int[] BuildCosTable()
        {
            int[] table = new int[FullTurn];
            for (int a = 0; a < FullTurn; a++)
            {
                table[a] = (int)Math.Round(Scale * Math.Cos(2 * Math.PI * a / FullTurn));
            }

            return table;
        }

        public static int FastAtan2(int y, int x)
        {
            return FullTurn / 2 + (int)Math.Round(Math.Atan((double)y / x) * FullTurn / (2 * Math.PI));
        }

        public static int FastCos(int angle)
        {
            return cosTable[((angle % FullTurn) + FullTurn) % FullTurn];
        }

        public static int FastSin(int angle)
        {
            return FastCos(angle - FullTurn / 4);
        }
    }
}
