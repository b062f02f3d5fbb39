/*
 * Sends text to a platform log COM service on FTB-200v2-family or F1 platforms. The constructor
 * throws NotSupportedException on any other platform; otherwise it creates the COM object from its
 * class ID and keeps it as IF200PlatformLog. If creation fails, the exception is only traced, so
 * the object still constructs and Write does nothing.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// Define the F200/FTB-200v2 log services
    /// </summary>
    public class PlatformLog
    {
        /// <summary>
        /// Define IF200PlatformLog
        /// </summary>
        [ComImportAttribute()]
        [GuidAttribute("02EC3948-B332-4E1C-920A-60342D30E9C0")]
        [TypeLibTypeAttribute(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
        internal interface IF200PlatformLog
        {
            /// <summary>
            /// The string is marshalled to COM as a BSTR and the call goes through COM interop.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), DispId(0x60020000)]
            void Write([In, MarshalAs(UnmanagedType.BStr)] string value);
        }

        /// <summary>
        /// Stays null when the class is unregistered, or when creation or the cast failed; Write
        /// checks it before every call.
        /// </summary>
        private IF200PlatformLog f200PlatformLog;

        /// <summary>
        /// Constructor
        /// </summary>
        public PlatformLog()
        {
            if (Detection.Detection.IsFtb200v2Family() || Detection.Detection.IsF1Platform())
            {
                //Open the F200 services
                StartF200ServicePlatformLog();
            }
            else
            {
                throw new NotSupportedException("F200PlatformLog: Platform log not supported on current platform");
            }
        }

        private void StartF200ServicePlatformLog()
        {
            // Passing false makes an unregistered class ID return null instead of throwing.
            Type f200PlatformLogType =
                Type.GetTypeFromCLSID(new Guid("5A8ED47C-4B30-401A-B0D9-ECFEF2673AB0"), false);
            if (f200PlatformLogType != null)
            {
                try
                {
                    // The explicit cast throws InvalidCastException if the created object lacks
                    // the interface, and the catch below traces it.
                    IF200PlatformLog dfProxy = (IF200PlatformLog)Activator.CreateInstance(f200PlatformLogType);
                    this.f200PlatformLog = dfProxy;
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Write in platform log
        /// </summary>
        /// <param name="strValue">String value</param>
        public void Write(string strValue)
        {
            if (f200PlatformLog != null)
            {
                f200PlatformLog.Write(strValue);
            }
        } 
    }
}
