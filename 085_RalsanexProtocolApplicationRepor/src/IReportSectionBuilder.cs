using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>
    /// Interface for a component to a report builder abstract factory.
    /// The builders are used when the creation of wanted report section if not taking you immedeatly to
    /// the front-end, which most time are no....so...take this factory to be able to make standard/ default
    /// building for specialized views later if needed.
    /// </summary>
    public interface IReportSectionBuilder
    {
        /// <summary>
        /// Points to an assembly + interface that needs to be instanced to continue the building
        /// of the report, or to get the report part to show, or to just continue the transaction in case
        /// of a wcf call type of builder.
        /// </summary>
        /// <typeparam name="T">Specifies the IReportSection Type.</typeparam>
        /// <returns>The instanced new IReportSection.</returns>
        T Create<T>() where T : class, IReportSection;

        /// <summary>
        /// Identifies the workspace identifier of the new report or all report part.
        /// </summary>
        ViewID ViewID { get; }

        /// <summary>
        /// Contains the arbitrary data that was entered into the creator factory's
        /// constructor.
        /// </summary>
        object ViewTag { get; }
    }
}
