using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// The delegate for handling changes to the focus field in the Alarm Error Indicator
  /// </summary>
  [SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances", Justification="Only one implementation of this handler event yet.")]
  public delegate void FieldFocusChangedEventHandler(int fieldIndex);
}
