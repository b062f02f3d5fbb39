/*
 * Bundles one connection's state into a single object that can be passed around: a framed meter
 * stream, a BinaryReader and BinaryWriter, an AsyncRaiseEvents instance and a lock object. All
 * five are exposed as properties, and every one except the lock can be replaced by callers.
 * Dispose closes whichever of the AsyncRaiseEvents instance, stream, reader and writer are
 * non-null at that moment, so objects swapped in through the setters are the ones released.
 */
namespace Ralsanex.MiniToolbox {
    using System;
    using Ralsanex.Kernos;
    using System.IO;

    public class CommunicationArgs : IDisposable {
        #region Member Variables
        private OpticalPowerMeterStream stream;
        private BinaryReader binaryReader;
        private BinaryWriter binaryWriter;
        private AsyncRaiseEvents asyncEvents = new AsyncRaiseEvents();
        /// <summary>
        /// SyncRoot hands out this object; it is created once and is readonly, so every caller
        /// locking on it shares the same monitor.
        /// </summary>
        private readonly object syncRoot = new object();
        #endregion

        #region Constructor
        public CommunicationArgs() {
        }
        #endregion

        #region IDisposable Members

        public void Dispose() {
            this.Dispose(true);
        }

        /// <summary>
        /// With disposing false nothing is released; with true the stream is closed before the
        /// reader and writer.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                if (this.asyncEvents != null) {
                    this.asyncEvents.Dispose();
                }

                if (stream != null)
                    stream.Close();

                if (binaryReader != null)
                    binaryReader.Close();

                if (binaryWriter != null)
                    binaryWriter.Close();
            }
        }

        #endregion
        #region Properties
        public AsyncRaiseEvents AsyncEvents {
            get { return this.asyncEvents; }
            set { this.asyncEvents = value; }
        }
        

        public OpticalPowerMeterStream Stream {
            get {
                return this.stream;
            }
            set {
                stream = value;
            }
        }
        public BinaryReader BinaryReader {
            get {
                return this.binaryReader;
            }
            set {
                binaryReader = value;
            }
        }
        public BinaryWriter BinaryWriter {
            get {
                return this.binaryWriter;
            }
            set {
                binaryWriter = value;
            }
        }
        
        public Object SyncRoot {
            get { return this.syncRoot; }
        }
        #endregion
    }
}
