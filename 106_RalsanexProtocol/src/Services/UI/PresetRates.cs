/*
 * Builds a fixed list of eight text-input presets for entering a rate, one for each power of ten
 * from 1.0E-09 up to 1.0E-02, and exposes it through ThresholdPresets.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Services.UI
{
    public class PresetRates
    {
        /// <summary>
        /// Filled once in the constructor; every read of ThresholdPresets returns this same object.
        /// </summary>
        private readonly ITextInputPresets m_presetsRates = new TextInputPresets(1, "Preset Rates");

        /// <summary>
        /// Create all value of rates to set at the pattern's length.
        /// </summary>
        public PresetRates()
        {
            m_presetsRates.Add(new TextInputPreset("1.0E-09"));
            m_presetsRates.Add(new TextInputPreset("1.0E-08"));
            m_presetsRates.Add(new TextInputPreset("1.0E-07"));
            m_presetsRates.Add(new TextInputPreset("1.0E-06"));
            m_presetsRates.Add(new TextInputPreset("1.0E-05"));
            m_presetsRates.Add(new TextInputPreset("1.0E-04"));
            m_presetsRates.Add(new TextInputPreset("1.0E-03"));
            m_presetsRates.Add(new TextInputPreset("1.0E-02"));
        }

        /// <summary>
        /// Get the rates presets.
        /// </summary>
        public ITextInputPresets ThresholdPresets
        {
            get { return m_presetsRates; }
        }
    }
}
