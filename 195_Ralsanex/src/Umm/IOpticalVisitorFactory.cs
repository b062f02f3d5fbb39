/*
 * Produces a visitor of the requested visitor kind.
 */
namespace Ralsanex.Umm
{
	internal interface IOpticalVisitorFactory
	{
		IOpticalVisitor CreateVisitor(OpticalVisitorType pOpticalVisitorType);
	}
}
