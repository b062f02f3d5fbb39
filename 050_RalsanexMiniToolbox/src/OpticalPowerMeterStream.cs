/*
 * Wraps a byte stream with a request/reply protocol. Write collects command bytes, Flush frames
 * and sends them and receives the reply, and Read returns that reply's payload. Flush adds a
 * two-byte length and a CRC16, then reads back a status byte, a two-byte length, the payload and a
 * CRC16, and resends up to three times on a CRC problem. Callers must therefore Write, then Flush,
 * then Read. Clearing the volatile active flag from any thread makes the next check in Flush or
 * Read throw, and every exception first resets all buffers through Clean.
 */
namespace Ralsanex.MiniToolbox
{
    using System;
    using System.IO;

    public class OpticalPowerMeterStream : Stream {
        #region Private fields
        private Stream stream;
        /// <summary>
        /// Count of pending bytes in writeBuffer; Write adds to it, Flush grows it by the four
        /// framing bytes and sets it back to zero after a good exchange.
        /// </summary>
        private Int32 bytesToWrite = 0;
        private Int32 bytesToRead = 0;
        private MemoryStream memStream = new MemoryStream();
        /// <summary>
        /// The command and its four framing bytes must fit in these 100 bytes, so a payload may be
        /// at most 96 bytes; anything larger makes Buffer.BlockCopy throw ArgumentException.
        /// </summary>
        private Byte[] writeBuffer = new Byte[100];
        private Byte[] readBuffer = new Byte[100];
        /// <summary>
        /// Public and volatile so another thread can clear it and Flush or Read see the change at
        /// their next check; nothing in this class sets it back to true.
        /// </summary>
        public volatile bool active = true;
        /// <summary>
        /// At most three sends per Flush; the third failed check throws.
        /// </summary>
        private Int32 numberOfCRCRetry = 3;
        private StreamStatistics streamStatistics = new StreamStatistics();
        #endregion

        public OpticalPowerMeterStream(Stream stream) {
            this.stream = stream;
            
        }

        /// <summary>
        /// Drops pending command bytes and any unread reply payload, so that after an exception the
        /// stream starts again from empty buffers.
        /// </summary>
        private void Clean() {
            bytesToRead = 0;
            bytesToWrite = 0;
            memStream.Position = 0;
            memStream.SetLength(0);
        }

        /// <summary>
        /// A short read is not signalled: the rest of the target keeps its earlier contents, which
        /// for the reused readBuffer means bytes from an earlier reply.
        /// </summary>
        private void ReadFromStream(Byte[] buffer, Int32 offset, Int32 count) {
            Int32 total = 0;
            while (total < count) {
                Int32 n = this.stream.Read(buffer, offset + total, count - total);
                if (n <= 0) {
                    break;
                }
                total += n;
            }
        }

        #region Properties
        public StreamStatistics StreamStatistics {
            get { return streamStatistics; }
        }

        public Int32 BytesToRead {
            // Unread reply payload, computed as memStream length minus position, so it falls as
            // Read consumes bytes; it does not use the bytesToRead field.
            get { return (Int32)(memStream.Length - memStream.Position); }
        }

        public Int32 BytesToWrite {
            get { return (Int32)(bytesToWrite); }
        }

        public override Boolean CanRead {
            get { return stream.CanRead; }
        }

        public override Boolean CanSeek {
            get { return stream.CanSeek; }
        }

        public override Boolean CanWrite {
            get { return stream.CanWrite; }
        }

        public override Int64 Length {
            // Length, Position, Seek and SetLength go straight to the inner stream and say nothing
            // about the buffered command or reply.
            get { return stream.Length; }
        }

        public override Int64 Position {
            get { return stream.Position; }
            set { stream.Position = value; }
        }

        #endregion

        #region Methods
        public override void Flush() {
            try {
                Int32 attempt = 0;
                OpticalPowerMeterErrorId opmErrorId = OpticalPowerMeterErrorId.Success;
                // Counted once per Flush call, not once per resend.
                this.streamStatistics.NumberOfCommandsSent++;
                
                //***** Devant le tableau on place le nombre d'octets à envoyer *****
                Byte[] buffer = new Byte[bytesToWrite + 2];
                // BitConverter uses the host's byte order for the length and CRC. Example: three
                // payload bytes give len0 len1 p0 p1 p2, bytesToWrite becomes 5, the CRC over
                // those 5 bytes goes to indexes 5 and 6, and 7 bytes are sent.
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16)(this.bytesToWrite)), 0, buffer, 0, 2);
                Buffer.BlockCopy(this.writeBuffer, 0, buffer, 2, this.bytesToWrite);
                this.bytesToWrite += 2;
                Buffer.BlockCopy(buffer, 0, this.writeBuffer, 0, this.bytesToWrite);
                
                //***** Derrière le tableau on place le crc *****
                UInt16 crc = Crc16.CalculateCRC16(writeBuffer, (UInt16)(this.bytesToWrite));
                Buffer.BlockCopy(BitConverter.GetBytes(crc), 0, writeBuffer, bytesToWrite, 2);
                this.bytesToWrite += 2;
                
