/*
 * Builds the list of loopback types that can be chosen, pairing each LoopcodeIdInjection value
 * with its display caption. Both constructors add the same sixteen values in the same order: CSU,
 * three facility codes, ten in-band user loop codes, then line and payload. They differ only in
 * where the ten user loop code captions come from.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	public class ValidListReferenceLoopbackType : ValidListReference<LoopcodeIdInjection>
	{
		/// <summary>
		/// Every caption here comes from the language resources, so the user loop codes show their
		/// fixed resource captions rather than names the user gave them.
		/// </summary>
		public ValidListReferenceLoopbackType()
		{
			Add(LoopcodeIdInjection.Csu, LanguageResources.LoopCodeCsuCaption);
			Add(LoopcodeIdInjection.Facility1, LanguageResources.LoopCodeFacility1Caption);
			Add(LoopcodeIdInjection.Facility2, LanguageResources.LoopCodeFacility2Caption);
			Add(LoopcodeIdInjection.Facility3, LanguageResources.LoopCodeFacility3Caption);
			Add(LoopcodeIdInjection.InBandUserLoopcode1, LanguageResources.LoopCodeUser1Caption);
			Add(LoopcodeIdInjection.InBandUserLoopcode2, LanguageResources.LoopCodeUser2Caption);
			Add(LoopcodeIdInjection.InBandUserLoopcode3, LanguageResources.LoopCodeUser3Caption);
			Add(LoopcodeIdInjection.InBandUserLoopcode4, LanguageResources.LoopCodeUser4Caption);
			Add(LoopcodeIdInjection.InBandUserLoopcode5, LanguageResources.LoopCodeUser5Caption);
			Add(LoopcodeIdInjection.InBandUserLoopcode6, LanguageResources.LoopCodeUser6Caption);
			Add(LoopcodeIdInjection.InBandUserLoopcode7, LanguageResources.LoopCodeUser7Caption);
			Add(LoopcodeIdInjection.InBandUserLoopcode8, LanguageResources.LoopCodeUser8Caption);
			Add(LoopcodeIdInjection.InBandUserLoopcode9, LanguageResources.LoopCodeUser9Caption);
			Add(LoopcodeIdInjection.InBandUserLoopcode10, LanguageResources.LoopCodeUser10Caption);
			Add(LoopcodeIdInjection.Line, LanguageResources.LoopCodeLineCaption);
			Add(LoopcodeIdInjection.Payload, LanguageResources.LoopCodePayloadCaption);
		}

		/// <summary>
		/// The user loop code captions are read from the container stored under the matching
		/// LoopcodeIdPersistent key, for example InBandUserLoopcode3 to InBandUserLoopcode3. values
		/// must hold all ten user keys, since the IDictionary indexer throws KeyNotFoundException
		/// for a missing key. Entries under any other key are never read.
		/// </summary>
		public ValidListReferenceLoopbackType(IDictionary<LoopcodeIdPersistent, ILoopCodeContainer> values)
		{
			Add(LoopcodeIdInjection.Csu, LanguageResources.LoopCodeCsuCaption);
			Add(LoopcodeIdInjection.Facility1, LanguageResources.LoopCodeFacility1Caption);
			Add(LoopcodeIdInjection.Facility2, LanguageResources.LoopCodeFacility2Caption);
			Add(LoopcodeIdInjection.Facility3, LanguageResources.LoopCodeFacility3Caption);
			// Each user entry's caption is that container's UserDefinedLoopcodeName, taken once
			// when the list is built. A later rename therefore needs a new list.
			Add(LoopcodeIdInjection.InBandUserLoopcode1, values[LoopcodeIdPersistent.InBandUserLoopcode1].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.InBandUserLoopcode2, values[LoopcodeIdPersistent.InBandUserLoopcode2].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.InBandUserLoopcode3, values[LoopcodeIdPersistent.InBandUserLoopcode3].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.InBandUserLoopcode4, values[LoopcodeIdPersistent.InBandUserLoopcode4].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.InBandUserLoopcode5, values[LoopcodeIdPersistent.InBandUserLoopcode5].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.InBandUserLoopcode6, values[LoopcodeIdPersistent.InBandUserLoopcode6].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.InBandUserLoopcode7, values[LoopcodeIdPersistent.InBandUserLoopcode7].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.InBandUserLoopcode8, values[LoopcodeIdPersistent.InBandUserLoopcode8].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.InBandUserLoopcode9, values[LoopcodeIdPersistent.InBandUserLoopcode9].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.InBandUserLoopcode10, values[LoopcodeIdPersistent.InBandUserLoopcode10].UserDefinedLoopcodeName);
			// Line and payload keep their fixed resource captions here too, so only the ten user
			// entries differ between the two constructors.
			Add(LoopcodeIdInjection.Line, LanguageResources.LoopCodeLineCaption);
			Add(LoopcodeIdInjection.Payload, LanguageResources.LoopCodePayloadCaption);
		}
	}
}
