/*
 * Declares a reporting tree node that lists its own object IDs and child elements, plus an include
 * or exclude capability choice.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public enum ReportingCapability
    { Include, Exclude };

    public interface IReportElement
    {
        IList<IDbObjectID> GetReportDbObjectIds();
        IList<IReportElement> GetReportSubElement();
    }
}