                // A good reply sets attempt to -1 and ends the loop; otherwise attempt counts
                // failures 0, 1, 2.
                while(attempt < this.numberOfCRCRetry && attempt >= 0) {
                    if(this.active == false) {
                        throw new Exception("ModuleNotConnected");
                    }
                    this.stream.Write(writeBuffer, 0, this.bytesToWrite);
                    if (this.active == false) {
                        throw new Exception("ModuleNotConnected");
                    }
                    // The fixed wait means each attempt takes at least 40 ms, and three attempts
                    // at least 120 ms.
                    System.Threading.Thread.Sleep(40);
                    
                    if (this.active == false) {
                        throw new Exception("ModuleNotConnected");
                    }
                    // Each read loops until the requested byte count has arrived or the inner
                    // stream ends.
                    this.ReadFromStream(readBuffer, 0, 3);
                    if (this.active == false) {
                        throw new Exception("ModuleNotConnected");
                    }
                    opmErrorId = (OpticalPowerMeterErrorId)(Convert.ToByte(readBuffer.GetValue(0)));
                    // Byte 0 of the header is the status, and bytes 1 and 2 are the payload
                    // length.
                    this.bytesToRead = (Int32)BitConverter.ToUInt16(readBuffer, 1);
                    
                    // Header and payload are joined here because the reply CRC covers both; a
                    // length of 4 gives a 7-byte array that is checked over all 7 bytes.
                    Byte[] crcArray = new Byte[bytesToRead + 3];
                    Buffer.BlockCopy(this.readBuffer, 0, crcArray, 0, 3);
                    if (this.bytesToRead != 0) {
                        if (this.active == false) {
                            throw new Exception("ModuleNotConnected");
                        }
                        this.ReadFromStream(crcArray, 3, this.bytesToRead);
                        if (this.active == false) {
                            throw new Exception("ModuleNotConnected");
                        }
                    }
                    Byte[] crcValue = new Byte[2];
                    
                    if (this.active == false) {
                        throw new Exception("ModuleNotConnected");
                    }
                    this.ReadFromStream(crcValue, 0, 2);
                    if (this.active == false) {
                        throw new Exception("ModuleNotConnected");
                    }
                    crc = BitConverter.ToUInt16(crcValue, 0);
                    // The payload is stored before the CRC check; if the last attempt fails, the
                    // throw leads to Clean, which empties it again.
                    this.memStream.SetLength(0);
                    if (this.active == false) {
                        throw new Exception("ModuleNotConnected");
                    }
                    this.memStream.Write(crcArray, 3, this.bytesToRead);
                    if (this.active == false) {
                        throw new Exception("ModuleNotConnected");
                    }
                    // Rewound so that Read starts at the first payload byte.
                    this.memStream.Position = 0;
                    if(opmErrorId == OpticalPowerMeterErrorId.InvalidCrc || Crc16.CalculateCRC16(crcArray, (UInt16)(bytesToRead + 3)) != crc) {
                        // An InvalidCrc status from the meter counts as a bad sent command; a
                        // local CRC mismatch counts as a bad received reply.
                        if(opmErrorId == OpticalPowerMeterErrorId.InvalidCrc) {
                            this.streamStatistics.NumberOfCommandsSentInError ++;
                        }else {
                            this.streamStatistics.NumberOfCommandsReceivedInError ++;
                        }
                        
                        if(attempt + 1 == this.numberOfCRCRetry) {
                            throw new Exception("ModuleNotConnected");
                        } else {
                            attempt++;
                        }
                    } else {
                        attempt = -1;
                    }
                }
                // Reached only after a good reply. A non-zero status still throws, with the same
                // message as a disconnect, and the status itself is not carried in the exception.
                this.bytesToWrite = 0;
                if((Int32)opmErrorId > 0) {
                    throw new Exception("ModuleNotConnected");
                }
            } catch (Exception) {
                this.Clean();
                throw;
            }
        }

        public override Int64 Seek(Int64 offset, SeekOrigin origin) {
            return stream.Seek(offset, origin);
        }

        public override void SetLength(Int64 value) {
            stream.SetLength(value);
        }

        public override Int32 Read(Byte[] buffer, Int32 offset, Int32 count) {
            try {
                if(this.active == false) {
                    throw new Exception("ModuleNotConnected");
                }

                // Returns 0 once the payload of the last Flush is used up; nothing is read from
                // the inner stream here.
                return this.memStream.Read(buffer, offset, count);
            } catch (Exception) {
                this.Clean();
                throw;
            }
        }

        public override void Write(Byte[] buffer, Int32 offset, Int32 count) {
            try {
                if (buffer == null)
                    throw new ArgumentNullException("buffer");

                if (offset < 0) {
                    throw new ArgumentOutOfRangeException("offset");
                }

                if (count < 0) {
                    throw new ArgumentOutOfRangeException("count");
                }
                
                // Appends after the bytes already written, so several Write calls build one
                // command until Flush sends it.
                Buffer.BlockCopy(buffer, offset, this.writeBuffer, this.bytesToWrite, count);

                this.bytesToWrite += (UInt16)count;
            } catch (Exception) {
                this.Clean();
                throw;
            }
        }
        #endregion
    }
}
