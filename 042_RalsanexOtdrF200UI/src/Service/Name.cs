/*
 * Gives single definitions of fixed string names as static read-only properties, so callers share
 * one spelling of each key instead of repeating literals.
 */
namespace Ralsanex.Otdr.F200.UI.Service
{
 static class Name
 {
  static internal string ApplicationMode
  {
   get{return "ApplicationModeService"; }
  }

  static internal string ConfigurationStorage
  {
   get{return "ConfigurationStorageService"; }
  }

  static internal string DefaultValue
  {
   get{return "DefaultValueService"; }
  }

  static internal string TraceManager
  {
   get{return "TraceManagerService"; }
  }

  /// <summary>
  /// Unlike the first four names, this value has no "Service" suffix, so it must be used exactly as
  /// written.
  /// </summary>
  static internal string PresenterFactory
  {
   get{return "PresenterFactory";}
  }

  static internal string LedService
  {
   get {return "LedService"; }
  }

  static internal string IGraphicWorkZone
  {
   get{return "IGraphicWorkZone"; }
  }

  static internal string IEventWorkZone
  {
   get{return "IEventWorkZone"; }
  }

  static internal string Actions
  {
   get{return "Actions"; }
  }
 }
}
