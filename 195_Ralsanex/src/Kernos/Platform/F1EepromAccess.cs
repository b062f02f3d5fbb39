/*
 * Caches and exchanges the platform identification EEPROM image and the BIOS and EC version
 * strings through one lazily created instance. Reads try the F200Eeprom COM service first and fall
 * back to the EC-backed SusiEcPlatformEepromStream, seeding the service when it held no image.
 * Writes go to both the service and the stream, and the stream copy is verified by parsing it
 * again. Versions come from the service's second interface or else from FTB1EC, and are then
 * written back to the service. Public accessors take the static syncRoot lock first and then the
 * MutexMng EEPROM state mutex, so hardware access is serialized in that order.
 */
namespace Ralsanex.Kernos.Platform
{
    using System;
    using System.Diagnostics;
    using System.IO;

    using Ralsanex;
    using Ralsanex.EepromSections;
    using Ralsanex.Kernos.Platform.Detection;

    /// <summary>
    /// Class that gives access to EEPROM for F1 platform.
    /// </summary>
    internal class F1EepromAccess 
    {
        /// <summary>
        /// Number of retry.
        /// </summary>
        internal const int MaxRetry = 3;

        private const int EepromAccessTimeoutMs = 30000;
    
        /// <summary>
        /// Holds the single instance; ReleaseInstance clears it so the next GetInstance builds a
        /// fresh one.
        /// </summary>
        private static F1EepromAccess instance;
        #region ContainerMembers
        
        /// <summary>
        /// Platfrom EEPROM Buffer.
        /// </summary>
        private byte[] eepromBuffer;

        /// <summary>
        /// Ec Version.
        /// </summary>
        private string ecVersion;

        /// <summary>
        /// Bios Version.
        /// </summary>
        private string biosVersion;

        #endregion ContainerMembers

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="F1EepromAccess"/> class.
        /// </summary>
        private F1EepromAccess()
        {
            // Stays null until the first read or write fills the cache.
            eepromBuffer = null;
        }

        /// <summary>
        /// Releases the unmanaged resources and disposes of the managed resources used.
        /// </summary>
        /// <param name="disposing">If true, managed resources should be disposed; otherwise, only unmanaged resources should be released.</param>
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion Constructors

