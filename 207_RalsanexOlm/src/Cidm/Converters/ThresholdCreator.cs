/*
 * Converts a numeric threshold value into an OLM Threshold. The Applicable flag is copied as is,
 * and the fail value is turned into text by the matching typed value (Loss, Reflectance or
 * Attenuation) and the given format provider. A null input always gives null, which callers store
 * unchanged as a missing threshold.
 */
using System;

using Kernos = Ralsanex.Kernos;
using Otdr = Ralsanex.Otdr;

namespace Ralsanex.Olm.Cidm.Converters
{
    public class ThresholdCreator
    {
        /// <summary>
        /// The three methods differ only in the value type that formats Fail, so each quantity
        /// keeps its own unit formatting.
        /// </summary>
        public static Threshold CreateLoss(Kernos.Threshold.ThresholdValue thresholdValue, IFormatProvider formatProvider)
        {
            Threshold olmloss = null;

            if (thresholdValue != null)
            {
                olmloss = new Threshold()
                    {
                        Applicable = thresholdValue.Applicable,
                        Fail = new Otdr.Value.Loss(thresholdValue.Fail).ToString(formatProvider)
                    };
            }
            return olmloss;
        }

        public static Threshold CreateReflectance(Kernos.Threshold.ThresholdValue thresholdValue, IFormatProvider formatProvider)
        {
            Threshold olmReflectance = null;

            if (thresholdValue != null)
            {
                olmReflectance = new Threshold()
                    {
                        Applicable = thresholdValue.Applicable,
                        Fail = new Otdr.Value.Reflectance(thresholdValue.Fail).ToString(formatProvider)
                    };
            }
            return olmReflectance;
        }

        public static Threshold CreateAttenuation(Kernos.Threshold.ThresholdValue thresholdValue, IFormatProvider formatProvider)
        {
            Threshold olmAttenuation = null;

            if (thresholdValue != null)
            {
                olmAttenuation = new Threshold()
                    {
                        Applicable = thresholdValue.Applicable,
                        Fail = new Otdr.Value.Attenuation(thresholdValue.Fail).ToString(formatProvider)
                    };
            }
            return olmAttenuation;
        }
    }
}
