using System;

namespace Ralsanex.Selnerix.VpnInstaller
{
    /// <summary>
    /// An installation kit that is refused (wrong file type, name or version); its message is shown to the user.
    /// </summary>
    [Serializable]
    public class VpnInstallerException : Exception
    {
        public VpnInstallerException(string message)
            : base(message)
        {
        }
    }
}
