using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the DsnPdhSetupReport view.
    /// </summary>
    public interface IDsnPdhSetupReportModelProvider : IModelProvider
    {
    }
}
