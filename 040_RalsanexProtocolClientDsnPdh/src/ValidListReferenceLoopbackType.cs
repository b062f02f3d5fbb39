using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.DsnPdh.Properties;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
	/// <summary>
	/// Selectable loopback codes, each paired with its caption, offered in the order they are
	/// added.
	/// </summary>
	public class ValidListReferenceLoopbackType : ValidListReference<LoopcodeIdInjection>
	{
		/// <summary>
		/// Fixed resource captions for every code, for use when no stored user names are at hand.
		/// </summary>
		public ValidListReferenceLoopbackType()
		{
			Add(LoopcodeIdInjection.Csu, LanguageResources.LoopCodeCsuCaption);
			Add(LoopcodeIdInjection.Facility1, LanguageResources.LoopCodeFacility1Caption);
			Add(LoopcodeIdInjection.Facility2, LanguageResources.LoopCodeFacility2Caption);
			Add(LoopcodeIdInjection.Facility3, LanguageResources.LoopCodeFacility3Caption);
			Add(LoopcodeIdInjection.User1, LanguageResources.LoopCodeUser1Caption);
			Add(LoopcodeIdInjection.User2, LanguageResources.LoopCodeUser2Caption);
			Add(LoopcodeIdInjection.User3, LanguageResources.LoopCodeUser3Caption);
			Add(LoopcodeIdInjection.User4, LanguageResources.LoopCodeUser4Caption);
			Add(LoopcodeIdInjection.User5, LanguageResources.LoopCodeUser5Caption);
			Add(LoopcodeIdInjection.User6, LanguageResources.LoopCodeUser6Caption);
			Add(LoopcodeIdInjection.User7, LanguageResources.LoopCodeUser7Caption);
			Add(LoopcodeIdInjection.User8, LanguageResources.LoopCodeUser8Caption);
			Add(LoopcodeIdInjection.User9, LanguageResources.LoopCodeUser9Caption);
			Add(LoopcodeIdInjection.User10, LanguageResources.LoopCodeUser10Caption);
			Add(LoopcodeIdInjection.TestSetInternalSourceline, LanguageResources.LoopCodeLineCaption);
			Add(LoopcodeIdInjection.TestSetInternalSourcePayload, LanguageResources.LoopCodePayloadCaption);
		}

		/// <summary>
		/// Same codes in the same order, but the ten user codes show the names stored in values
		/// instead of resource captions.
		/// </summary>
		public ValidListReferenceLoopbackType(IDictionary<LoopcodeIdPersistent, ILoopCodeContainer> values)
		{
			Add(LoopcodeIdInjection.Csu, LanguageResources.LoopCodeCsuCaption);
			Add(LoopcodeIdInjection.Facility1, LanguageResources.LoopCodeFacility1Caption);
			Add(LoopcodeIdInjection.Facility2, LanguageResources.LoopCodeFacility2Caption);
			Add(LoopcodeIdInjection.Facility3, LanguageResources.LoopCodeFacility3Caption);
			// Indexer lookup: values must hold an entry for every user code User1 to User10, or
			// this throws KeyNotFoundException.
			Add(LoopcodeIdInjection.User1, values[LoopcodeIdPersistent.User1].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.User2, values[LoopcodeIdPersistent.User2].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.User3, values[LoopcodeIdPersistent.User3].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.User4, values[LoopcodeIdPersistent.User4].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.User5, values[LoopcodeIdPersistent.User5].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.User6, values[LoopcodeIdPersistent.User6].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.User7, values[LoopcodeIdPersistent.User7].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.User8, values[LoopcodeIdPersistent.User8].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.User9, values[LoopcodeIdPersistent.User9].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.User10, values[LoopcodeIdPersistent.User10].UserDefinedLoopcodeName);
			Add(LoopcodeIdInjection.TestSetInternalSourceline, LanguageResources.LoopCodeLineCaption);
			Add(LoopcodeIdInjection.TestSetInternalSourcePayload, LanguageResources.LoopCodePayloadCaption);
		}
	}
}
