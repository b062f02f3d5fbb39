/*
 * Implements IGraphService with every image request returning null, so callers using this service
 * get no event, fiber-view, OTDR or section image and must cope with a null Image.
 */
using Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport;
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.FastReporter.Otdr.Classes
{
    internal sealed class BaseGraphService : IGraphService
    {
        public Image GetEventImage(string eventTypeName, Ralsanex.Otdr.EventStatus spanType)
        {
            return null;
        }

        public Image GetOtdrFibersView(List<ContractLayer.IMeasurement> selectedMeasurement)
        {
            return null;
        }

        public Image GetOtdrImage(List<ContractLayer.IMeasurement> selectedMeasurement)
        {
            return null;
        }

        public Image GetFiberViewImage(ContractLayer.IMeasurement measurement)
        {
            return null;
        }

        public Image GetSectionImage()
        {
            return null;
        }
    }
}
