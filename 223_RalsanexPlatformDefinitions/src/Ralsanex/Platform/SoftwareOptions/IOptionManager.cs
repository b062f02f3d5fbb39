using System;

namespace Ralsanex.Platform.SoftwareOptions
{
    /// <summary>
    /// The platform client that lists the software options of an instrument serial number
    /// (Ralsanex.Platform.ClientFactory creates it).
    /// </summary>
    public interface IOptionManager : IDisposable
    {
        OptionInformation[] GetOptions(string serialNumber);
    }
}
