using System;

namespace Ralsanex.Kernos.Rapi
{
    /// <summary>
    /// Progress of a file copy between the desktop and the device (RapiDevice.CopyFileProgress and
    /// CopyFileCanceled). Setting Cancel in a progress handler stops the copy.
    /// </summary>
    public class CopyFileProgressEventArgs : EventArgs
    {
        private readonly string localFileName;
        private readonly string remoteFileName;
        private readonly int percent;
        private bool cancel;

        public CopyFileProgressEventArgs(string localFileName, string remoteFileName, int percent)
        {
            this.localFileName = localFileName;
            this.remoteFileName = remoteFileName;
            this.percent = percent;
        }

        public string LocalFileName
        {
            get { return localFileName; }
        }

        public string RemoteFileName
        {
            get { return remoteFileName; }
        }

        /// <summary>Part of the file copied so far, 0 to 100.</summary>
        public int Percent
        {
            get { return percent; }
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }
    }
}
