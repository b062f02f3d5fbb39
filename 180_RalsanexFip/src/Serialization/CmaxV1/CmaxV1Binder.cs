/*
 * Redirects type names found in CmaxV1 binary streams to the local CmaxV1 model types and to
 * framework types, by handing two tables to BinderBase: one keyed by serialized type name, the
 * other rewriting assembly identities. Top-level names such as Ralsanex.Fip.Model.Measure are
 * bound to reader-side classes like CmaxV1Measure, which carry deserialization constructors and
 * methods that convert to the current models. Each binder instance gets freshly built tables, and
 * CmaxV1FileReader creates a new binder on every Read call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Serialization.CmaxV2;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Fip.Serialization.CmaxV1
{
    /// <summary>
    /// All binding behaviour comes from BinderBase acting on the two tables supplied by the
    /// constructor.
    /// </summary>
    internal class CmaxV1Binder : BinderBase
    {
        /// <summary>
        /// Both tables come from static methods because an argument to a base constructor cannot
        /// use instance members; each call builds new dictionaries, so binder instances share no
        /// table state.
        /// </summary>
        public CmaxV1Binder()
            : base(CreateCmaxV1Bindings(), CreateCmaxV1AssembliesReplacement())
        {
        }

        private static Dictionary<string, string> CreateCmaxV1AssembliesReplacement()
        {
            // The collection initializer calls Add for each pair, so a repeated key throws
            // ArgumentException as soon as a binder is constructed.
            return new Dictionary<string, string>
                       {
                           { "Ralsanex.Fip, Version=2.1.0.0", "Ralsanex.Fip, Version=2.0.0.0" },
                           { "Ralsanex.Fip, Version=2.2.0.0", "Ralsanex.Fip, Version=2.0.0.0" },
                           { "Ralsanex.Fip, Version=2.3.0.0", "Ralsanex.Fip, Version=2.0.0.0" },
                           { "Ralsanex.Fip, Version=2.4.0.0", "Ralsanex.Fip, Version=2.0.0.0" },
                           { "Ralsanex.Fip, Version=2.5.0.0", "Ralsanex.Fip, Version=2.0.0.0" },
                           { "Ralsanex.Fip, Version=2.6.0.0", "Ralsanex.Fip, Version=2.0.0.0" },
                       };
        }

        /// <summary>
        /// Maps serialized names under Ralsanex.Fip.Model to classes in the CmaxV1 Models
        /// namespace, and System.Drawing names to the framework types; because each key is a plain
        /// string, generic entries must spell out the full nested name, including the assembly,
        /// version, culture and public key token of every type argument.
        /// </summary>
        private static Dictionary<string, Type> CreateCmaxV1Bindings()
        {
            return new Dictionary<string, Type>
                       {
                           { "Ralsanex.Fip.Model.Measure", typeof (Models.CmaxV1Measure) },
                           { "Ralsanex.Fip.Model.AnalysisSetup", typeof (Models.AnalysisSetup) },
                           { "Ralsanex.Fip.Model.ConnectorType", typeof (Models.ConnectorType) },
                           { "Ralsanex.Fip.Model.FiberType", typeof (Models.FiberType) },
                           { "Ralsanex.Fip.Model.PolishingType", typeof (Models.PolishingType) },
                           { "Ralsanex.Fip.Model.AnalysisSensitivityMode", typeof (Models.AnalysisSensitivityMode) },
                           { "Ralsanex.Fip.Model.FocusLikeliness", typeof (Models.FocusLikeliness) },
                           { "Ralsanex.Fip.Model.AnalysisResult", typeof (Models.AnalysisResult) },
                           { "Ralsanex.Fip.Model.AnalysisError", typeof (Models.AnalysisError) },
                           { "Ralsanex.Fip.Model.Zone", typeof (Models.Zone) },
                           { "Ralsanex.Fip.Model.ZoneResult", typeof (Models.ZoneResult) },
                           { "Ralsanex.Fip.Model.Criterion", typeof (Models.Criterion) },
                           { "Ralsanex.Fip.Model.Defect", typeof (Models.Defect) },
                           { "Ralsanex.Fip.Model.Scratch", typeof (Models.Scratch) },
                           { "Ralsanex.Fip.Model.CriterionResult`1[[Ralsanex.Fip.Model.Defect, Ralsanex.Fip, Version=2.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688]]", typeof (Models.CriterionResult<Models.Defect>) },
                           { "Ralsanex.Fip.Model.CriterionResult`1[[Ralsanex.Fip.Model.Scratch, Ralsanex.Fip, Version=2.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688]]", typeof (Models.CriterionResult<Models.Scratch>) },
                           { "System.Collections.Generic.List`1[[Ralsanex.Fip.Model.Criterion, Ralsanex.Fip, Version=2.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688]]", typeof (List<Models.Criterion>) },
                           { "System.Collections.Generic.List`1[[Ralsanex.Fip.Model.CriterionResult`1[[Ralsanex.Fip.Model.Defect, Ralsanex.Fip, Version=2.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688]], Ralsanex.Fip, Version=2.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688]]", typeof (List<Models.CriterionResult<Models.Defect>>) },
                           { "System.Collections.Generic.List`1[[Ralsanex.Fip.Model.CriterionResult`1[[Ralsanex.Fip.Model.Scratch, Ralsanex.Fip, Version=2.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688]], Ralsanex.Fip, Version=2.0.0.0, Culture=neutral, PublicKeyToken=02be2af3f10d9688]]", typeof (List<Models.CriterionResult<Models.Scratch>>) },
                           { "Ralsanex.Fip.Model.MultipleFiberOpticalData", typeof (Models.MultipleFiberOpticalData) },
                           { "System.Drawing.Bitmap", typeof (Bitmap) },
                           { "System.Drawing.Color", typeof (Color) },
                           { "System.Drawing.Point", typeof(Point) },
                           { "System.Collections.Generic.List`1[[System.Drawing.Point, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a]]", typeof (List<Point>) },
                           { "System.Collections.Generic.List`1[[System.Drawing.Point, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a]]", typeof (List<Point>) },
                       };
        }
    }
}
