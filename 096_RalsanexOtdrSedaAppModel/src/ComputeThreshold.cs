using System;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Seda.AppModel.Properties;
using Ralsanex.Kernos.Optical;


namespace Ralsanex.Otdr.Seda.AppModel
{
    /// <summary>
    /// Cette classe calcul si les valeurs d'un optical measure se trouvent dans la plage d'erreurs possibles.
    /// </summary>
    public static class ComputeThreshold
    {
        /// <summary>
        /// Cette méthode retourne un <see cref="string">string</see> représentant le état mesure: Pass ou Fail.
        /// </summary>
        /// <param name="measureState">Le state à évaluer</param>
        /// <returns>Un string représentant le state</returns>
        public static string GetMeasureStateText(MeasureState measureState)
        {
            // PassLowerThresh reads as Pass and FailUpperThresh as Fail. NotApplicable and any
            // other state give an empty string.
            switch (measureState)
            {
                case MeasureState.Pass:
                case MeasureState.PassLowerThresh:
                    return Resources.Pass;
                case MeasureState.Fail:
                case MeasureState.FailUpperThresh:
                    return Resources.Fail;
            }

            return string.Empty;
        }
        /// <summary>
        /// Cette méthode vérifie une valeur et retourne un state à partir du résultat.
        /// </summary>
        /// <param name="value">Une valeur/ une mesure</param>
        /// <param name="enabled">Le threshold est activé et utilisé pour la calcul</param>
        /// <param name="threshold">Le threshold</param>
        /// <returns>Un state</returns>
        public static MeasureState ValidHigher(MeasureValue value, bool enabled, double threshold)
        {
            // A disabled threshold or a NaN value gives NotApplicable rather than Pass, so
            // CheckState lets the other state decide.
            if ((enabled == true) && (double.IsNaN(value.Value) == false))
            {
                // Only values strictly greater fail: with threshold 0.5, 0.5 passes and 0.51
                // fails.
                if (value.Value > threshold) //greater than
                {
                    return MeasureState.Fail;
                }
                else
                    return MeasureState.Pass;
            }
            else
                return MeasureState.NotApplicable;
        }

        /// <summary>
        /// Cette méthode vérifie une valeur et retourne un state à partir du résultat de la valeur absolu. 
        /// </summary>
        /// <param name="value">Une valeur/ une mesure</param>
        /// <param name="enabled">Le threshold est activé et utilisé pour la calcul</param>
        /// <param name="threshold">Le threshold</param>
        /// <returns>Un state</returns>
        public static MeasureState ValidAbsolute(MeasureValue value, bool enabled, double threshold)
        {
            if ((enabled == true) && (double.IsNaN(value.Value) == false))
            {
                // The sign is ignored: with threshold 10, -10 passes and -12 fails.
                if (Math.Abs(value.Value) > threshold) //greater than
                {
                    return MeasureState.Fail;
                }
                else
                    return MeasureState.Pass;
            }
            else
                return MeasureState.NotApplicable;
        }

        /// <summary>
        /// Cette méthode vérifie une valeur pour l'afficher.
        /// </summary>
        /// <param name="measure">Une mesure optique</param>
        /// <returns>Un state</returns>
        public static MeasureState ValidDispersion1550(CDMeasure measure)
        {
            // Without thresholds, every check on this measure is NotApplicable, whatever the
            // values.
            if (measure.Thresholds != null)
            {
                return ValidAbsolute(measure.Dispersion, measure.Thresholds.DispersionEnabled, measure.Thresholds.Dispersion);
            }
            else
                return MeasureState.NotApplicable;
        }

        /// <summary>
        /// Cette méthode vérifie une valeur pour l'afficher.
        /// </summary>
        /// <param name="measure">Une mesure optique</param>
        /// <returns>Un state</returns>
        public static MeasureState ValidMaximumDispersion(CDMeasure measure)
        {
            if (measure.Thresholds != null)
            {
                return ValidAbsolute(measure.MaximumDispersion, measure.Thresholds.MaximumDispersionEnabled, measure.Thresholds.MaximumDispersion);
            }
            else
                return MeasureState.NotApplicable;
        }

        /// <summary>
        /// Cette méthode vérifie une valeur pour l'afficher.
        /// </summary>
        /// <param name="measure">Une mesure optique</param>
        /// <returns>Un state</returns>
        public static MeasureState ValidSpecificMaxDispersion(CDMeasure measure, MeasureValue specificValue)
        {
            if (measure.Thresholds != null)
            {
                // Judges an arbitrary value against the maximum dispersion threshold and its
                // enable flag.
                return ValidAbsolute(specificValue, measure.Thresholds.MaximumDispersionEnabled, measure.Thresholds.MaximumDispersion);
            }
            else
                return MeasureState.NotApplicable;
        }

