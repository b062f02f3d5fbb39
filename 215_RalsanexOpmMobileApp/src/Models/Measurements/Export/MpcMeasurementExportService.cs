/*
 * Writes an MPC measurement as JSON files into the documents folder, under the auto-export path
 * from the app resources, once storage permission is granted. Conversion goes through the shared
 * measurement-to-JSON converter, which produces CIDM-based files for MPC measurements.
 */
using System.Threading.Tasks;
using Ralsanex.Common.Mobile.Interactives.File;
using Ralsanex.Mpc.Measurements;
using Ralsanex.Mpc.Measurements.Export;
using Ralsanex.Opm.Conversion;
using Ralsanex.Opm.MobileApp.Models.Measurements.Conversion;
using Ralsanex.Common.Permissions;
using Ralsanex.Opm.MobileApp.Resources;

namespace Ralsanex.Opm.MobileApp.Models.Measurements.Export
{
    public class MpcMeasurementExportService : IMpcMeasurementExportService
    {
        private readonly IFileManager _fileManager;
        private readonly IMeasurementToJsonConverter _measurementToJsonConverter;
        private readonly IPermitter _permitter;

        public MpcMeasurementExportService(
            IFileManager fileManager,
            IMeasurementToJsonConverter measurementToJsonConverter,
            IPermitter permitter)
        {
            _fileManager = fileManager;
            _measurementToJsonConverter = measurementToJsonConverter;
            _permitter = permitter;
        }

        public async Task ExportMeasurement(MpcMeasurement measurement)
        {
            var isAllowed = await _permitter.PermitStorageWrite();

            if (!isAllowed)
            {
                // A denied permission ends the export silently: nothing is written and no error
                // reaches the caller.
                return;
            }

            var jsonFiles = _measurementToJsonConverter.Convert(measurement);
            // Files are written one at a time in the converter's order, and the file manager call
            // is not awaited here.
            foreach (var jsonFile in jsonFiles)
            {
                _fileManager.CreateDocumentsFile(jsonFile.Name, jsonFile.Content, AppResources.AutoExportPath);
            }
        }
    }
}
