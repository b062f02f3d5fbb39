/*
 * Builder steps for an element's diagnosed, position, verdict and z-order parts.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  internal interface IElementBuilder
  {
    void BuildDiagnosed();
    void BuildPosition();
    void BuildVerdict();
    void BuildZOrder();
  }

}
