/*
 * A named property of a job with a string value, visibility, a category, a display order, an
 * edit-enabled flag and a list of predefined values.
 */
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IGeneralProperty : ISynchroObject, IVersionSynchroObject
    {
        string DisplayName { get; }
        string Value { get; }
        bool Visible { get; }
        List<IPredefinedValue> PredefinedValues { get; }
        GeneralPropertyCategory Category { get; }
        int Order { get; }
        bool IsEditEnable { get; }
    }
}
