/*
 * Declares two builders of ISerializedCommand values for expert-mode injection: one wraps an
 * analyzer status flag, the other a Criteria paired with a status flag.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.Framework.Database;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public interface IDbExpertModeInjectionCommand
    {
        ISerializedCommand CreateAnalyzerStatusCommand(bool analyzerStatus);

        ISerializedCommand CreateSetCriteriaStatusCommand(Criteria criteria, bool status);
    }
}
