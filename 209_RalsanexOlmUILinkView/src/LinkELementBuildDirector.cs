/*
 * Drives an element builder through a fixed order of steps: diagnosed, position, verdict, then
 * z-order, once each per call.
 */
namespace Ralsanex.Olm.UI.LinkView
{
    class LinkELementBuildDirector
    {
        public void Construct(IElementBuilder linkElementBuilder)
        {
            linkElementBuilder.BuildDiagnosed();
            linkElementBuilder.BuildPosition();
            linkElementBuilder.BuildVerdict();
            linkElementBuilder.BuildZOrder();
        }
    }
}
