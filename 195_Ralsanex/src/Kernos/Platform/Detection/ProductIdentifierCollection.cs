using System;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Diagnostics;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Kernos.Platform.Detection {
	///<summary>
	/// Represents a collection of <see cref="ProductIdentifier"/>.
	///</summary>
	[Serializable]
	internal class ProductIdentifierCollection : Collection<ProductIdentifier> {
		public ProductIdentifierCollection() {
		}	
	}
}
