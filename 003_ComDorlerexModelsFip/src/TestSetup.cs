/*
 * Data-contract description of what a test expects: the cladding size and its formatted text, the
 * expected cable assembly, sensitivity, probe tip, and which analyses run. Setting CladdingSize
 * recomputes the formatted text. The two stay paired unless FormattedCladdingSize is set directly
 * afterwards.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Helpers;

namespace Com.Dorlerex.Models.Fip
{
    [DataContract( Name = "TestSetup" )]
    [Serializable]
    public class TestSetup
    {
        private double claddingSize;
        private string formattedCladdingSize = string.Empty;

        public TestSetup()
        { }

        /// <summary>
        /// Copies through the CladdingSize setter, so the formatted text is recomputed, not taken
        /// from other. ExpectedConnector is copied through its copy constructor, but ProbeTip is
        /// assigned as is, so both setups share one Tip object.
        /// </summary>
        public TestSetup( TestSetup other )
        {
            CladdingSize = other.CladdingSize;

            ExpectedConnector = new CableAssembly( other.ExpectedConnector );

            SensitivityMode = other.SensitivityMode;
            ProbeTip        = other.ProbeTip;
            IsFerruleAnalysisActive = other.IsFerruleAnalysisActive;
            IsInspectionAnalysisActive = other.IsInspectionAnalysisActive;
        }

        [ DataMember( IsRequired = true ) ]
        public double CladdingSize 
        { 
            get { return claddingSize; }
            set 
            {
                claddingSize = value;
                FormatCladding();                
            }
        }

        [ DataMember( IsRequired = true ) ]
        public string FormattedCladdingSize 
        { 
            get { return formattedCladdingSize; }
            // Stores the given text as is, without checking it against CladdingSize. The next
            // CladdingSize assignment replaces it.
            set
            {
                formattedCladdingSize = value;
            } 
        }

        [ DataMember( IsRequired = true ) ]
        public CableAssembly ExpectedConnector { get; set; }

        [ DataMember( IsRequired = false ) ]
        public SensitivityMode SensitivityMode { get; set; }

        [ DataMember( IsRequired = false ) ]
        public Tip ProbeTip{ get; set; }

        [ DataMember( IsRequired = false ) ]
        public bool IsInspectionAnalysisActive { get; set; }

        [ DataMember( IsRequired = false ) ]
        public bool IsFerruleAnalysisActive { get; set; }

        private void FormatCladding()
        {
            // Formats with the invariant culture and the unit "m", so the text does not change
            // with the machine's locale.
            formattedCladdingSize = EngineeringNumberFormatting.GetSIFormattedValue( System.Globalization.CultureInfo.InvariantCulture, CladdingSize, 1, "m", "", true );
        }
    }
}
