namespace Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup
{
    /// <summary>
    /// Marks an object that browses the instrument's test setup; interceptors and proxies treat browsers apart.
    /// </summary>
    public interface IBrowser
    {
    }
}
