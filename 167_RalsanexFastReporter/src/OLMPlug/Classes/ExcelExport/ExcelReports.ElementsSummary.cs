/*
 * Builds an elements-summary DataTable with one row per measurement and wavelength, describing the
 * link's start and end elements. FillElementsSummary keeps only selected measurements that have
 * rows in MatchedFilesDetails. It sends each one, by runtime type, to a single-direction or a
 * bidirectional walker. Each walker visits the visible link elements and sub-elements in order,
 * keeps a running element number through a ref counter, and calls a per-event filler for every
 * physical event of a start or end element. The start element's event creates the row and adds it
 * to the table; an end element's event then finds that row by UniqueID and wavelength and writes
 * into it, so the start must be reached first. The three Exist helpers scan an element linked list
 * for a plain, group or sub-element match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;

#nullable disable
namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport;

public partial class ExcelReports
{
    /// <summary>
    /// Writes value into a cell, or appends to the cell when updating. The cell is overwritten when
    /// isUpdate is false or the cell is DBNull or empty. Otherwise value is appended after "; ",
    /// unless the existing text already contains it. Example: cell "SC" and value "LC" give "SC;
    /// LC"; a second call with "LC" leaves the cell unchanged.
    /// </summary>
    private void AssignOrUpdateDataRowContent(
      DataRow dr,
      string fieldName,
      string value,
      bool isUpdate)
    {
        if (!(isUpdate && dr[fieldName] != DBNull.Value) || string.IsNullOrEmpty(Convert.ToString(dr[fieldName])))
        {
            dr[fieldName] = (object)value;
        }
        else
        {
            string str = Convert.ToString(dr[fieldName]);
            // This is a substring test, so a value that already appears inside a longer entry is
            // not added again.
            if (str.Contains(value))
                return;
            dr[fieldName] = (object)(str + "; " + value);
        }
    }

    /// <summary>
    /// Skips measurements whose unique id has no row in MatchedFilesDetails, and measurement types
    /// other than the two OLM kinds. An exception thrown while filling is caught and discarded
    /// here. That ends processing of the remaining measurements, but rows already added to dt stay.
    /// </summary>
    private void FillElementsSummary(
      Dictionary<string, string> fieldMapping,
      System.Data.DataTable dt)
    {
        try
        {
            foreach (IMeasurement selectedMeasurement in selectedMeasurements)
            {
                string uniqueId = GetUniqueId(selectedMeasurement);
                // The id goes through Utilities.ReplaceEscapeChars before it is embedded in the
                // single-quoted filter expression.
                DataRow[] dataRowArray = reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                if (dataRowArray.Length != 0)
                {
                    // Collects one entry per matched row; the list is passed on to the walkers.
                    List<string> wavelengths = new List<string>();
                    foreach (DataRow dataRow in dataRowArray)
                        wavelengths.Add(Convert.ToString(dataRow["Wavelength"]));
                    if (selectedMeasurement is OlmMeasurment)
                        FilliOlmElementInformationSummary(fieldMapping, dt, selectedMeasurement, wavelengths, uniqueId);
                    else if (selectedMeasurement is OlmBdrMeasurement)
                        FillBdrElementInformationSummary(fieldMapping, dt, selectedMeasurement, wavelengths, uniqueId);
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Walks a single-direction measurement's link. Elements that have sub-elements are visited
    /// only through those sub-elements; the rest are handled as plain elements. count starts at 0
    /// and is set to 1 by the per-event filler at the start element. After that, each visible
    /// element adds one, so hidden elements and elements before the start are not counted. Example:
    /// visible Start, E1, E2, End gives the end element the number 4.
    /// </summary>
    private void FilliOlmElementInformationSummary(
      Dictionary<string, string> fieldMapping,
      System.Data.DataTable dt,
      IMeasurement measurement,
      List<string> wavelengths,
      string uniqueId)
    {
        OlmMeasurement olmMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
        MeasurementDirection direction = measurement.Direction;
        // The per-event filler picks its own row. This local is passed by value and stays null.
        DataRow drEvent = null;
        int count = 0;
        foreach (LinkElement linkElement in (Collection<LinkElement>)olmMeasurement.LinkElements)
        {
            if (((Collection<SubLinkElement>)linkElement.SubLinkElements).Count > 0)
            {
                foreach (SubLinkElement subLinkElement in (Collection<SubLinkElement>)linkElement.SubLinkElements)
                {
                    // Only visible start or end sub-elements produce output, with one call per
                    // physical event; each event carries its own wavelength.
                    if (!subLinkElement.Hidden && (OtdrOlmSummaryInformation.IsLinkStartElement((BaseLinkElement)subLinkElement) || OtdrOlmSummaryInformation.IsLinkEndElement((BaseLinkElement)subLinkElement)))
                    {
                        foreach (OlmPhysicalEvent physicalEvent in (Collection<OlmPhysicalEvent>)((BaseLinkElement)subLinkElement).PhysicalEvents)
                            FilliOlmElementInformationSummaryForSingleElement(fieldMapping, dt, drEvent, measurement, linkElement, (BaseLinkElement)subLinkElement, physicalEvent, ref count, uniqueId, olmMeasurement, direction);
                    }
                    // The number goes up after the element has been processed, so the element's
                    // own calls see the value before the increment.
                    if (!subLinkElement.Hidden && count != 0)
                        ++count;
                }
            }
            else
            {
                if (!linkElement.Hidden && (OtdrOlmSummaryInformation.IsLinkStartElement((BaseLinkElement)linkElement) || OtdrOlmSummaryInformation.IsLinkEndElement((BaseLinkElement)linkElement)))
                {
                    foreach (OlmPhysicalEvent physicalEvent in (Collection<OlmPhysicalEvent>)linkElement.PhysicalEvents)
                        FilliOlmElementInformationSummaryForSingleElement(fieldMapping, dt, drEvent, measurement, linkElement, (BaseLinkElement)linkElement, physicalEvent, ref count, uniqueId, olmMeasurement, direction);
                }
                if (!linkElement.Hidden && count != 0)
                    ++count;
            }
        }
    }

    /// <summary>
    /// Fills one row's columns for one physical event of a start or end element. A start element
    /// gets a fresh row and resets the ref element number to 1. Any other element reuses the first
    /// row already in dt with the same UniqueID and formatted wavelength, or else gets a new row.
    /// Loss and reflectance are written through AddElementLossReflectanceAbOrBa using the
    /// measurement's direction, then position and number through
    /// BuiltElementInformationSummaryPosition.
    /// </summary>
    private void FilliOlmElementInformationSummaryForSingleElement(
      Dictionary<string, string> fieldMapping,
      System.Data.DataTable dt,
      DataRow drEvent,
      IMeasurement measurement,
      LinkElement element,
      BaseLinkElement baseLinkElement,
      OlmPhysicalEvent physicalEvent,
      ref int elementNumber,
      string uniqueId,
      OlmMeasurement olmMeasure,
      MeasurementDirection direction)
    {
        if (OtdrOlmSummaryInformation.IsLinkStartElement(baseLinkElement))
        {
            drEvent = dt.NewRow();
            elementNumber = 1;
        }
        else
        {
            // The lookup compares against the wavelength as formatted by the current
            // OtdrFormatter, so the row's wavelength column must hold text in that same format.
            DataRow[] dataRowArray = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + OtdrFormatter.CurrentFormatter.FormatWavelength(physicalEvent.Wavelength) + "'");
            drEvent = dataRowArray.Length != 0 ? dataRowArray[0] : dt.NewRow();
        }
        // For a sub-element, the link element resolved from it is passed as the element and the
        // enclosing link element as the extra argument. A plain element passes itself and null.
        if (baseLinkElement is SubLinkElement)
        {
            LinkElement linkElementFromSubElement = GetLinkElementFromSubElement(baseLinkElement as SubLinkElement);
            // A threshold validator is built for each event, using that event's wavelength.
            ThresholdsValidator thresholdsValidators = new ThresholdsValidator(olmMeasure.Thresholds,
                physicalEvent.Wavelength,
                olmMeasure);
            AddElementLossReflectanceAbOrBa(physicalEvent, physicalEvent.PhysicalEvent, drEvent,
                olmMeasure, fieldMapping, linkElementFromSubElement, thresholdsValidators,
                measurement.Direction, element);
        }
        else
        {
            ThresholdsValidator thresholdsValidators = new ThresholdsValidator(olmMeasure.Thresholds, physicalEvent.Wavelength, olmMeasure);
            AddElementLossReflectanceAbOrBa(physicalEvent, physicalEvent.PhysicalEvent, drEvent, olmMeasure,
                fieldMapping, element, thresholdsValidators, measurement.Direction, (LinkElement)null);
        }
        BuiltElementInformationSummaryPosition(baseLinkElement, drEvent, fieldMapping, direction, elementNumber);
        // Rows are added only here, after all columns are set, and only for the start element,
        // together with its match and unique ids.
        if (!OtdrOlmSummaryInformation.IsLinkStartElement(baseLinkElement))
            return;
        FillMatchId(dt, measurement, drEvent);
        FillUniqueId(dt, measurement, drEvent);
        dt.Rows.Add(drEvent);
    }

    /// <summary>
    /// Bidirectional counterpart of the per-event filler. It tests the enclosing link element, not
    /// baseLinkElement, for the start role. It writes AB and BA loss, reflectance, position and
    /// number from the event's EventAB and EventBA halves. When the physical event is not a
    /// BidirectionalPhysicalEvent, none of these is written, but a start element's row is still
    /// created, given its ids and added.
    /// </summary>
    private void FilliOlmElementInformationSummaryForBdr(
      Dictionary<string, string> fieldMapping,
      System.Data.DataTable dt,
      DataRow drEvent,
      IMeasurement measurement,
      LinkElement element,
      BaseLinkElement baseLinkElement,
      OlmPhysicalEvent physicalEvent,
      ref int elementNumber,
      string uniqueId,
      OlmBidirectionalMeasurement olmBdrMeasure,
      MeasurementDirection direction)
    {
        if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
        {
            drEvent = dt.NewRow();
            elementNumber = 1;
        }
        else
        {
            DataRow[] dataRowArray = dt.Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "' and wavelength = '" + OtdrFormatter.CurrentFormatter.FormatWavelength(physicalEvent.Wavelength) + "'");
            drEvent = dataRowArray.Length != 0 ? dataRowArray[0] : dt.NewRow();
        }
        BidirectionalPhysicalEvent physicalEvent1 = physicalEvent.PhysicalEvent as BidirectionalPhysicalEvent;
        // The validator receives the bidirectional measurement both through the constructor and
        // through its BidirectionalMeasurement property.
        ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmBdrMeasure.Thresholds, physicalEvent.Wavelength, (OlmBidirectionalMeasurement)olmBdrMeasure, true);
        thresholdsValidator.BidirectionalMeasurement = olmBdrMeasure;
        if (baseLinkElement is SubLinkElement)
        {
            LinkElement linkElementFromSubElement = GetLinkElementFromSubElement(baseLinkElement as SubLinkElement);
            if (physicalEvent1 != null)
            {
                AddElementLossReflectanceAbOrBa(physicalEvent, physicalEvent1.EventAB, drEvent, olmBdrMeasure, fieldMapping, linkElementFromSubElement, thresholdsValidator, MeasurementDirection.AB, element);
                // Positions come from the enclosing link element in both directions, for
                // sub-elements and plain elements alike.
                BuiltElementInformationSummaryPosition(element, drEvent, fieldMapping, MeasurementDirection.AB, elementNumber);
                AddElementLossReflectanceAbOrBa(physicalEvent, physicalEvent1.EventBA, drEvent, olmBdrMeasure, fieldMapping, linkElementFromSubElement, thresholdsValidator, MeasurementDirection.BA, element);
                BuiltElementInformationSummaryPosition(element, drEvent, fieldMapping, MeasurementDirection.BA, elementNumber);
            }
        }
        else if (physicalEvent1 != null)
        {
            AddElementLossReflectanceAbOrBa(physicalEvent, physicalEvent1.EventAB, drEvent, (OlmBidirectionalMeasurement)olmBdrMeasure, fieldMapping, element, thresholdsValidator, MeasurementDirection.AB, (LinkElement)null);
            BuiltElementInformationSummaryPosition(element, drEvent, fieldMapping, MeasurementDirection.AB, elementNumber);
            AddElementLossReflectanceAbOrBa(physicalEvent, physicalEvent1.EventBA, drEvent, (OlmBidirectionalMeasurement)olmBdrMeasure, fieldMapping, element, thresholdsValidator, MeasurementDirection.BA, (LinkElement)null);
            BuiltElementInformationSummaryPosition(element, drEvent, fieldMapping, MeasurementDirection.BA, elementNumber);
        }
        if (!OtdrOlmSummaryInformation.IsLinkStartElement(element))
            return;
        FillMatchId(dt, measurement, drEvent);
        FillUniqueId(dt, measurement, drEvent);
        dt.Rows.Add(drEvent);
    }

    /// <summary>
    /// Uses the same walk and numbering as the single-direction walker, over the bidirectional
    /// measurement's link elements, and calls the bidirectional per-event filler. If the reader
    /// object is another type, the as-cast yields null and reading LinkElements throws, which
    /// FillElementsSummary catches.
    /// </summary>
    private void FillBdrElementInformationSummary(
      Dictionary<string, string> fieldMapping,
      System.Data.DataTable dt,
      IMeasurement measurement,
      List<string> wavelengths,
      string uniqueId)
    {
        OlmBidirectionalMeasurement bidirectionalMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
        MeasurementDirection direction = measurement.Direction;
        int count = 0;
        DataRow drEvent = null;
        foreach (LinkElement linkElement in (Collection<LinkElement>)bidirectionalMeasurement.LinkElements)
        {
            if (((Collection<SubLinkElement>)linkElement.SubLinkElements).Count > 0)
            {
                foreach (SubLinkElement subLinkElement in (Collection<SubLinkElement>)linkElement.SubLinkElements)
                {
                    if (!subLinkElement.Hidden && (OtdrOlmSummaryInformation.IsLinkStartElement((BaseLinkElement)subLinkElement) || OtdrOlmSummaryInformation.IsLinkEndElement((BaseLinkElement)subLinkElement)))
                    {
                        foreach (OlmPhysicalEvent physicalEvent in (Collection<OlmPhysicalEvent>)((BaseLinkElement)subLinkElement).PhysicalEvents)
                            FilliOlmElementInformationSummaryForBdr(fieldMapping, dt, drEvent, measurement, linkElement, (BaseLinkElement)subLinkElement, physicalEvent, ref count, uniqueId, bidirectionalMeasurement, direction);
                    }
                    if (!subLinkElement.Hidden && count != 0)
                        ++count;
                }
            }
            else
            {
                if (!linkElement.Hidden && (OtdrOlmSummaryInformation.IsLinkStartElement((BaseLinkElement)linkElement) || OtdrOlmSummaryInformation.IsLinkEndElement((BaseLinkElement)linkElement)))
                {
                    foreach (OlmPhysicalEvent physicalEvent in (Collection<OlmPhysicalEvent>)linkElement.PhysicalEvents)
                        FilliOlmElementInformationSummaryForBdr(fieldMapping, dt, drEvent, measurement, linkElement, (BaseLinkElement)linkElement, physicalEvent, ref count, uniqueId, bidirectionalMeasurement,
                            direction);
                }
                if (!linkElement.Hidden && count != 0)
                    ++count;
            }
        }
    }

    /// <summary>
    /// Writes the position and element-number columns for one element in one direction. For each
    /// key in fieldMapping, a start element fills the A position and A number, and an end element
    /// fills the B pair. The AtoB or BtoA key names are chosen by direction. Position is the
    /// element's distance formatted by the current formatter. Keys missing from fieldMapping are
    /// not written, and directions other than AB or BA write nothing. Example: BA, an end element
    /// and elementNumber 4 put 4 into ElementBNumberBtoA.
    /// </summary>
    private void BuiltElementInformationSummaryPosition(
      BaseLinkElement element,
      DataRow dr,
      Dictionary<string, string> fieldMapping,
      MeasurementDirection direction,
      int elementNumber)
    {
        // Column names come from the mapping keys, so dr needs a column for every key that
        // matches.
        foreach (KeyValuePair<string, string> keyValuePair in fieldMapping)
        {
            if (direction == MeasurementDirection.AB)
            {
                if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
                {
                    if (keyValuePair.Key == "ElementAPositionAtoB")
                        dr[keyValuePair.Key] = (object)OtdrFormatter.CurrentFormatter.FormatDistance(element.Position);
                    else if (keyValuePair.Key == "ElementANumberAtoB")
                        dr[keyValuePair.Key] = (object)elementNumber;
                }
                if (OtdrOlmSummaryInformation.IsLinkEndElement(element))
                {
                    if (keyValuePair.Key == "ElementBPositionAtoB" && OtdrOlmSummaryInformation.IsLinkEndElement(element))
                        dr[keyValuePair.Key] = (object)OtdrFormatter.CurrentFormatter.FormatDistance(element.Position);
                    else if (keyValuePair.Key == "ElementBNumberAtoB")
                        dr[keyValuePair.Key] = (object)elementNumber;
                }
            }
            else if (direction == MeasurementDirection.BA)
            {
                if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
                {
                    if (keyValuePair.Key == "ElementAPositionBtoA")
                        dr[keyValuePair.Key] = (object)OtdrFormatter.CurrentFormatter.FormatDistance(element.Position);
                    else if (keyValuePair.Key == "ElementANumberBtoA")
                        dr[keyValuePair.Key] = (object)elementNumber;
                }
                if (OtdrOlmSummaryInformation.IsLinkEndElement(element))
                {
                    if (keyValuePair.Key == "ElementBPositionBtoA")
                        dr[keyValuePair.Key] = (object)OtdrFormatter.CurrentFormatter.FormatDistance(element.Position);
                    else if (keyValuePair.Key == "ElementBNumberBtoA")
                        dr[keyValuePair.Key] = (object)elementNumber;
                }
            }
        }
    }

    /// <summary>
    /// Returns true when some node's first item has this element as its OriginalLinkElement.
    /// Elements with sub-elements never match, because the count test fails on every node. The
    /// do-while reads Head before any null check, so the list must have at least one node.
    /// </summary>
    private bool PlainElementExist(
      LinkElement element,
      Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementLinkedList linkedList)
    {
        bool flag = false;
        Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode elementNode = linkedList.Head;
        do
        {
            if (((Collection<SubLinkElement>)element.SubLinkElements).Count == 0 && (((elementNode.Value[0] as IElement).OriginalLinkElement)).Equals((object)element))
            {
                flag = true;
                break;
            }
            elementNode = elementNode.Next;
        }
        while (elementNode != null);
        return flag;
    }

    /// <summary>
    /// Returns true when some node that has a cable sub-element holds this element as its first
    /// item's GroupElement. Like the other scans, it needs a non-empty list.
    /// </summary>
    private bool GroupElementExist(
      LinkElement element,
      Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementLinkedList linkedList)
    {
        bool flag = false;
        Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode elementNode = linkedList.Head;
        do
        {
            if (elementNode.Value.HasCableSubElement && ((elementNode.Value[0] as IElement).GroupElement).Equals((object)element))
            {
                flag = true;
                break;
            }
            elementNode = elementNode.Next;
        }
        while (elementNode != null);
        return flag;
    }

    /// <summary>
    /// Works like the group scan, but also requires the first item's ActualSubElementIndexInGroup
    /// to equal actualSubElementIndex. Elements without sub-elements never match.
    /// </summary>
    private static bool SubElementExist(
      LinkElement element,
      int actualSubElementIndex,
      Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementLinkedList linkedList)
    {
        bool flag = false;
        Ralsanex.FastReporter.LinkViewData.LinkViewData.ElementNode elementNode = linkedList.Head;
        do
        {
            if (((Collection<SubLinkElement>)element.SubLinkElements).Count > 0 && elementNode.Value.HasCableSubElement)
            {
                IElement elementObject = elementNode.Value[0] as IElement;
                if (((elementObject.GroupElement).Equals((object)element) && ((Ralsanex.Olm.UI.LinkView.LinkViewData.IBaseElement)elementObject).ActualSubElementIndexInGroup == actualSubElementIndex))
                {
                    flag = true;
                    break;
                }
            }
            elementNode = elementNode.Next;
        }
        while (elementNode != null);
        return flag;
    }

    /// <summary>
    /// Read once, when the class's static fields are initialized; later changes to BaseOlmGraph are
    /// not seen through this field.
    /// </summary>
    private static readonly Ralsanex.FastReporter.iOLM.Interface.IReportingGraph Graph = Ralsanex.FastReporter.iOLM.Classes.BaseServiceRepository.BaseOlmGraph;
}
