/*
 * Builds the selectable list of DSN PDH mappings with display captions that can show the full
 * layer chain and a pattern suffix. The constructor adds every mapping once with an empty caption,
 * which fixes list membership and order. It then fills the captions if a globalization processor
 * is supplied; assigning the LayerAndMappingGlobalizationProcessor property refills them later.
 * UpdateReferenceList gives AddPatternToMapping two captions per mapping, one with and one without
 * the top layer, and AddPatternToMapping picks one by the stored flag and may append a localized
 * pattern word. The None entry is never updated and keeps an empty caption.
 */
using System.Text;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  /// <summary>
  /// Valid list reference for the DSN PDH mappings supported by Protocol.
  /// </summary>
  public class ValidListReferenceDsnPdhMappings : ValidListReference<DsnPdhMapping>
  {
    /// <summary>
    /// Stored so that a processor assigned after construction builds captions with the same options
    /// the constructor received.
    /// </summary>
    private readonly bool m_addPattern;
    /// <summary>
    /// When true, captions show the full layer chain; when false, they show the chain without its
    /// top layer.
    /// </summary>
    private readonly bool m_displayMappingIfSameThanInterface;

    public ValidListReferenceDsnPdhMappings()
      : this(false,
             false,
             null)
    {
    }

    public ValidListReferenceDsnPdhMappings(bool addPattern,
                                            bool displayMappingIfSameThanInterface)
      : this(addPattern,
             displayMappingIfSameThanInterface,
             null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the ValidListReferenceDsnPdhMappins class.
    /// </summary>
    public ValidListReferenceDsnPdhMappings(bool addPattern,
                                            bool displayMappingIfSameThanInterface,
                                            IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
    {
      m_addPattern = addPattern;
      m_displayMappingIfSameThanInterface = displayMappingIfSameThanInterface;

      // Entries start with empty captions; with the constructors that pass no processor, they stay
      // empty until the property is assigned.
      Add(DsnPdhMapping.Ds3, string.Empty);
      Add(DsnPdhMapping.Ds3Ds1, string.Empty);
      Add(DsnPdhMapping.Ds3E1, string.Empty);
      Add(DsnPdhMapping.Ds1, string.Empty);

      Add(DsnPdhMapping.E4, string.Empty);
      Add(DsnPdhMapping.E4E3, string.Empty);
      Add(DsnPdhMapping.E4E3E2, string.Empty);
      Add(DsnPdhMapping.E4E3E2E1, string.Empty);

      Add(DsnPdhMapping.E3, string.Empty);
      Add(DsnPdhMapping.E3E2, string.Empty);
      Add(DsnPdhMapping.E3E2E1, string.Empty);

      Add(DsnPdhMapping.E2, string.Empty);
      Add(DsnPdhMapping.E2E1, string.Empty);

      Add(DsnPdhMapping.E1, string.Empty);

      Add(DsnPdhMapping.None, string.Empty);

      // Here a null processor is accepted and just skips caption filling, whereas the property
      // setter throws on null.
      if (layerAndMappingGlobalizationProcessor != null)
      {
        UpdateReferenceList(m_addPattern,
                            m_displayMappingIfSameThanInterface,
                            layerAndMappingGlobalizationProcessor);
      }
    }

    /// <summary>
    /// Write-only: assigning a processor recomputes the caption of every mapping except None, using
    /// the flags fixed at construction.
    /// </summary>
    public IDbDsnPdhLayerAndMappingGlobalizationProcessor LayerAndMappingGlobalizationProcessor
    {
      set
      {
        Guard.ThrowIfParamNull(value, "value");
        
        UpdateReferenceList(m_addPattern,
                            m_displayMappingIfSameThanInterface,
                            value);
      }
    }

    #region private utils

    private void UpdateReferenceList(bool addPattern,
                                     bool displayMappingIfSameThanInterface,
                                     IDbDsnPdhLayerAndMappingGlobalizationProcessor layerAndMappingGlobalizationProcessor)
    {
      // Each mapping passes two captions. The second names the full layer chain, and the first
      // drops the top layer, which leaves it empty for single-layer mappings such as Ds3, E4 or
      // E1. For example, E4E3E2 passes the E3E2 caption and the E4E3E2 caption, and Ds3Ds1 passes
      // the Ds1 caption and the Ds3Ds1 caption.
      Update(DsnPdhMapping.Ds3,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 string.Empty,
                                 layerAndMappingGlobalizationProcessor.Ds3Caption));
      Update(DsnPdhMapping.Ds3Ds1,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 layerAndMappingGlobalizationProcessor.Ds1Caption,
                                 layerAndMappingGlobalizationProcessor.Ds3Ds1Caption));
      Update(DsnPdhMapping.Ds3E1,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 layerAndMappingGlobalizationProcessor.E1Caption,
                                 layerAndMappingGlobalizationProcessor.Ds3E1Caption));
      Update(DsnPdhMapping.Ds1,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 string.Empty,
                                 layerAndMappingGlobalizationProcessor.Ds1Caption));

      Update(DsnPdhMapping.E4,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 string.Empty,
                                 layerAndMappingGlobalizationProcessor.E4Caption));
      Update(DsnPdhMapping.E4E3,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 layerAndMappingGlobalizationProcessor.E3Caption,
                                 layerAndMappingGlobalizationProcessor.E4E3Caption));
      Update(DsnPdhMapping.E4E3E2,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 layerAndMappingGlobalizationProcessor.E3E2Caption,
                                 layerAndMappingGlobalizationProcessor.E4E3E2Caption));
      Update(DsnPdhMapping.E4E3E2E1,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 layerAndMappingGlobalizationProcessor.E3E2E1Caption,
                                 layerAndMappingGlobalizationProcessor.E4E3E2E1Caption));

      Update(DsnPdhMapping.E3,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 string.Empty,
                                 layerAndMappingGlobalizationProcessor.E3Caption));
      Update(DsnPdhMapping.E3E2,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 layerAndMappingGlobalizationProcessor.E2Caption,
                                 layerAndMappingGlobalizationProcessor.E3E2Caption));
      Update(DsnPdhMapping.E3E2E1,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 layerAndMappingGlobalizationProcessor.E2E1Caption,
                                 layerAndMappingGlobalizationProcessor.E3E2E1Caption));

      Update(DsnPdhMapping.E2,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 string.Empty,
                                 layerAndMappingGlobalizationProcessor.E2Caption));
      Update(DsnPdhMapping.E2E1,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 layerAndMappingGlobalizationProcessor.E1Caption,
                                 layerAndMappingGlobalizationProcessor.E2E1Caption));

      Update(DsnPdhMapping.E1,
             AddPatternToMapping(addPattern,
                                 displayMappingIfSameThanInterface,
                                 string.Empty,
                                 layerAndMappingGlobalizationProcessor.E1Caption));
    }

    /// <summary>
    /// Builds one caption: the full-chain text when displayMappingIfSameThanInterface is true,
    /// otherwise the shortened text, then optionally the localized Pattern word. Take addPattern
    /// true and the flag false: for Ds3 the shortened text is empty, so no slash is added and the
    /// result is just the Pattern word. For Ds3Ds1 with the same flags the result is the Ds1
    /// caption, a slash and the Pattern word. With both flags false, Ds3 yields an empty string.
    /// </summary>
    private static string AddPatternToMapping(bool addPattern,
                                              bool displayMappingIfSameThanInterface,
                                              string mappingWithoutInterface,
                                              string mappingWithInterface)
    {
      var mapping = new StringBuilder();

      if (displayMappingIfSameThanInterface)
      {
        mapping.Append(mappingWithInterface);
      }
      else
      {
        mapping.Append(mappingWithoutInterface);
      }

      if (addPattern)
      {
        // The slash is added only when a caption precedes it, so an empty caption never gets a
        // leading slash.
        if (mapping.Length > 0)
        {
          mapping.Append("/");
        }

        mapping.Append(LanguageResources.Pattern);
      }

      return mapping.ToString();
    }

    #endregion
  }
}
