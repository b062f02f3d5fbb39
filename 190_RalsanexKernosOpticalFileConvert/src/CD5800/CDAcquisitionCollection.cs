using System.Collections.ObjectModel;

namespace Ralsanex.CD.CD5800
{
	/// <summary>
	/// The acquisitions of one DUT.
	/// </summary>
	public class CDAcquisitionCollection : Collection<CDAcquisition>
	{
	}
}
