namespace Ralsanex.Olm.UI.LinkView
{
  /// <summary>
  /// Fibre selected event handler
  /// </summary>
  public delegate void FiberSelectedHandler(FiberSelectedEventArgs eventArgs);
}
