using System;

namespace Ralsanex.Olm.UI.LinkView
{
  /// <summary>
  /// Disposable because the element control holds drawing resources that must be released.
  /// </summary>
  internal interface ILinkElementControlUI : IDisposable
  {
    /// <summary>
    /// Synonym for a complete refresh of the element control. the interface exists merely to setup the border box
    /// for the element
    /// </summary>
    void Design();
  }
}
