using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Umm;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Kernos.Optical {
  /// <summary>
  /// A power value that is not measured but computed from the other power values of its measure
  /// data (PMMeasureData's InsertionLoss and ReferencedPower). <see cref="Function"/> gives the
  /// power ratio; the value reads in dB, so it is never persisted.
  /// </summary>
  public class ComputedValue : PMMeasureValue, IPowerValue {
    /// <summary>Computes the power ratio of a computed value from its measure data.</summary>
    public delegate double ComputeValue(IPowerValue pValue);

    private ComputeValue function;
    private bool changeSign;

    public ComputedValue() {
      PowerUnit = PowerUnit.dB;
    }

    /// <summary>Computes the power ratio from the value's measure data; NaN when it cannot.</summary>
    public ComputeValue Function {
      get { return function; }
      set { function = value; }
    }

    /// <summary>Set on a ratio that is a loss (reference over power) rather than a power.</summary>
    public bool ChangeSign {
      get { return changeSign; }
      set { changeSign = value; }
    }

    /// <summary>The computed ratio in dB: 2 gives about 3.01; NaN without a function.</summary>
    public new double Value {
      get { return function == null ? double.NaN : MeasureUtils.ConvertWattRatioTodB(function(this)); }
    }

    double IPowerValue.Value {
      get { return Value; }
    }

    /// <summary>The function already works on corrected values: the computed value, as the OLTS plug-in (153) grades a loss by it.</summary>
    public new double CorrectedValue {
      get { return Value; }
    }

    bool IPowerValue.Persisted {
      get { return false; }
    }
  }
}
