using Ralsanex.Kernos.Optical;

namespace Ralsanex.Umm
{
    /// <summary>
    /// Fiber informations.
    /// </summary>
    internal interface IFiberInformation : IOpticalElement
    {
        /// <summary>
        /// Idientification.
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Color.
        /// </summary>
        string Color { get; set; }

        /// <summary>
        /// Ribbon.
        /// </summary>
        string Ribbon { get; set; }

        /// <summary>
        /// Codification.
        /// </summary>
        FiberCode Code { get; set; }

        /// <summary>
        /// Type.
        /// </summary>
        string Type { get; set; }

        /// <summary>
        /// Length in kilometers.
        /// </summary>
        double Length { get; }

        /// <summary>
        /// Length calculation mode.
        /// </summary>
        LengthMeasurementMode LengthMode { get; }
    }
}
