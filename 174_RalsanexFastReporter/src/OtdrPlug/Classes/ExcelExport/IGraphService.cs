using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.Otdr;
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport
{
    /// <summary>
    /// Supplies report images: an event icon chosen by type name and status, trace and fiber views
    /// of the selected measurements, the fiber view of one measurement, and a section image.
    /// </summary>
    public interface IGraphService
    {
        Image GetEventImage(string eventTypeName, EventStatus spanType);

        Image GetOtdrFibersView(List<IMeasurement> selectedMeasurement);

        Image GetOtdrImage(List<IMeasurement> selectedMeasurement);

        Image GetFiberViewImage(IMeasurement measurement);

        Image GetSectionImage();
    }
}
