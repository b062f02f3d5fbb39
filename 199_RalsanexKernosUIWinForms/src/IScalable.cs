/*
 * Declares a contract for types that resize themselves by a ScaleFactor.
 */
namespace Ralsanex.Kernos.UI.WinForms
{
  public interface IScalable
  {
    void Scale(ScaleFactor factor, ScaleFrom scaleFrom);
  }
}
