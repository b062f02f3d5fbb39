/*
 * Declares a double-dispatch visitor over the optical element interfaces, with one Visit overload
 * per element type.
 */
namespace Ralsanex.Umm
{
	internal interface IOpticalVisitor
	{
		/// <summary>
		/// Lets a caller tell which kind of visitor it holds.
		/// </summary>
		OpticalVisitorType OpticalVisitorType { get; }
		
		void Visit(IOpticalFile pObj);
		void Visit(IMeasure pObj);
		void Visit(IMeasureData pObj);
		void Visit(ICableInformation pObj);
		void Visit(IJobInformation pObj);
		void Visit(IFiberInformation pObj);
		void Visit(IUnitInformation pObj);
		void Visit(IUnitOperator pObj);
		void Visit(IThresholdGroup pObj);
	}
}