        /// <summary>
        /// One static lock serves both singleton creation and every instance accessor, so Buffer
        /// and version reads from different threads never overlap.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Returns a reference to the object F1EepromAccess instance 
        /// </summary> 
        public static F1EepromAccess GetInstance()
        {
            // Double check: the outer test skips the lock once the instance exists, and the inner
            // test stops two racing threads from each creating one.
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new F1EepromAccess();
                    }
                }
            }
            return instance;
        }

        internal static void ReleaseInstance()
        {
            if (instance != null)
            {
                if (instance != null)
                {
                    lock (syncRoot)
                    {
                        // A later GetInstance returns a new object with no cached buffer or
                        // versions, so the versions are read again from the service or EC.
                        instance = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets EEPROM buffer.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                lock (syncRoot)
                {
                    byte[] eeprom = null;
                    // Each get reads the EEPROM again rather than returning the cache, so the
                    // result reflects the current service or hardware contents.
                    ReadEepromWithMutex();
                    if (eepromBuffer != null)
                    {
                        // The caller gets a copy, so changing the returned array does not alter
                        // the cached buffer.
                        eeprom = new byte[eepromBuffer.Length];
                        eepromBuffer.CopyTo(eeprom, 0);
                    }
                    return eeprom;
                }

            }
            set
            {
                lock (syncRoot)
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException();
                    }
                    // The input is copied before writing, so later changes to the caller's array
                    // cannot reach the cache or the devices.
                    byte[] eeprom = new byte[value.Length];
                    value.CopyTo(eeprom, 0);
                    WriteEepromWithMutex(eeprom);
                }
            }
        }

        /// <summary>
        /// Bypasses the lock, the mutex and copying: it exposes or replaces the cached array
        /// itself, and setting it writes nothing to any device.
        /// </summary>
        internal byte[] RawBuffer
        {
            get { return eepromBuffer; }
            set { eepromBuffer = value; }
        }

        /// <summary>
        /// Returns the BIOS version.
        /// </summary>
        public string BiosVersion
        {
            get 
            { 
                lock (syncRoot)
                {
                    // ReadVersions only contacts the service or EC while either cached string is
                    // null or empty; after that the cached values are returned.
                    ReadVersions();
                    return biosVersion; 
                }
            }
        }

        /// <summary>
        /// Returns the Ec version.
        /// </summary>
        public string EcVersion
        {
            get 
            { 
                lock (syncRoot)
                {
                    ReadVersions();
                    return ecVersion; 
                }
            }
        }

        #region Eeprom read and write
        /// <summary>
        /// Write EEPROM with mutex. Prevent multiple access.
        /// </summary>
        /// <param name="eeprom">EEPROM buffer.</param>
        private void WriteEepromWithMutex(byte[] eeprom)
        {

            try
            {
                // The release sits in finally, so the mutex is freed even when the write or its
                // verification throws.
                MutexMng.AcquireEepromStateMutex();
                WriteEepromInternal(eeprom);
            }
            finally
            {
                MutexMng.ReleaseEepromStateMutex();
            }
        }

        private void WriteEepromInternal(byte[] eeprom)
        {
            // First try to write into any valid smbios entry
            eepromBuffer = eeprom;
            // The cache already holds the new image here, so it keeps that image even if the
            // writes below fail.
            using (F200Eeprom smbioseeprom = new F200Eeprom())
            {
                if (smbioseeprom != null && smbioseeprom.Eeprom!=null)
                {
                    // The service receives a separate copy rather than the cached array itself.
                    byte[] tmp = new byte[eeprom.Length];
                    eeprom.CopyTo(tmp, 0);
                    smbioseeprom.Eeprom.Eeprom = tmp;
                }
            }

            // The identification EEPROM is written after the service, so a failure here throws
            // after the service copy has already been updated.
            WriteIdentificationEeprom(eepromBuffer);         
        }

        /// <summary>
        /// Writes the identification eeprom.
        /// </summary>
        /// <param name="eeprom">The eeprom.</param>
        private void WriteIdentificationEeprom(byte[] eeprom)
        {
            // Up to MaxRetry write attempts, and inside each attempt up to MaxRetry parses for
            // verification.
            int retryCount = 0;
            //Initialize success to false;
            bool success = false;
            using (SusiEcPlatformEepromStream eepromstream = new SusiEcPlatformEepromStream())
            {
                while (retryCount < MaxRetry && !success)
                {
                    try
                    {
                        // Seeking to the start on every attempt makes each retry rewrite the whole
                        // image from offset 0.
                        eepromstream.Seek(0, SeekOrigin.Begin);
                        eepromstream.Write(eeprom, 0, eeprom.Length);
                        int verifyCount = 0;
                        bool verifysuccess = false;
                        while (verifyCount < MaxRetry && !verifysuccess)
                        {
                            try
                            {
                                eepromstream.Seek(0, SeekOrigin.Begin);
                                // verifysuccess becomes true once parsing succeeds, so the inner
                                // loop stops whether or not the bytes match; only success decides
                                // if the write is retried.
                                EepromSectionCollection verifySection = EepromSectionCollection.CreateFromStream(eepromstream);
                                verifysuccess = true;
                                using(MemoryStream memstream = new MemoryStream())
                                {
                                    verifySection.SaveToStream(memstream);
                                    byte[] verify = memstream.ToArray();
                                    // The re-serialized sections must equal the written image byte
                                    // for byte: for a 256-byte image, a length of 256 with every
                                    // byte equal sets success, while a difference at index 10
                                    // clears it and causes another write.
                                    if (verify.Length == eeprom.Length)
                                    {
                                        success = true;
                                        for (int i = 0; i < eeprom.Length; i++)
                                        {
                                            if (eeprom[i] != verify[i])
                                            {
                                                success = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // After three parse failures the inner loop ends with success
                                // still false, and the outer loop counts the attempt and writes
                                // again.
                                verifyCount++;
                            }
                        }
                        retryCount++;
                    }
                    catch
                    {
                        retryCount++;
                    }
                } 
            }
            // Reached with success false only after all MaxRetry write attempts have failed or
            // failed verification.
            if (!success)
            {
                // Log
                try
                {
                    // Any error from writing the log entry is swallowed, so the
                    // PlatformEpromException below still reaches the caller.
                    EventLog.WriteEntry("Ralsanex.Kernos.Platform.Detection", "Write platform Eeprom failed, retried once Failed", System.Diagnostics.EventLogEntryType.Error, 546);
                }
                catch
                {
                    // Keep Running
                }
                throw new PlatformEpromException("An error occurred while writing platform's EEPROM.", null);
            }
        }

        /// <summary>
        /// Read EEPROM with mutex. Prevent multiple access.
        /// </summary>
        private void ReadEepromWithMutex()
        {
            try
            {
                MutexMng.AcquireEepromStateMutex();
                ReadEepromInternal();
            }
            finally
            {
                MutexMng.ReleaseEepromStateMutex();
            }
        }

        /// <summary>
        /// Reads the eeprom internal.
        /// </summary>
        private void ReadEepromInternal()
        {
            // First Try to read from an associated smbios entry if the eeprom is stored there.
            using (F200Eeprom smbioseeprom = new F200Eeprom())
            {
                // Eeprom2 is non-null only when the COM object was created and also supports the
                // second interface, which also makes Eeprom non-null.
                if (smbioseeprom!=null && smbioseeprom.Eeprom2!=null)
                {
                    byte[] e = smbioseeprom.Eeprom2.Eeprom;
                    // A non-empty image from the service wins, and the EC stream is not touched.
                    if (e != null && e.Length != 0)
                    {
                        eepromBuffer = new byte[e.Length];
                        e.CopyTo(eepromBuffer, 0);
                        return;
                    }
                    // When the service has a null or empty image, it is read from the EC and a
                    // copy is stored through the first interface, so the next read can be served
                    // by the service.
                    eepromBuffer = ReadIdentificationEeprom();
                    byte[] tmp = new byte[eepromBuffer.Length];
                    eepromBuffer.CopyTo(tmp, 0);
                    smbioseeprom.Eeprom.Eeprom = tmp;
                }
                else
                {
                    // Without the service, every read goes to the EC stream and nothing is stored
                    // elsewhere.
                    eepromBuffer = ReadIdentificationEeprom();
                }
            }
        }

        /// <summary>
        /// Reads the identification eeprom.
        /// </summary>
        /// <returns>Platform's Eeprom</returns>
        private byte[] ReadIdentificationEeprom()
        {
            byte[] eeprom = null;
            int retryCount = 0;
            //Initialize success to false;
            bool success = false;
            using (SusiEcPlatformEepromStream eepromstream = new SusiEcPlatformEepromStream())
            {
                while (retryCount < MaxRetry && !success)
                {
                    try
                    {
                        eepromstream.Seek(0, SeekOrigin.Begin);
                        // The returned bytes are the parsed sections serialized again, which is
                        // the same form the write path compares against during verification.
                        EepromSectionCollection verifySection = EepromSectionCollection.CreateFromStream(eepromstream);
                        using (MemoryStream memstream = new MemoryStream())
                        {
                            verifySection.SaveToStream(memstream);
                            eeprom = memstream.ToArray();
                        }
                        success = true;                       
                    }
                    catch
                    {
                        retryCount++;
                    }
                }
            }
            // eeprom remains null only when all MaxRetry attempts threw.
            if(eeprom == null)
            {
                // Log
                try
                {
                    EventLog.WriteEntry("Ralsanex.Kernos.Platform.Detection", "Read platform Eeprom failed, retried once Failed", System.Diagnostics.EventLogEntryType.Error, 545);
                }
                catch
                {
                    // Keep Running
                }
                throw new PlatformEpromException("An error occurred while reading platform's EEPROM.", null);
            }
            return eeprom;
        }

        #endregion Eeprom read and write

        #region versions
        /// <summary>
        /// Reads the versions.
        /// </summary>
        private void ReadVersions()
        {
            // If versions are not already defined
            if (string.IsNullOrEmpty(biosVersion) || string.IsNullOrEmpty(ecVersion))
            {
                // Try first to read them from any SMBIOS structure
                using (F200Eeprom smbioseeprom = new F200Eeprom())
                {
                    if (smbioseeprom != null && smbioseeprom.Eeprom2 != null)
                    {
                        // Copied even when empty; the check below decides whether the EC must be
                        // asked.
                        biosVersion = smbioseeprom.Eeprom2.BIOSVersion;
                        ecVersion = smbioseeprom.Eeprom2.ECVersion;
                    }

                    // Otherwise read them from BIOS
                    if (string.IsNullOrEmpty(biosVersion) || string.IsNullOrEmpty(ecVersion))
                    {
                        // Reads from the embedded controller. If all three tries fail, it throws
                        // and nothing is pushed back to the service.
                        ReadBusVersions();
                        // Values read from the EC are pushed back to the service so later reads
                        // can get them from there.
                        if (smbioseeprom != null && smbioseeprom.Eeprom2 != null)
                        {
                            smbioseeprom.Eeprom2.BIOSVersion = biosVersion;
                            smbioseeprom.Eeprom2.ECVersion = ecVersion;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read versions from the EC.
        /// </summary>
        private void ReadBusVersions()
        {
            using (FTB1EC ec = new FTB1EC())
            {
                bool success = false;
                int retryCount = 0;
                while (retryCount < MaxRetry && !success)
                {
                    try
                    {
                        ecVersion = ec.ECVersion.ToString();
                        biosVersion = ec.BiosVersion.ToString();
                        // If the BIOS read throws, ecVersion may already hold a new value; the
                        // next attempt overwrites both strings.
                        success = true;
                    }
                    catch (Exception )
                    {
                        retryCount++;
                    }
                }
                if (!success)
                {
                    // Unlike the EEPROM paths, this failure throws without writing an event log
                    // entry.
                    throw new PlatformEpromException("An error occurred while reading platform's versions.", null);
                }
            }
        }

        #endregion versions
    }
}