        /// <summary>
        /// Cette méthode vérifie une valeur pour l'afficher.
        /// </summary>
        /// <param name="measure">Une mesure optique</param>
        /// <returns>Un state</returns>
        public static MeasureState ValidCoefficient(CDMeasure measure)
        {
            if (measure.Thresholds != null)
            {
                // The coefficient keeps its sign here, so only values above the threshold fail.
                return ValidHigher(measure.Coefficient, measure.Thresholds.CoefficientEnabled, measure.Thresholds.Coefficient);
            }
            else
                return MeasureState.NotApplicable;
        }

        /// <summary>
        /// Cette méthode vérifie une valeur pour l'afficher.
        /// </summary>
        /// <param name="measure">Une mesure optique</param>
        /// <returns>Un state</returns>
        public static MeasureState ValidGlobalChromaticDispersion(CDMeasure measure)
        {
            if (measure.Thresholds != null)
            {
                // A Fail in any of the three checks fails the whole, and disabled checks drop out.
                MeasureState dispersionState = CheckState(ValidMaximumDispersion(measure), ValidDispersion1550(measure));
                return CheckState(dispersionState, ValidCoefficient(measure));
            }
            else
                return MeasureState.NotApplicable;

        }

        public static MeasureState ValidGlobal(CDMeasure CDMeasure, PmdMeasure pmdMeasure)
        {
            // Combines PMD and CD results; a null measure argument throws when its Thresholds is
            // read.
            return CheckState(ValidGlobalPmd(pmdMeasure), ValidGlobalChromaticDispersion(CDMeasure));
        }

        /// <summary>
        /// Cette méthode vérifie une valeur.
        /// </summary>
        /// <param name="measure">Une mesure pmd</param>
        /// <returns>Un state</returns>
        public static MeasureState ValidPmd(PmdMeasure measure)
        {
            if (measure.Thresholds != null)
            {
                return ValidHigher(measure.Pmd, measure.Thresholds.PmdEnabled, measure.Thresholds.Pmd);
            }
            else
                return MeasureState.NotApplicable;
        }

        /// <summary>
        /// Cette méthode vérifie une valeur.
        /// </summary>
        /// <param name="measure">Une mesure pmd</param>
        /// <returns>Un state</returns>
        public static MeasureState ValidCoefficientPmd(PmdMeasure measure)
        {
            if (measure.Thresholds != null)
            {
                return ValidHigher(measure.Coefficient, measure.Thresholds.PmdCoefficientEnabled, measure.Thresholds.PmdCoefficient);
            }
            else
                return MeasureState.NotApplicable;
        }
        /// <summary>
        /// Cette méthode vérifie si l'un des deux states est Fail, Notapplicable ou Pass et retourne en conséquence.
        /// </summary>
        /// <param name="a">Le premier state</param>
        /// <param name="b">Le deuxième state</param>
        /// <returns>Un state représentant les deux</returns>
        public static MeasureState CheckState(MeasureState a, MeasureState b)
        {
            // The tests run in order, so a Fail in either input wins over everything else. For
            // example, (Pass, Fail) gives Fail and (NotApplicable, Pass) gives Pass.
            if (a == MeasureState.Fail || b == MeasureState.Fail)
            {
                return MeasureState.Fail;
            }
            else if (a == MeasureState.FailUpperThresh || b == MeasureState.FailUpperThresh)
            {
                return MeasureState.FailUpperThresh;
            }
            else if (a == MeasureState.PassLowerThresh || b == MeasureState.PassLowerThresh)
            {
                return MeasureState.PassLowerThresh;
            }
            else if (a == MeasureState.Pass || b == MeasureState.Pass)
            {
                return MeasureState.Pass;
            }
            else
                return MeasureState.NotApplicable;
        }

        /// <summary>
        /// Cette méthode vérifie une valeur.
        /// </summary>
        /// <param name="measure">Une mesure pmd</param>
        /// <returns>Un state</returns>
        public static MeasureState ValidGlobalPmd(PmdMeasure measure)
        {
            if (measure.Thresholds != null)
            {
                return CheckState(ValidPmd(measure), ValidCoefficientPmd(measure));
            }
            else
                return MeasureState.NotApplicable;
        }
    }
}
