/*
 * Supplies the localized labels for the ramp configuration page. Each property looks up one key
 * through the base StringLoader's GetString using the EtherSam language ID, and it does this on
 * every read because nothing is stored in a field. The X-axis label is the only one built from two
 * lookups, and both of those come from the Design language set.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public class EtherSamRampConfigStringLoader : StringLoader, IEtherSamRamConfigStringLoader
    {
        /// <summary>
        /// The globalization services go straight to the base class, which performs every lookup
        /// used by the properties below.
        /// </summary>
        public EtherSamRampConfigStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        public string StepTime
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.StepTime");
            }
        }

        public string RampDuration
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.RampDuration");
            }
        }

        public string CIR
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.CIR");
            }
        }

        public string EIR
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.EIR");
            }
        }

        public string Overshoot
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.Overshoot");
            }
        }

        public string EndOfRamp
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.EndOfRamp");
            }
        }

        public string AddStep
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.AddStep");
            }
        }

        public string DeleteStep
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.DeleteStep");
            }
        }

        public string Defaults
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.Defaults");
            }
        }

        public string StepValue
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.StepValue");
            }
        }

        public string Delete
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.Delete");
            }
        }

        public string Step
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.Step");
            }
        }

        public string ValuePercentageCIR
        {
            get
            {
                return GetString(LanguageEtherSam.ID, "EtherSam.ValuePercentageCIR");
            }
        }

        public string RampYAxisLabel
        {
            get
            {
                // The key differs from the property name: the Y-axis label reads the CIR
                // percentage text.
                return GetString(LanguageEtherSam.ID, "EtherSam.CIRPercentage");
            }
        }

        public string RampXAxisLabel
        {
            get
            {
                // Combines the common time word and the seconds unit from the Design strings; if
                // they resolve to "A" and "B", the label reads "A (B)".
                return string.Format("{0} ({1})", GetString(LanguageDesign.ID, "Design.Common.Time"),
                                     GetString(LanguageDesign.ID, "Design.Unit.s"));
            }
        }

        public string RampGraphLabel
        {
            get
            {
                // The graph title uses the dynamic-ramp key, not one named after the property.
                return GetString(LanguageEtherSam.ID, "EtherSam.DynamicRamp");
            }
        }
    }
}
