/*
 * Adaptive content whose only added member is a getter-only IncludeLogger flag.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Client.Framework;

    public interface IReportStructureAdaptiveContent : IAdaptiveContent
    {
        bool IncludeLogger { get; }
    }
}
