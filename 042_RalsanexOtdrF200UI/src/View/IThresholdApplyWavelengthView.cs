/*
 * View contract for applying a Threshold configuration by wavelength. It exposes a settable
 * wavelength and configuration, plus a read-only list of selected wavelengths that the presenter
 * interface does not declare.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.Presenter;

namespace Ralsanex.Otdr.F200.UI.View
{
    [System.CLSCompliant(false)]
    public interface IThresholdApplyWavelengthView 
    {
        IThresholdApplyWavelengthPresenter Presenter { get; set; }
        Configuration.Threshold ThresholdConfiguration { get; set; }
        List<Double> SelectedWavelengths { get; }
        double Wavelength { get; set; }
    }
}
