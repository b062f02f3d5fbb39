/*
 * Sets JTAG pin levels by writing one byte per pin state to a stream. The io field holds the TCK,
 * TMS, TDI and TDO bits, and only a TCK change, a TCLK change or Flush writes it, so TMS, TDI and
 * TDO changes travel with the next clock edge. The constructor raises the outputs, flushes and
 * resets the TAP to Run-Test/Idle. WriteIR, WriteDR16 and WriteDR20 each start there, clock their
 * bits through the shift state and return to Run-Test/Idle, and with useTDOSignal the shift's
 * rising-edge bytes carry the TDO bit.
 */
using System;
using System.IO;

namespace Ralsanex.Otdr.PowerMeter.JTAG
{
    internal class JTAGBitBangWriter : IDisposable
    {
        #region Private fields & constants

        private bool disposed;
        private Stream stream;

        private IO io;

        [Flags()]
        internal enum IO : byte
        {
            TCK = 0x01,
            TMS = 0x02,
            TDI = 0x10,
            TDO = 0x40,
        };

        #endregion // Private fields & constants
        
        #region Constructors & Dispose

        public JTAGBitBangWriter( Stream stream )
        {
            this.stream = stream;

            // TCK 0x01, TMS 0x02 and TDI 0x10 together make the first byte written 0x13.
            this.io = IO.TCK | IO.TMS | IO.TDI;
            this.Flush();

            this.ResetTAP();
        }

        public void Dispose()
        {
            this.Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            // Flushes before setting the flag because Flush throws once disposed is true; a second
            // Dispose skips both.
            if (disposing && !this.disposed)
            {
                this.Flush();

                this.disposed = true;
            }
        }

        #endregion // Constructors

        #region Properties

        /// <summary>
        /// Changes only the in-memory state, like TDI and TDO; the new level is written with the
        /// next TCK edge or Flush.
        /// </summary>
        private bool TMS
        {
            get
            {
                return ((byte)(this.io & IO.TMS) == (byte)IO.TMS);
            }
            set
            {
                this.io = value ? (this.io | IO.TMS) : (this.io & ~IO.TMS);
            }
        }
        private bool TDI
        {
            get
            {
                return ((byte)(this.io & IO.TDI) == (byte)IO.TDI);
            }
            set
            {
                this.io = value ? (this.io | IO.TDI) : (this.io & ~IO.TDI);
            }
        }
        private bool TDO
        {
            get
            {
                return ((byte)(this.io & IO.TDO) == (byte)IO.TDO);
            }
            set
            {
                this.io = value ? (this.io | IO.TDO) : (this.io & ~IO.TDO);
            }
        }
        /// <summary>
        /// Writes a byte only when the level changes, so setting an already-low TCK to false emits
        /// nothing and each real edge emits exactly one byte.
        /// </summary>
        private bool TCK
        {
            get
            {
                return ((byte)(this.io & IO.TCK) == (byte)IO.TCK);
            }
            set
            {
                if( TCK != value )
                {
                    this.io = value ? (this.io | IO.TCK) : (this.io & ~IO.TCK);
                    this.stream.WriteByte((byte)this.io );
                }
            }
        }
        /// <summary>
        /// Mirrors the TDI bit; a change first writes the state byte as it stands, then flips TDI,
        /// so the new level goes out with the following edge or flush.
        /// </summary>
        public bool TCLK
        {
            get
            {
                if (disposed) throw new ObjectDisposedException(GetType().FullName);
                
                return ((byte)(this.io & IO.TDI) == (byte)IO.TDI);
            }
            set
            {
                if (disposed) throw new ObjectDisposedException(GetType().FullName);
                
                if( this.TCLK != value )
                {
                    this.stream.WriteByte((byte)this.io );
                    this.io = value ? (this.io | IO.TDI) : (this.io & ~IO.TDI);
                }
            }
        }

        #endregion // Properties
        
        #region Methods

        /// <summary>
        /// Six rising edges with TMS high put the TAP into Test-Logic-Reset from any state, and the
        /// final edge with TMS low moves it to Run-Test/Idle.
        /// </summary>
        private void ResetTAP()
        {
            this.TDI = true;
            this.TMS = true;
            this.TCK = true;

            for( int i = 6; i > 0; --i )
            {
                this.TCK = false;
                this.TCK = true;
            }

            this.TCK = false;
            this.TMS = false;
            this.TCK = true;

            this.Flush();
        }

