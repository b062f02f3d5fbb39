using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// A PMD measure taken from one end of the fiber by the CD/PMD module.
    /// </summary>
    public class SingleEndedPmd : PmdMeasure
    {
    }
}
