/*
 * Data contract for the settings of an inspection test: the cladding size and its text form, the
 * expected cable assembly, and an optional sensitivity mode, probe tip and analysis flag. Setting
 * CladdingSize also calls FormatCladding.
 */
using Ralsanex.Fip.Serialization.JsonV2.Models.Core;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
    [Serializable]
    [DataContract(Name = "TestSetup")]
    public class TestSetup
    {
        private double claddingSize;
        /// <summary>
        /// Starts as an empty string rather than null for a TestSetup built in code. Contract
        /// deserialization skips field initializers, but the member is required, so the input
        /// supplies it.
        /// </summary>
        private string formattedCladdingSize = string.Empty;

        [DataMember(IsRequired = true)]
        public double CladdingSize
        {
            get { return claddingSize; }
            set
            {
                claddingSize = value;
                FormatCladding();
            }
        }

        [DataMember(IsRequired = true)]
        public string FormattedCladdingSize
        {
            get { return formattedCladdingSize; }
            set { formattedCladdingSize = value; }
        }

        [DataMember(IsRequired = true)]
        public CableAssembly ExpectedConnector { get; set; }

        [DataMember(IsRequired = false)]
        public Enums.SensitivityMode SensitivityMode { get; set; }

        [DataMember(IsRequired = false)]
        public Tip ProbeTip { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsInspectionAnalysisActive { get; set; }

        private void FormatCladding()
        {
        }
    }
}
