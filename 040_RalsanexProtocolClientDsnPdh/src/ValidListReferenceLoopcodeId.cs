/*
 * Builds the list of in-band and out-band loop codes, pairing each with a display caption. Both
 * constructors add the same 29 entries in the same order. They differ only in where the captions
 * for the ten in-band user loop codes come from. The parameterless constructor uses fixed numbered
 * captions from the language resources. The other constructor reads UserDefinedLoopcodeName from
 * the container stored under the matching key of a dictionary keyed by LoopcodeIdPersistent.
 */
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public class ValidListReferenceLoopcodeId : Application.ModelServices.ValidListReference<LoopcodeId>
    {
        /// <summary>
        /// Uses only resource captions, so it needs no outside data.
        /// </summary>
        public ValidListReferenceLoopcodeId()
            :
            base()
        {
            Add(LoopcodeId.InBandCsu, Properties.LanguageResources.LoopCodeCsuCaption);
            Add(LoopcodeId.InBandNiuFacility1, Properties.LanguageResources.LoopCodeFacility1Caption);
            Add(LoopcodeId.InBandNiuFacility2, Properties.LanguageResources.LoopCodeFacility2Caption);
            Add(LoopcodeId.InBandNiuFacility3, Properties.LanguageResources.LoopCodeFacility3Caption);
            // In-band user loop codes 1 to 10 get generic numbered captions here, and these are
            // exactly the ten captions that the second constructor takes from its dictionary
            // instead.
            Add(LoopcodeId.InBandUserLoopcode1, Properties.LanguageResources.LoopCodeUser1Caption);
            Add(LoopcodeId.InBandUserLoopcode2, Properties.LanguageResources.LoopCodeUser2Caption);
            Add(LoopcodeId.InBandUserLoopcode3, Properties.LanguageResources.LoopCodeUser3Caption);
            Add(LoopcodeId.InBandUserLoopcode4, Properties.LanguageResources.LoopCodeUser4Caption);
            Add(LoopcodeId.InBandUserLoopcode5, Properties.LanguageResources.LoopCodeUser5Caption);
            Add(LoopcodeId.InBandUserLoopcode6, Properties.LanguageResources.LoopCodeUser6Caption);
            Add(LoopcodeId.InBandUserLoopcode7, Properties.LanguageResources.LoopCodeUser7Caption);
            Add(LoopcodeId.InBandUserLoopcode8, Properties.LanguageResources.LoopCodeUser8Caption);
            Add(LoopcodeId.InBandUserLoopcode9, Properties.LanguageResources.LoopCodeUser9Caption);
            Add(LoopcodeId.InBandUserLoopcode10, Properties.LanguageResources.LoopCodeUser10Caption);           
            // The five fixed out-band codes take the same captions in both constructors.
            Add(LoopcodeId.OutBandCiCsuLoopback, Properties.LanguageResources.LoopcodeOutBandCiCsuLoopbackCaption);
            Add(LoopcodeId.OutBandIsdnLoopback, Properties.LanguageResources.LoopcodeOutBandISDNLoopbackCaption);           
            Add(LoopcodeId.OutBandLineLoopback, Properties.LanguageResources.LoopCodeLineCaption);
            Add(LoopcodeId.OutBandPayloadLoopback, Properties.LanguageResources.LoopCodePayloadCaption);
            Add(LoopcodeId.OutBandNetworkUse, Properties.LanguageResources.LoopcodeOutBandNetworkUseCaption);               
            // Out-band user loop codes reuse the same numbered captions as the in-band ones above.
            // For example, InBandUserLoopcode1 and OutBandUserLoopcode1 both show
            // LoopCodeUser1Caption, and only the enum value tells them apart.
            Add(LoopcodeId.OutBandUserLoopcode1, Properties.LanguageResources.LoopCodeUser1Caption);
            Add(LoopcodeId.OutBandUserLoopcode2, Properties.LanguageResources.LoopCodeUser2Caption);
            Add(LoopcodeId.OutBandUserLoopcode3, Properties.LanguageResources.LoopCodeUser3Caption);
            Add(LoopcodeId.OutBandUserLoopcode4, Properties.LanguageResources.LoopCodeUser4Caption);
            Add(LoopcodeId.OutBandUserLoopcode5, Properties.LanguageResources.LoopCodeUser5Caption);
            Add(LoopcodeId.OutBandUserLoopcode6, Properties.LanguageResources.LoopCodeUser6Caption);
            Add(LoopcodeId.OutBandUserLoopcode7, Properties.LanguageResources.LoopCodeUser7Caption);
            Add(LoopcodeId.OutBandUserLoopcode8, Properties.LanguageResources.LoopCodeUser8Caption);
            Add(LoopcodeId.OutBandUserLoopcode9, Properties.LanguageResources.LoopCodeUser9Caption);
            Add(LoopcodeId.OutBandUserLoopcode10, Properties.LanguageResources.LoopCodeUser10Caption); 
        }

        /// <summary>
        /// Reads only the keys InBandUserLoopcode1 through InBandUserLoopcode10 of
        /// LoopcodeIdPersistent, a different enum from the LoopcodeId values this list holds, so
        /// any other keys in values are ignored. A missing key makes the indexer fail (a standard
        /// Dictionary throws KeyNotFoundException). A null values argument or a null container
        /// fails when the name is read. In each of these cases the constructor stops after the
        /// entries already added.
        /// </summary>
        public ValidListReferenceLoopcodeId(IDictionary<LoopcodeIdPersistent, ILoopCodeContainer> values)
            :
            base()
        {
            // The first four in-band codes keep their resource captions, as in the parameterless
            // constructor.
            Add(LoopcodeId.InBandCsu, Properties.LanguageResources.LoopCodeCsuCaption);
            Add(LoopcodeId.InBandNiuFacility1, Properties.LanguageResources.LoopCodeFacility1Caption);
            Add(LoopcodeId.InBandNiuFacility2, Properties.LanguageResources.LoopCodeFacility2Caption);
            Add(LoopcodeId.InBandNiuFacility3, Properties.LanguageResources.LoopCodeFacility3Caption);
            // Each in-band user code takes its caption from the container stored under the
            // persistent identifier with the same number. For example, the container at
            // LoopcodeIdPersistent.InBandUserLoopcode3 supplies the caption for
            // LoopcodeId.InBandUserLoopcode3. The name is passed to Add as it is, without any
            // check for empty or null.
            Add(LoopcodeId.InBandUserLoopcode1, values[LoopcodeIdPersistent.InBandUserLoopcode1].UserDefinedLoopcodeName);
            Add(LoopcodeId.InBandUserLoopcode2, values[LoopcodeIdPersistent.InBandUserLoopcode2].UserDefinedLoopcodeName);
            Add(LoopcodeId.InBandUserLoopcode3, values[LoopcodeIdPersistent.InBandUserLoopcode3].UserDefinedLoopcodeName);
            Add(LoopcodeId.InBandUserLoopcode4, values[LoopcodeIdPersistent.InBandUserLoopcode4].UserDefinedLoopcodeName);
            Add(LoopcodeId.InBandUserLoopcode5, values[LoopcodeIdPersistent.InBandUserLoopcode5].UserDefinedLoopcodeName);
            Add(LoopcodeId.InBandUserLoopcode6, values[LoopcodeIdPersistent.InBandUserLoopcode6].UserDefinedLoopcodeName);
            Add(LoopcodeId.InBandUserLoopcode7, values[LoopcodeIdPersistent.InBandUserLoopcode7].UserDefinedLoopcodeName);
            Add(LoopcodeId.InBandUserLoopcode8, values[LoopcodeIdPersistent.InBandUserLoopcode8].UserDefinedLoopcodeName);
            Add(LoopcodeId.InBandUserLoopcode9, values[LoopcodeIdPersistent.InBandUserLoopcode9].UserDefinedLoopcodeName);
            Add(LoopcodeId.InBandUserLoopcode10, values[LoopcodeIdPersistent.InBandUserLoopcode10].UserDefinedLoopcodeName);
            Add(LoopcodeId.OutBandCiCsuLoopback, Properties.LanguageResources.LoopcodeOutBandCiCsuLoopbackCaption);
            Add(LoopcodeId.OutBandIsdnLoopback, Properties.LanguageResources.LoopcodeOutBandISDNLoopbackCaption);
            Add(LoopcodeId.OutBandLineLoopback, Properties.LanguageResources.LoopCodeLineCaption);
            Add(LoopcodeId.OutBandPayloadLoopback, Properties.LanguageResources.LoopCodePayloadCaption);
            Add(LoopcodeId.OutBandNetworkUse, Properties.LanguageResources.LoopcodeOutBandNetworkUseCaption);
            // Out-band user codes are not read from values and keep the generic numbered captions,
            // so only the in-band user entries pick up names from the dictionary.
            Add(LoopcodeId.OutBandUserLoopcode1, Properties.LanguageResources.LoopCodeUser1Caption);
            Add(LoopcodeId.OutBandUserLoopcode2, Properties.LanguageResources.LoopCodeUser2Caption);
            Add(LoopcodeId.OutBandUserLoopcode3, Properties.LanguageResources.LoopCodeUser3Caption);
            Add(LoopcodeId.OutBandUserLoopcode4, Properties.LanguageResources.LoopCodeUser4Caption);
            Add(LoopcodeId.OutBandUserLoopcode5, Properties.LanguageResources.LoopCodeUser5Caption);
            Add(LoopcodeId.OutBandUserLoopcode6, Properties.LanguageResources.LoopCodeUser6Caption);
            Add(LoopcodeId.OutBandUserLoopcode7, Properties.LanguageResources.LoopCodeUser7Caption);
            Add(LoopcodeId.OutBandUserLoopcode8, Properties.LanguageResources.LoopCodeUser8Caption);
            Add(LoopcodeId.OutBandUserLoopcode9, Properties.LanguageResources.LoopCodeUser9Caption);
            Add(LoopcodeId.OutBandUserLoopcode10, Properties.LanguageResources.LoopCodeUser10Caption);
        }
        
    }   
}
