using System;
using Ralsanex.Otdr.Instrument.FF;
using Ralsanex.Otdr.Instrument.FF.Models;

namespace Ralsanex.Catalog.Otdr.Services
{
  /// <summary>
  /// Access to the instrument library and the module connection state.
  /// </summary>
  public interface IInstrumentService
  {
    /// <summary>
    /// Occurs when the library initialization has been completed.
    /// </summary>
    event EventHandler InitializationCompleted;

    /// <summary>
    /// Occurs when the module is connected.
    /// </summary>
    event EventHandler ModuleConnected;

    /// <summary>
    /// Occurs when the module is disconnected.
    /// </summary>
    event EventHandler ModuleDisconnected;

    /// <summary>
    /// Gets if the library initialization has been completed.
    /// </summary>
    Boolean IsInitializationCompleted { get; }

    /// <summary>
    /// Gets if a channel is used.
    /// </summary>
    Boolean IsChannelUsed { get; }

    /// <summary>
    /// True when the connected module is of type D.
    /// </summary>
    Boolean IsModuleD { get; }

    /// <summary>
    /// Gets or sets the value of type of the connector used. This is valid only for SelfTestConnectorLossReport
    /// <example>APC or PC</example>
    /// </summary>
    String CurrentConnectorTypeForCheck { get; set; }

    /// <summary>
    /// Runs the connector-loss self test. A null wavelength leaves the choice to the
    /// implementation.
    /// </summary>
    SelfTestConnectorLossReport DoSelfTestConnectorLoss(double? waveLength);
  }
}
