using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// represents a chart of model element
    /// </summary>
    public interface ILineDoubleModelElement : IModelElement
    {
        /// <summary>
        /// Line Double
        /// </summary>
        ReadOnlyCollection<DoubleDataPoint> Line { get; }
    }
}
