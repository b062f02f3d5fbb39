/*
 * Fiber details counted for certification: connectors, splices, modules and harnesses.
 */
namespace Ralsanex.Umm.PMCertification
{	
	public interface IPMCertificationFiberInformation : IFiberInformation, IOpticalElement
	{
		int ConnectorCount { get; }
		int SpliceCount { get; }
		int ModuleCount { get; }
		int HarnessCount { get; }
		}
}
