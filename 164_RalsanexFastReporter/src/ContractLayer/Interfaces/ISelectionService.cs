/*
 * Base of the selection services: the name of the currently selected type, as a string.
 */
using System;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface ISelectionService
    {
        String SelectedType { get; set; }
    }
}
