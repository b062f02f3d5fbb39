namespace Ralsanex.Olm.Cuif.ApplicationLayer.Reports
{
    using Ralsanex.Kernos.Framework.Core;

    /// <summary>
    /// Holds the public interface for the Image Saving service.
    /// </summary>
    public interface IFileFactory
    {
        /// <summary>
        /// Save image in both PNG and BMP format
        /// </summary>
        /// <param name="workContext">Work Context</param>
        /// <param name="olmAcquisitionImageFormat">Olm Acquisition Image Format</param>
        /// <returns>returns result if image file has been save or not</returns>
        bool SaveFile(IWorkContext workContext, OlmAcquisitionImageFormat olmAcquisitionImageFormat);
    }
}
