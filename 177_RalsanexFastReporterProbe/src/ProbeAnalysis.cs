/*
 * Defines the per-fiber result tree. A FiberResult holds a fiber number, its verdict and one
 * ZoneResults per zone. Each zone keeps its defect and scratch entries, its surface area-criteria
 * results, a completion flag and its own verdict. Numbers, names and verdicts have internal
 * setters, so only this assembly assigns them.
 */
using Com.Dorlerex.Models;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Com.Dorlerex.Models.Fip.Model;
using Ralsanex.FastReporter.Common.Classes;
using Ralsanex.FastReporter.Common.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.EventsArguments;
using Ralsanex.FastReporter.Probe.Classes;
using Ralsanex.FastReporter.Probe.Classes.CombinedResult;
using Ralsanex.FastReporter.Probe.Classes.FIP500.Analysis;
using Ralsanex.FastReporter.Probe.Classes.FIP500.EventsArguments;
using Ralsanex.FastReporter.Probe.Classes.FIP500.IO;
using Ralsanex.FastReporter.Probe.Classes.FIP500.Result;
using Ralsanex.FastReporter.Probe.Classes.FIP500.Utils;
using Ralsanex.FastReporter.Probe.Classes.Models;
using Ralsanex.FastReporter.Probe.Classes.Models.Workflow.Base;
using Ralsanex.FastReporter.Probe.FiPUserControl;
using Ralsanex.FastReporter.Probe.Utility;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Optical.Extensions;
using System.Collections.Generic;
using System.Windows.Forms;
using Verdict = Com.Dorlerex.Models.Core.Verdict;

namespace Ralsanex.FastReporter.Probe
{
    public sealed class FiberResult
    {
        public int FiberNumber { get; internal set; }
        public Verdict FiberVerdict { get; internal set; }
        /// <summary>
        /// Starts empty so zones can be added without a null check, though the public setter can
        /// still replace the list.
        /// </summary>
        public List<ZoneResults> ZoneResults { get; set; } = new List<ZoneResults>();
    }

    public sealed class ZoneResults
    {
        public string Name { get; internal set; }
        /// <summary>
        /// Defects and Scratches hold indexed AnalysisResult entries, while the two surface lists
        /// below hold AreaCriteriaResult values.
        /// </summary>
        public List<AnalysisResult> Defects { get; set; } = new List<AnalysisResult>();
        public List<AnalysisResult> Scratches { get; set; } = new List<AnalysisResult>();
        public List<AreaCriteriaResult> SurfaceScratches { get; set; } = new List<AreaCriteriaResult>();
        public List<AreaCriteriaResult> SurfaceDefects { get; set; } = new List<AreaCriteriaResult>();
        /// <summary>
        /// Unlike the other members, this flag is internal in both get and set, so code outside the
        /// assembly cannot see whether a zone was analysed.
        /// </summary>
        internal bool AnalysisCompleted { get; set; }
        public Verdict ZoneVerdict { get; internal set; }
    }
}
