/*
 * Finds a file's MIME type by reading up to its first 256 bytes and passing them, with the file
 * name, to the Windows urlmon FindMimeFromData call, which inspects the content and returns the
 * type as a native Unicode string.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace FastReporter.BL.HelperClasses
{
    internal static class MimeDetect
    {
        /// <summary>
        /// SizeParamIndex = 3 tells the marshaller that cbSize, the fourth argument, gives how many
        /// bytes of pBuffer to pass.
        /// </summary>
        [DllImport(@"urlmon.dll", EntryPoint = "FindMimeFromData", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = false)]
        private static extern int FindMimeFromData(
            IntPtr pBC,
            [MarshalAs(UnmanagedType.LPWStr)] string pwzUrl,
            [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.I1, SizeParamIndex = 3)]
          byte[] pBuffer,
            int cbSize,
            [MarshalAs(UnmanagedType.LPWStr)] string pwzMimeProposed,
            int dwMimeFlags,
            out IntPtr ppwzMimeOut,
            int dwReserved);
        /// <summary>
        /// Get the MIME string from the file
        /// </summary>
        /// <param name="filename">Filename with full path</param>
        /// <returns>mimestring</returns>
        public static String GetMimeFromFile(String filename)
        {
            // This check is outside the try block, so a missing file reaches the caller as an
            // exception instead of the fallback type.
            if (!File.Exists(filename))
                throw new FileNotFoundException(filename + " not found");
            // cbSize is capped at the file length, so the native call never reads the zero bytes
            // past the content: a 100-byte file gives 100, a 10 000-byte file gives 256.
            int mimeBuffLen = (int)Math.Min(new FileInfo(filename).Length, 256L);
            byte[] buffer = new byte[256];
            using (FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                stream.Read(buffer, 0, stream.Length >= 256 ? 256 : (int)stream.Length);
                try
                {
                    IntPtr mimeType;
                    int result = FindMimeFromData(
                        IntPtr.Zero,
                        filename,
                        buffer,
                        mimeBuffLen,
                        null,
                        0,
                        out mimeType,
                        0);
                    // A non-zero HRESULT is turned into an exception, which the catch below turns
                    // into the fallback string.
                    if (result != 0)
                        throw Marshal.GetExceptionForHR(result);
                    string mime = Marshal.PtrToStringUni(mimeType);
                    // The native call allocates the result string, so it is freed here after
                    // PtrToStringUni has copied it.
                    Marshal.FreeCoTaskMem(mimeType);
                    return mime;
                }
                catch (Exception)
                {
                    // Any failure of the native call or marshalling gives this fixed placeholder
                    // instead of an exception.
                    return "unknown/unknown";
                }
            }
        }
    }
}
