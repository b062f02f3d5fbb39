/*
 * Declares captions for expert mode back-to-back thresholds, plus three lookups that turn a string
 * into display text: one for layer and two for back-to-back units.
 */
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;


namespace Ralsanex.Protocol.Rfc.Presentation
{
    public interface IExpertModeRfc2544BackToBackStringLoader : IStringLoader
    {
        string GlobalThreshold { get; }
        string VerdictThreshold { get; }
        string BackToBackGlobalThreshold { get; }
        string Layer { get; }

        string GetRFCLayerItem(string layerItem);
        string GetRFCBackToBackUnitItem(string unitItem);
        string GetERFCBackToBackUnitItem(string unitItem);
    }
}
