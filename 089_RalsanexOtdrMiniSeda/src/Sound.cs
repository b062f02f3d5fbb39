using System;
using System.Runtime.InteropServices;


namespace Ralsanex.Otdr.MiniSeda
{
    /// <summary>
    /// Sound wrapper
    /// </summary>
    public class Sound
    {
        // win api Flags
        #region Flags

        private enum Flags
        {
            SND_SYNC = 0x0000,
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_MEMORY = 0x0004,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004,
        }

        #endregion

        // variables
        #region Variables

        private byte[] m_soundBytes;
        private GCHandle m_soundHandle;

        #endregion

        // construction
        #region Construction

        /// <summary>
        /// Construct the object from a sound in memory
        /// </summary>
        public Sound(byte[] soundBytes)
        {
            // The array is stored as given, not copied, and kept pinned
            // so asynchronous playback can read it after Play returns.
            m_soundBytes = soundBytes;
            m_soundHandle = GCHandle.Alloc(soundBytes, GCHandleType.Pinned);
        }

        ~Sound()
        {
            if (m_soundHandle.IsAllocated)
                m_soundHandle.Free();
        }

        #endregion

        // functions
        #region PlaySound

        [DllImport("CoreDll.DLL", EntryPoint = "PlaySound", SetLastError = true)]
        private static extern int WCE_PlaySoundBytes(byte[] szSound, IntPtr hMod, int flags);

        /// <summary>
        /// Play the sound.
        /// </summary>
        public void Play()
        {
           //Play the sound
            WCE_PlaySoundBytes(m_soundBytes, IntPtr.Zero,
                (int)(Flags.SND_ASYNC | Flags.SND_MEMORY));
        }

        #endregion
    }
}
