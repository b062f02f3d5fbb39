namespace Ralsanex.Kernos.Platform
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Class that encapsulate the F200Eeprom service.
    /// </summary>
    internal class F200Eeprom : IDisposable
    {
        /// <summary>
        /// IF200Eeprom interface that this class uses to communicate with F200Eeprom service.
        /// </summary>
        [ComImport, Guid("7EFB18A5-E9AD-4999-A8E2-BEF96A5E840F"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IF200Eeprom
        {
            /// <summary>
            /// Gets or sets the raw byte array of the eeprom.
            /// </summary>
            [DispId(1)]
            byte[] Eeprom
            {
                get;
                set;
            }
        }

        /// <summary>
        /// IF200Eeprom2 interface that this class uses to communicate with F200Eeprom service.
        /// </summary>
        [ComImport, Guid("7CCCB20D-0A88-4d34-9FDC-F38B53F77949"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
        internal interface IF200Eeprom2
        {
            /// <summary>
            /// Gets or sets the raw byte array of the eeprom.
            /// </summary>
            [DispId(1)]
            byte[] Eeprom
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the BIOS version.
            /// </summary>
            [DispId(2)]
            string BIOSVersion
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the EC version.
            /// </summary>
            [DispId(3)]
            string ECVersion
            {
                get;
                set;
            }

            /// <summary>
            /// Gets or sets the PMIC version.
            /// </summary>
            [DispId(4)]
            string PMICVersion
            {
                get;
                set;
            }
        }

        #region COMPONENT & CONSTRUCTORS

        /// <summary>
        /// IF200Eeprom Service.
        /// </summary>
        private F200Eeprom.IF200Eeprom f200Eeprom;

        /// <summary>
        /// Gets the IF200Eeprom service interface.
        /// </summary>
        public F200Eeprom.IF200Eeprom Eeprom
        {
            get
            {
                return f200Eeprom;
            }
        }

        /// <summary>
        /// Gets the IF200Eeprom2 service interface.
        /// </summary>
        public F200Eeprom.IF200Eeprom2 Eeprom2
        {
            get
            {
                // Non-null only when the same COM object also implements IF200Eeprom2. No second
                // object is created.
                return f200Eeprom as F200Eeprom.IF200Eeprom2;
            }
        }

        /// <summary>
        /// Initializes a new instance of the F200Eeprom class.
        /// </summary>
        public F200Eeprom()
        {
            // COMPONENT INITIALIZATION 
            Guid guid = new Guid("b88ed46e-c62a-4be5-8850-8e827ef7a62d");

            // With throwOnError set to false, an unregistered class gives null. The instance then
            // has null interfaces and callers skip the service.
            Type t = Type.GetTypeFromCLSID(guid, false);

            if (t != null)
            {
                try
                {
                    // An activation failure is swallowed, so construction never throws and Eeprom
                    // stays null.
                    f200Eeprom = (F200Eeprom.IF200Eeprom)Activator.CreateInstance(t);
                }
                catch 
                { 
                    return; 
                }
            }
        }
        #endregion

        /// <summary>
        /// Dispose underlying object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Releases the unmanaged resources and disposes of the managed resources used.
        /// </summary>
        /// <param name="disposing">If true, managed resources should be disposed; otherwise, only unmanaged resources should be released.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (f200Eeprom != null)
                {
                    // Releases every reference this runtime holds to the COM object, so the
                    // interfaces from Eeprom and Eeprom2 must not be used after Dispose.
                    Marshal.FinalReleaseComObject(f200Eeprom);
                }
            }
        }
    }
}
