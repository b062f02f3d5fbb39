/*
 * Internal setters for every general property field; each new set-only member hides the matching
 * public getter, so code outside the assembly, which cannot see this internal interface, gets
 * read-only access.
 */
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IGeneralPropertyInternal : IGeneralProperty, ISynchroObjectInternal
    {
        new string DisplayName { set; }
        new string Value { set; }
        new bool Visible { set; }
        new List<IPredefinedValue> PredefinedValues { set; }
        new GeneralPropertyCategory Category { set; }
        new int Order { set; }
        new bool IsEditEnable { set; }
    }
}
