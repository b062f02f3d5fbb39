/*
 * Ordered, index-addressable list of product identifiers with no added behavior.
 */
using System.Collections.ObjectModel;


namespace Ralsanex.Kernos.Platform.Detection
{
	public class ProductIdentifierCollection : Collection <ProductIdentifier>
	{
        public ProductIdentifierCollection()
		{
		}

	}
}