        public void WriteIR( byte data, bool useTDOSignal )
        {
            if (disposed) throw new ObjectDisposedException(GetType().FullName);
            
            if( useTDOSignal ) this.Flush();

            // The shift loop leaves TDI at the last data bit, so the level from before the shift
            // is kept here and put back after it.
            bool tclk = this.TCLK; // Save

            // From Run-Test/Idle, rising edges with TMS at 1, 1, 0, 0 pass Select-DR-Scan,
            // Select-IR-Scan and Capture-IR and end in Shift-IR.
            this.TMS = true;
            this.TCK = false;
            this.TCK = true;
            this.TCK = false;

            this.TCK = true;
            this.TMS = false;
            this.TCK = false;
            this.TCK = true;
            this.TCK = false;
            this.TCK = true;

            // TMS rises on bit 7 so the last edge leaves Shift-IR for Exit1-IR; data 0x05 sends
            // TDI levels 1,0,1,0,0,0,0,0.
            for( byte i = 0; i < 0x08; ++i )
            {
                this.TDI = ((((data >> i) & 0x01) == 0x01)); // Incoming LSB first
                if( i == 7 ) this.TMS = true;

                this.TCK = false;
                // TDO is set only between the falling and rising edge, so it appears in each
                // rising-edge byte and is clear again before the next falling one.
                this.TDO = useTDOSignal;
                this.TCK = true;
                this.TDO = false;
            }

            this.TCLK = tclk; // Restore

            // With TMS still high this edge moves from Exit1-IR to Update-IR; the next edge, with
            // TMS low, returns to Run-Test/Idle.
            this.TCK = false;
            this.TCK = true;

            this.TMS = false;
            this.TCK = false;
            this.TCK = true;

            this.TMS = true;

            this.stream.WriteByte((byte)this.io);
        }
        public void WriteDR16(ushort data, bool useTDOSignal)
        {
            if (disposed) throw new ObjectDisposedException(GetType().FullName);
            
            if( useTDOSignal ) this.Flush();

            bool tclk = this.TCLK; // Save

            // Rising edges with TMS at 1, 0, 0 go from Run-Test/Idle through Select-DR-Scan and
            // Capture-DR into Shift-DR.
            this.TMS = true;
            this.TCK = false;
            this.TCK = true;
            this.TMS = false;
            this.TCK = false;
            this.TCK = true;
            this.TCK = false;
            this.TCK = true;

            // Tests bit 15 and shifts left each pass, raising TMS on the last bit to leave
            // Shift-DR; 0x8001 sends 1 first and 1 last.
            for( byte i = 0; i < 16; ++i )
            {
                this.TDI = (((data & 0x8000) != 0x0000)); // Incoming MSB first
                data <<= 1;

                if( i == 15 ) this.TMS = true;

                this.TCK = false;
                this.TDO = useTDOSignal;
                this.TCK = true;
                this.TDO = false;
            }

            this.TCLK = tclk; // Restore

            this.TCK = false;
            this.TCK = true;

            this.TMS = false;
            this.TCK = false;
            this.TCK = true;

            this.TMS = true;

            this.stream.WriteByte((byte)this.io);
        }
        public void WriteDR20(uint data, bool useTDOSignal)
        {
            if (disposed) throw new ObjectDisposedException(GetType().FullName);
            
            if( useTDOSignal ) this.Flush();

            bool tclk = this.TCLK; // Save

            this.TMS = true;
            this.TCK = false;
            this.TCK = true;
            this.TMS = false;
            this.TCK = false;
            this.TCK = true;
            this.TCK = false;
            this.TCK = true;

            for (byte i = 0; i < 20; ++i)
            {
                // Bit 19 is the top of the 20-bit field; bits above it are shifted away without
                // being sent.
                this.TDI = (((data & 0x00080000) != 0x00000000)); // Incoming MSB first
                data <<= 1;

                if( i == 19 ) this.TMS = true;

                this.TCK = false;
                this.TDO = useTDOSignal;
                this.TCK = true;
                this.TDO = false;
            }

            this.TCLK = tclk; // Restore

            this.TCK = false;
            this.TCK = true;

            this.TMS = false;
            this.TCK = false;
            this.TCK = true;

            this.TMS = true;

            this.stream.WriteByte((byte)this.io);
        }

        public void Flush()
        {
            if (disposed) throw new ObjectDisposedException(GetType().FullName);

            this.stream.WriteByte((byte)this.io);
            this.stream.Flush();
        }

        #endregion // Methods
    }
}
