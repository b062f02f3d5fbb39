/*
 * Extends IModelProvider with one operation that copies from a source filter stream number to
 * every stream number in a destination list.
 */
namespace Ralsanex.Protocol.Stream.UI
{
	using Ralsanex.Protocol.Client.Framework.Types;
	using Ralsanex.Protocol.Design.Instrument;
	using System.Collections.Generic;

	public interface ISatServiceCopierModelProvider : IModelProvider
	{
		void Copy(FilterStreamNumber streamNumber, List<FilterStreamNumber> destinationServiceNumbers);
	}
}
