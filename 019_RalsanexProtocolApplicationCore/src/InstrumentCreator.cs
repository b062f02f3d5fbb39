namespace Ralsanex.Protocol.Application.Core
{

  using Ralsanex.Protocol.Application.FrameworkTypes;
  using Ralsanex.Protocol.DetectionTypes;
  using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;

  /// <summary>
  /// abstract Instrumet creator class which manages the current active instrument.
  /// </summary>
  public abstract class InstrumentCreator<TAppInfo> : IInstrumentCreator<TAppInfo> where TAppInfo : IClientApplicationInfo
  {
    #region IInstrumentCreator<TAppInfo> Members

    /// <summary>
    /// Creates the instrument.
    /// </summary>
    IProtocolInstrument IInstrumentCreator<TAppInfo>.CreateInstrument<TInstrumentClass>(TAppInfo applicationInfo, IProtocolModuleManifest moduleManifest, bool restoreToDefault)
    {
      // The interface method is implemented explicitly, so callers holding the concrete type
      // cannot call it directly; every call is passed on to OnCreateInstrument.
      return OnCreateInstrument<TInstrumentClass>(applicationInfo, moduleManifest, restoreToDefault);
    }

    #endregion

    /// <summary>
    /// Called when the instrument is created.
    /// </summary>
    /// <typeparam name="TInstrumentClass">The type of the instrument.</typeparam>
    /// <param name="applicationInfo">The application info.</param>
    /// <param name="moduleManifest">The module manifest.</param>
    /// <param name="restoreToDefault">if set to <c>true</c> [restore to default].</param>
    /// <returns></returns>
    protected abstract IProtocolInstrument OnCreateInstrument<TInstrumentClass>(TAppInfo applicationInfo, IProtocolModuleManifest moduleManifest, bool restoreToDefault) where TInstrumentClass : class, IProtocolInstrument;

  }
}
