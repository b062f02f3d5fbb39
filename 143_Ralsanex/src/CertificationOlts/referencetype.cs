/*
 * Reference methods by jumper count, each value equal to its count; Unknown is 0.
 */
namespace Ralsanex.CertificationOlts
{
    public enum ReferenceType
	{
		Unknown = 0,
		OneJumper = 1,
		TwoJumpers = 2,
		ThreeJumpers = 3
	}
}
