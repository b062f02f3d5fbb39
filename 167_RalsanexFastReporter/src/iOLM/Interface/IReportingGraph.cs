/*
 * Contract for rendering report images: a link view from a target multi-measurement, cable and
 * fiber views from measurement lists, and an OTDR graph for one measurement. GetTargetMultiMeasure
 * returns the ITargtetMultiMeasurement type that GetOlmLinkView takes, linking a measurement list
 * to a link view.
 */
#region Using directives

using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

using Ralsanex.Olm;
using Ralsanex.Olm.UI.LinkView.Calculator;
using Ralsanex.Olm.UI.LinkView.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OtdrOlm;

using F = Ralsanex.FastReporter.Common.OtdrUtility.Filter;
using System.ComponentModel.Design;
using Ralsanex.Olm.UI.LinkView;
using System.Drawing.Imaging;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.Olm.SignalProcessing;

#endregion

namespace Ralsanex.FastReporter.iOLM.Interface;
public interface IReportingGraph
{
    Image GetOlmLinkView(ITargtetMultiMeasurement multi);
    Image GetOlmCableView(List<IMeasurement> measurements);
    Image GetOlmFibersView(List<IMeasurement> measurements);
    ITargtetMultiMeasurement GetTargetMultiMeasure(List<IMeasurement> measurements);
    /// <summary>
    /// The singlePulseTrace argument may be omitted, in which case it defaults to null.
    /// </summary>
    Image GetOtdrGraph(IMeasurement measurement, SinglePulseTrace singlePulseTrace = null);
}
