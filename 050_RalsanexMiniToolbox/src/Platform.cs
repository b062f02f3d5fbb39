/*
 * Computes a reflected CRC-16 checksum over a byte buffer, and turns a hardware platform id string
 * into the main-form configuration for that hardware. Crc16 reverses each input byte, shifts it
 * MSB-first through a 16-bit register seeded with 0xFFFF using polynomial 0x8005, then reverses
 * the final register. Platform rejects any id other than its three constants at construction, and
 * GetMainFormConfiguration returns a new configuration object for that id on each call.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.UI.Framework.Configuration;


namespace Ralsanex.MiniToolbox
{
    internal class Crc16
    {
        #region class constants

        /** define the polynomial & initial remainder , to be given depending of the Hardware **/
        const uint CRC16_POLYNOMIALS = 0x8005;
        const uint CRC16_INITIAL_REMAINDER = 0xFFFF;
        const uint CRC16_FINAL_XOR_VALUE = 0x0000;

        #endregion

        #region  Methods

        /// <summary>
        /// Reverses the order of the lowest wNbBits bits of wInValue; higher bits are dropped. Each
        /// pass moves bit (wIdx-1) of the input to bit (wNbBits-wIdx) of the result: Reflect(0x01,
        /// 8) sets 1 &lt;&lt; 7 and returns 0x80, and Reflect(0x03, 8) returns 0xC0.
        /// </summary>
        internal static ushort Reflect(ushort wInValue, ushort wNbBits)
        {
            ushort wReflect = 0, wIdx = 1;
            for (wIdx = 1; wIdx < wNbBits + 1; wIdx++)
            {
                if ((wInValue & 1) == 1)
                {
                    wReflect |= (ushort)(1 << (wNbBits - wIdx));
                }
                wInValue >>= 1;
            }

            return wReflect;

        }    /**  reflect **/


        /** The routine uses the CRC1 standard reflecting method
         *  (Note:  xor'ing DWORD  wCRC with 0x0000 has no effect)     
         **/
        internal static ushort CalculateCRC16(byte[] pbyBuffer, ushort wCnt)
        {
            // wCnt bytes are read from the start of pbyBuffer, so wCnt must not exceed its length
            // or the index throws; with wCnt = 0 the loop is skipped and the result is
            // Reflect(0xFFFF, 16) = 0xFFFF.
            ushort wTempRes = 0, wData, wByteIdx;
            ushort wBitMask = 0;
            ushort wCRC = Convert.ToUInt16(CRC16_INITIAL_REMAINDER);


            for (wByteIdx = 0; wByteIdx < wCnt; wByteIdx++)
            {
                // Reflecting the byte first and then walking its bits from 0x80 down is the same
                // as feeding the original byte least-significant bit first.
                wData = Reflect(pbyBuffer[wByteIdx], 8);

                /** compute remainder step by step **/
                for (wBitMask = 0x80; wBitMask > 0; wBitMask >>= 1)
                {
                    // The bit shifted out of the register's top is XORed with the current data
                    // bit; when the result is 1, the polynomial is applied after the shift.
                    wTempRes = (ushort)(wCRC & 0x8000);
                    wCRC <<= 1;

                    if ((wData & wBitMask) == (wBitMask))
                    {
                        wTempRes ^= 0x8000;
                    }

                    if (wTempRes > 0)
                    {
                        wCRC ^= (ushort)CRC16_POLYNOMIALS;
                    }
                }	   /** end for **/
            }	/** endfor **/

            // Reflecting the 16-bit register gives the final bit order; the final XOR value is
            // zero, so no XOR follows.
            wCRC = Reflect(wCRC, 16);
            return wCRC;

        } /** end CalculateCRC 16 **/

        #endregion
    }
    //--------------------------------------------------------
    // Platform
    //--------------------------------------------------------

    public sealed class Platform
    {
        private string id;

        public const string Ftb500 = "FTB500"; // not localized
        public const string Ftb200 = "FTB200"; // not localized
        public const string Axs300 = "AXS300"; // not localized


        /// <summary>
        /// The id must be one of the three constants, with exact case-sensitive comparison;
        /// anything else, null included, throws ArgumentException.
        /// </summary>
        public Platform(string id)
        {
            if (id != Ftb500 && id != Ftb200 && id != Axs300)
                throw new ArgumentException();

            this.id = id;
        }

        //--------------------------------------------------------
        // GetMainFormConfiguration
        //--------------------------------------------------------
        internal IMainFormConfiguration GetMainFormConfiguration()
        {
            IMainFormConfiguration configuration;

            // The constructor already limits id to the three constants, so the default branch
            // falls back to the FTB500 configuration.
            switch (id)
            {
                case Ftb500:
                    configuration = new Ftb500MainFormConfiguration();
                    break;
                case Ftb200:
                    configuration = new Ftb200MainFormConfiguration();
                    break;
                case Axs300:
                    configuration = new Axs300MainFormConfiguration();
                    break;
                default:
                    configuration = new Ftb500MainFormConfiguration();
                    break;
            }

            return configuration;
        }
    }

    public class Ftb200MainFormConfiguration : MainFormConfiguration
    {
        /// <summary>
        /// Fixes the window at 640x480, opens it in the normal (not maximized) state, and selects
        /// the default title bar and the full status bar.
        /// </summary>
        public Ftb200MainFormConfiguration()
        {
            // Size
            this.Size = new Size(640, 480);

            // The mainform window is initially in normal state
            InitialMainFormWindowState = FormWindowState.Normal;

            // Titlebar appears maximized and display the Maximize button
            TitleBarStyle = MainFormTitleBarStyle.Default;

            // Show Macimize and Restore buttons
            StatusBarStyle = MainFormStatusBarStyle.Full;
        }
    }
}
