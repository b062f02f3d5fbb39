/*
 * Declares callback signatures for a single checked state, three threshold-application flags for
 * bidirectional and unidirectional results, and a list of applied standards.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OtdrOlm.UI.User_Control
{
    public delegate void CheckedChangedEventHandler(bool isChecked);
    public delegate void CheckedChangedEventHandlerThresholds(bool applyBidir, bool applyUnidir, bool ignoreUnidir);
    public delegate void StandardsAppliedUpdatedEventHandler(List<StandardInfo> standards);
}
