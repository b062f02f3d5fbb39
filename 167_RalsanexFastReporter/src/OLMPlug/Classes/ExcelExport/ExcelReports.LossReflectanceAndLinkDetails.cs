/*
 * Fills rows of the Excel report's DataTables with section and element loss, reflectance and
 * pass/fail verdicts taken from OLM link data, and drives the building and updating of
 * per-measurement link detail rows. Each fill helper walks a field mapping whose keys are column
 * names and writes only the keys it recognizes, so any other column in the row is left as it was.
 * The measurement direction picks the key family (AtoB or BtoA), and columns prefixed A or B are
 * written only when the element is the link's start or end element. FillLinkDetails iterates the
 * instance's selected measurements, reads their wavelengths from the report data set's
 * MatchedFilesDetails table and hands each link or bidirectional result to direction-specific row
 * builders. UpdateLinkDetailsData later walks the instance's match-id map and updates rows already
 * present in the table, so it relies on those rows having been created first.
 */
using SettingData = Ralsanex.FastReporter.SettingDataClasses.Exports.Offsets.SettingData;

namespace Ralsanex.FastReporter.OLMPlug.Classes.ExcelExport
{
  using Common;
  using Common.LanguageManagement;
  using FastReporter.Utility;
  using Ralsanex.Kernos.Optical;
  using Ralsanex.Olm;
  using Ralsanex.Otdr;
  using OtdrOlm;
  using ProductManagement;
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;
  using ContractLayer;
  using HybridAcquisition.ContractLayer.DataLayerContracts;
  using ContractLayer.Enums;
  using Common.DataAccess.DataContracts;
  using Common.GUI.Contracts.DataElements;
  using Common.GUI.Contracts.DataElements.GUIReportObjects;
  using Common.SettingData;
  using LinkViewData;
  using Common.DataCutter.ExportFilters;
  using Common.DataCutter.ExportFilters.Contracts;
  using Microsoft.Extensions.Logging;
  using MeasureState = Ralsanex.Kernos.MeasureState;

  /// <summary>
  /// Class to prepare data to export to excel.
  /// </summary>
  public partial class ExcelReports
  {
    #region Private Methods
    /// <summary>
    /// BuildSectionInformationBa
    /// </summary>
    /// <param name="sectionLossAttenuation">sectionLossAttenuation</param>
    /// <param name="sectionRow">sectionRow</param>
    /// <param name="fieldMapping">fieldMapping</param>
    /// <param name="strLength">strLength</param>
    private static void BuildSectionInformationBa(
        LinkViewData.LinkViewData.SectionLossAttenuation sectionLossAttenuation,
        DataRow sectionRow, Dictionary<string, string> fieldMapping, string strLength)
    {
      // Only the keys handled below are written; the mapping's values are not read here, and a key
      // not listed leaves its cell unchanged.
      foreach (KeyValuePair<string, string> var in fieldMapping)
      {
        switch (var.Key)
        {
          case "PositionAndLengthBtoA":
            // strLength arrives already formatted from the caller and is stored as given.
            sectionRow[var.Key] = strLength;
            break;

          case "SectionLossBtoA":
            // Loss and attenuation are stored exactly as the section object holds them, with no
            // further formatting in this method.
            sectionRow[var.Key] = sectionLossAttenuation.Loss;
            break;

          case "SectionAttenuationBtoA":
            sectionRow[var.Key] = sectionLossAttenuation.Attenuation;
            break;

          case "SectionAttenuationBtoAPassFailStatus":
            // The verdict is derived from the section's attenuation status alone, not from the
            // loss.
            sectionRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(sectionLossAttenuation.AttenuationStatus);
            break;
        }
      }
    }

    /// <summary>
    /// Update this field in dataSet
    /// </summary>
    /// <param name="fieldToUpdate">Display Loss</param>
    /// <param name="rowToUpdate">Data Row</param>
    /// <param name="physicalEvent">Physicals EVent.</param>
    private static void UpdateLoss(string fieldToUpdate, DataRow rowToUpdate, PhysicalEvent physicalEvent)
    {
      // For connector and splice events loss may have NaN value.
      if (!double.IsNaN(physicalEvent.Loss))
      {
        // The event status goes to the formatter together with the value, so the shown text can
        // depend on that status as well as on the number.
        rowToUpdate[fieldToUpdate] = OtdrFormatter.CurrentFormatter
               .FormatLoss(physicalEvent.Loss, physicalEvent.Status);
      }
      else
      {
        // A NaN loss gets the "---" placeholder so the cell never shows NaN.
        rowToUpdate[fieldToUpdate] = "---";
      }
    }

    /// <summary>
    /// UpdateLossPassFailStatus
    /// </summary>
    /// <param name="fieldToUpdate">fieldToUpdate</param>
    /// <param name="rowToUpdate">rowToUpdate</param>
    /// <param name="physicalEvent">physicalEvent</param>
    /// <param name="element">element</param>
    /// <param name="thresholdsValidator">thresholdsValidator</param>
    /// <param name="subLinkElement">sublink element</param>
    private static void UpdateLossPassFailStatus(
        string fieldToUpdate, DataRow rowToUpdate, PhysicalEvent physicalEvent, LinkElement element, ThresholdsValidator thresholdsValidator, BaseLinkElement subLinkElement)
    {
      // For connector and splice events loss may have NaN value.
      if (!double.IsNaN(physicalEvent.Loss))
      {
        // When the loss is NaN nothing is written, so the verdict cell keeps its previous content;
        // UpdateLoss writes "---" in that case instead.
        MeasureState measureState;
        // With a group element present, the event's element is wrapped as a SubLinkElement and
        // validated in the context of that group.
        if (element != null)
        {
          SubLinkElement tempSubLink = new SubLinkElement(subLinkElement);
          measureState = thresholdsValidator.ValidateLoss(element, tempSubLink, physicalEvent.Loss);
        }
        else
        {
          // Without a group, subLinkElement is validated on its own; the cast requires it to
          // really be a LinkElement, otherwise an InvalidCastException is thrown.
          measureState = thresholdsValidator.ValidateLoss((LinkElement)subLinkElement, physicalEvent.Loss);
        }
        // The MeasureState from the validator is turned into the verdict text stored in the cell.
        rowToUpdate[fieldToUpdate] = OtdrOlmStatusCalculation.GetVerdictFromMeasureState(measureState);
      }
    }

    /// <summary>
    /// Update Reflectance in dataset
    /// </summary>
    /// <param name="fieldToUpdate">Display fieldToUpdate</param>
    /// <param name="rowToUpdate">DataRow</param>
    /// <param name="physicalEvent">Physical Event</param>
    private static void UpdateReflectance(string fieldToUpdate, DataRow rowToUpdate, PhysicalEvent physicalEvent)
    {
      // For connector and splice events reflectance may have NaN value.
      if (!double.IsNaN(physicalEvent.Reflectance))
      {
        rowToUpdate[fieldToUpdate] = OtdrFormatter.CurrentFormatter
               .FormatReflectance(physicalEvent.Reflectance, physicalEvent.Status);
      }
      else
      {
        rowToUpdate[fieldToUpdate] = "---";
      }
    }

    /// <summary>
    /// Update PassFail status for Reflectance.
    /// </summary>
    /// <param name="fieldToUpdate">Display Name</param>
    /// <param name="rowToUpdate">Data Row.</param>
    /// <param name="physicalEvent">Physical Event.</param>
    /// <param name="element">Link element.</param>
    /// <param name="thresholdsValidator">ThresholdsValidator</param>
    /// <param name="subLinkElement">Sub Link element</param>
    private static void UpdateReflectancePassFailStatus(
        string fieldToUpdate, DataRow rowToUpdate, PhysicalEvent physicalEvent, LinkElement element, ThresholdsValidator thresholdsValidator, BaseLinkElement subLinkElement)
    {
      // For connector and splice events reflectance may have NaN value.
      if (!double.IsNaN(physicalEvent.Reflectance))
      {
        // As for loss, a NaN reflectance leaves the verdict cell untouched.
        MeasureState measureState;
        if (element != null)
        {
          SubLinkElement tempSubLink = new SubLinkElement(subLinkElement);
          // The launch-level flag is taken from the event status with a bitwise test and passed as
          // a bool, so the validator can take a launch-level problem into account when judging
          // reflectance.
          measureState = thresholdsValidator.ValidateReflectance(
              element, tempSubLink, physicalEvent.Reflectance, (physicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem);
        }
        else
        {
          // Same as the grouped call above but without a group context; subLinkElement must be a
          // LinkElement for the cast to succeed.
          measureState = thresholdsValidator.ValidateReflectance(
          (LinkElement)subLinkElement, physicalEvent.Reflectance, (physicalEvent.Status & EventStatus.HasLaunchLevelProblem) == EventStatus.HasLaunchLevelProblem);
        }

        rowToUpdate[fieldToUpdate] = OtdrOlmStatusCalculation.GetVerdictFromMeasureState(measureState);
      }
    }

    /// <summary>
    /// AddLossReflectanceAbOrBa
    /// </summary>
    /// <param name="wavelength">wavelength</param>
    /// <param name="elementLossReflectance">elementLossReflectance</param>
    /// <param name="iElement">linkElement</param>
    /// <param name="elementRow">elementRow</param>
    /// <param name="fieldMapping">fieldMapping</param>
    /// <param name="direction">direction.</param>
    private static void AddElementLossReflectanceAbOrBa(
        string wavelength, LinkViewData.LinkViewData.ElementLossReflectance elementLossReflectance,
        LinkViewData.Interfaces.IElement iElement, DataRow elementRow,
        Dictionary<string, string> fieldMapping, MeasurementDirection direction)
    {
      // Wavelength is written once per pass when its key comes up; every key, including
      // Wavelength, is then also handed to the direction helper, which ignores keys it does not
      // know.
      foreach (KeyValuePair<string, string> var in fieldMapping)
      {
        if (var.Key == "Wavelength")
        {
          elementRow[var.Key] = wavelength;
        }

        // The group element takes precedence over the original link element, so start/end checks
        // in the helpers are made on the group when there is one.
        LinkElement element = iElement.GroupElement ?? iElement.OriginalLinkElement;

        // Only AB and BA are handled; for any other direction, only the Wavelength column can be
        // written.
        switch (direction)
        {
          case MeasurementDirection.AB:
            FillElementLossReflectanceAb(elementLossReflectance, elementRow, var, element);
            break;

          case MeasurementDirection.BA:
            FillElementLossReflectanceBa(elementLossReflectance, elementRow, var, element);
            break;
        }
      }
    }

    /// <summary>
    /// Fill element loss and reflectance Ba.
    /// </summary>
    /// <param name="elementLossReflectance">Element Loss and Reflectance Values.</param>
    /// <param name="elementRow">Data Row.</param>
    /// <param name="var">key value pair.</param>
    /// <param name="element">link Element.</param>
    private static void FillElementLossReflectanceBa(
        LinkViewData.LinkViewData.ElementLossReflectance elementLossReflectance,
        DataRow elementRow,
        KeyValuePair<string, string> var,
        LinkElement element)
    {
      // Unprefixed keys are always written; A-prefixed keys only for the link start element,
      // B-prefixed keys only for the link end element. For example, with ElementALossBtoA and
      // ElementLossBtoA mapped and an element in the middle of the link, only ElementLossBtoA is
      // filled.
      switch (var.Key)
      {
        case "ElementALossBtoA":
          // When the start-element check fails, the cell is not cleared; it keeps whatever value
          // it already had.
          if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
          {
            elementRow[var.Key] = elementLossReflectance.Loss;
          }

          break;

        case "ElementBLossBtoA":
          if (OtdrOlmSummaryInformation.IsLinkEndElement(element))
          {
            elementRow[var.Key] = elementLossReflectance.Loss;
          }

          break;

        case "ElementLossBtoA":
          elementRow[var.Key] = elementLossReflectance.Loss;
          break;

        case "ElementALossBtoAPassFailStatus":
          if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
          {
            elementRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.LossStatus);
          }

          break;

        case "ElementBLossBtoAPassFailStatus":
          if (OtdrOlmSummaryInformation.IsLinkEndElement(element))
          {
            elementRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.LossStatus);
          }

          break;

        case "ElementLossBtoAPassFailStatus":
          // Verdicts are built from the precomputed LossStatus and ReflectanceStatus; no
          // thresholds are checked again here.
          elementRow[var.Key] =
              OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.LossStatus);
          break;

        case "ElementAReflectanceBtoA":
          if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
          {
            elementRow[var.Key] = elementLossReflectance.Reflectance;
          }

          break;

        case "ElementBReflectanceBtoA":
          if (OtdrOlmSummaryInformation.IsLinkEndElement(element))
          {
            elementRow[var.Key] = elementLossReflectance.Reflectance;
          }

          break;

        case "ElementReflectanceBtoA":
          elementRow[var.Key] = elementLossReflectance.Reflectance;
          break;

        case "ElementAReflectanceBtoAPassFailStatus":
          if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
          {
            elementRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.ReflectanceStatus);
          }

          break;

        case "ElementBReflectanceBtoAPassFailStatus":
          if (OtdrOlmSummaryInformation.IsLinkEndElement(element))
          {
            elementRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.ReflectanceStatus);
          }

          break;

        case "ElementReflectanceBtoAPassFailStatus":
          elementRow[var.Key] =
              OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.ReflectanceStatus);
          break;
      }
    }

    /// <summary>
    /// Fill element loss and reflectance Ab.
    /// </summary>
    /// <param name="elementLossReflectance">Element Loss and Reflectance Values</param>
    /// <param name="elementRow">Data Row.</param>
    /// <param name="var">key value pair.</param>
    /// <param name="element">link element</param>
    private static void FillElementLossReflectanceAb(
        LinkViewData.LinkViewData.ElementLossReflectance elementLossReflectance,
        DataRow elementRow,
        KeyValuePair<string, string> var,
        LinkElement element)
    {
      // Mirror of the BtoA helper for AtoB keys, with the same rule: unprefixed keys always
      // written, A-keys only for the start element, B-keys only for the end element.
      switch (var.Key)
      {
        case "ElementALossAtoB":
          if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
          {
            elementRow[var.Key] = elementLossReflectance.Loss;
          }

          break;

        case "ElementBLossAtoB":
          if (OtdrOlmSummaryInformation.IsLinkEndElement(element))
          {
            elementRow[var.Key] = elementLossReflectance.Loss;
          }

          break;

        case "ElementLossAtoB":
          elementRow[var.Key] = elementLossReflectance.Loss;
          break;

        case "ElementALossAtoBPassFailStatus":
          if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
          {
            elementRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.LossStatus);
          }

          break;

        case "ElementBLossAtoBPassFailStatus":
          if (OtdrOlmSummaryInformation.IsLinkEndElement(element))
          {
            elementRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.LossStatus);
          }

          break;

        case "ElementLossAtoBPassFailStatus":
          elementRow[var.Key] =
              OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.LossStatus);
          break;

        case "ElementAReflectanceAtoB":
          if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
          {
            elementRow[var.Key] = elementLossReflectance.Reflectance;
          }

          break;

        case "ElementBReflectanceAtoB":
          if (OtdrOlmSummaryInformation.IsLinkEndElement(element))
          {
            elementRow[var.Key] = elementLossReflectance.Reflectance;
          }

          break;

        case "ElementReflectanceAtoB":
          elementRow[var.Key] = elementLossReflectance.Reflectance;
          break;

        case "ElementAReflectanceAtoBPassFailStatus":
          if (OtdrOlmSummaryInformation.IsLinkStartElement(element))
          {
            elementRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.ReflectanceStatus);
          }

          break;

        case "ElementBReflectanceAtoBPassFailStatus":
          if (OtdrOlmSummaryInformation.IsLinkEndElement(element))
          {
            elementRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.ReflectanceStatus);
          }

          break;

        case "ElementReflectanceAtoBPassFailStatus":
          elementRow[var.Key] =
              OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.ReflectanceStatus);
          break;
      }
    }

    /// <summary>
    /// AddLossReflectanceAbOrBa
    /// </summary>
    /// <param name="physicalEvent">physicalEvent</param>
    /// <param name="bidirEvent">bidirEvent</param>
    /// <param name="elementRow">elementRow</param>
    /// <param name="olmMeasure">olmMeasure</param>
    /// <param name="fieldMapping">fieldMapping</param>
    /// <param name="element">element</param>
    /// <param name="thresholdsValidator">thresholdsValidator</param>
    /// <param name="direction">direction</param>
    /// <param name="groupElement">groupElement</param>
    private static void AddElementLossReflectanceAbOrBa(
        OlmPhysicalEvent physicalEvent, Event bidirEvent,
        DataRow elementRow, Measure olmMeasure, Dictionary<string, string> fieldMapping,
        LinkElement element, ThresholdsValidator thresholdsValidator, MeasurementDirection direction, LinkElement groupElement)
    {
      // Loss and reflectance values come from bidirEvent, while physicalEvent supplies only the
      // wavelength. The Update helpers read Loss and Reflectance from this result, so bidirEvent
      // is expected to be a PhysicalEvent.
      PhysicalEvent tempPhysicalEvent = bidirEvent as PhysicalEvent;

      foreach (KeyValuePair<string, string> var in fieldMapping)
      {
        if (var.Key == "Wavelength")
        {
          string wavelength =
              OtdrFormatter.CurrentFormatter.FormatWavelength(physicalEvent.Wavelength);

          // DWDM measurements show the raw wavelength scaled by 10^9 with three decimals instead
          // of the formatter output; for example 1.5501E-06 becomes "1550.100". The decimal
          // separator follows the current culture.
          if (OtdrOlmSummaryInformation.IsDwdmMeasure(olmMeasure))
          {
            wavelength = (physicalEvent.Wavelength * Math.Pow(10, 9)).ToString("F3");
          }

          elementRow[var.Key] = wavelength;
        }

        // Within each direction the checks go in a fixed order: loss value, loss verdict,
        // reflectance value, reflectance verdict. A key that matches none of them, or whose A/B
        // start/end condition fails, writes nothing.
        if (direction == MeasurementDirection.AB)
        {
          if (var.Key == "ElementLossAtoB" ||
              (var.Key == "ElementALossAtoB"
              && OtdrOlmSummaryInformation.IsLinkStartElement(element))
              || (var.Key == "ElementBLossAtoB"
              && OtdrOlmSummaryInformation.IsLinkEndElement(element)))
          {
            UpdateLoss(var.Key, elementRow, tempPhysicalEvent);
          }
          else if (var.Key == "ElementLossAtoBPassFailStatus" ||
              (var.Key == "ElementALossAtoBPassFailStatus" &&
              OtdrOlmSummaryInformation.IsLinkStartElement(element)) ||
              (var.Key == "ElementBLossAtoBPassFailStatus" &&
              OtdrOlmSummaryInformation.IsLinkEndElement(element)))
          {
            // For a bidirectional measurement a fresh validator is built from that measurement's
            // thresholds at this event's wavelength, and the caller's thresholdsValidator is
            // ignored; otherwise the caller's validator is used as passed.
            if (olmMeasure is OlmBidirectionalMeasurement)
            {
              ThresholdsValidator thresholdsValidator1 = new ThresholdsValidator(((OlmBidirectionalMeasurement)olmMeasure).Thresholds, physicalEvent.Wavelength);
              // The argument roles shift here: groupElement becomes the helper's element (group
              // context) and element becomes the sub-link, so a null groupElement makes the helper
              // validate element on its own as a LinkElement.
              UpdateLossPassFailStatus(var.Key, elementRow, tempPhysicalEvent, groupElement, thresholdsValidator1, element);
            }
            else
            {
              UpdateLossPassFailStatus(var.Key, elementRow, tempPhysicalEvent, groupElement, thresholdsValidator, element);
            }
          }
          else if (var.Key == "ElementReflectanceAtoB" ||
              (var.Key == "ElementAReflectanceAtoB" &&
              OtdrOlmSummaryInformation.IsLinkStartElement(element)) ||
              (var.Key == "ElementBReflectanceAtoB" &&
              OtdrOlmSummaryInformation.IsLinkEndElement(element)))
            {
            // Reflectance is written only for keys that pass the same start/end rules as the loss
            // keys above.
            UpdateReflectance(var.Key, elementRow, tempPhysicalEvent);
          }
          else if (var.Key == "ElementReflectanceAtoBPassFailStatus" ||
              (var.Key == "ElementAReflectanceAtoBPassFailStatus" &&
              OtdrOlmSummaryInformation.IsLinkStartElement(element)) ||
              (var.Key == "ElementBReflectanceAtoBPassFailStatus" &&
              OtdrOlmSummaryInformation.IsLinkEndElement(element)))
          {
            if (olmMeasure is OlmBidirectionalMeasurement)
            {
              ThresholdsValidator thresholdsValidator1 = new ThresholdsValidator(((OlmBidirectionalMeasurement)olmMeasure).Thresholds, physicalEvent.Wavelength);
              // The wavelength-specific validator and the same group/sub-link argument order as
              // the loss verdict are used for the reflectance verdict.
              UpdateReflectancePassFailStatus(var.Key, elementRow, tempPhysicalEvent, groupElement, thresholdsValidator1, element);
            }
            else
            {
              UpdateReflectancePassFailStatus(var.Key, elementRow, tempPhysicalEvent, groupElement, thresholdsValidator, element);
            }
          }
        }
        else if (direction == MeasurementDirection.BA)
        {
          if (var.Key == "ElementLossBtoA" ||
              (var.Key == "ElementALossBtoA" &&
              OtdrOlmSummaryInformation.IsLinkStartElement(element))
              || (var.Key == "ElementBLossBtoA" &&
              OtdrOlmSummaryInformation.IsLinkEndElement(element)))
          {
            UpdateLoss(var.Key, elementRow, tempPhysicalEvent);
          }
          else if (var.Key == "ElementLossBtoAPassFailStatus" ||
              (var.Key == "ElementALossBtoAPassFailStatus" &&
              OtdrOlmSummaryInformation.IsLinkStartElement(element)) ||
              (var.Key == "ElementBLossBtoAPassFailStatus" &&
              OtdrOlmSummaryInformation.IsLinkEndElement(element)))
          {
            if (olmMeasure is OlmBidirectionalMeasurement)
            {
              ThresholdsValidator thresholdsValidator1 = new ThresholdsValidator(((OlmBidirectionalMeasurement)olmMeasure).Thresholds, physicalEvent.Wavelength);
              // As in AB, a bidirectional measurement gets a per-wavelength validator built from
              // its own thresholds.
              UpdateLossPassFailStatus(var.Key, elementRow, tempPhysicalEvent, groupElement, thresholdsValidator1, element);
            }
            else
            {
              UpdateLossPassFailStatus(var.Key, elementRow, tempPhysicalEvent, groupElement, thresholdsValidator, element);
            }
          }
          else if (var.Key == "ElementReflectanceBtoA" ||
              (var.Key == "ElementAReflectanceBtoA" &&
              OtdrOlmSummaryInformation.IsLinkStartElement(element)) ||
              (var.Key == "ElementBReflectanceBtoA" &&
              OtdrOlmSummaryInformation.IsLinkEndElement(element)))
          {
            // Same start/end gating as the BA loss keys.
            UpdateReflectance(var.Key, elementRow, tempPhysicalEvent);
          }
          else if (var.Key == "ElementReflectanceBtoAPassFailStatus" ||
              (var.Key == "ElementAReflectanceBtoAPassFailStatus" &&
              OtdrOlmSummaryInformation.IsLinkStartElement(element)) ||
              (var.Key == "ElementBReflectanceBtoAPassFailStatus" &&
              OtdrOlmSummaryInformation.IsLinkEndElement(element)))
          {
            if (olmMeasure is OlmBidirectionalMeasurement)
            {
              ThresholdsValidator thresholdsValidator1 = new ThresholdsValidator(((OlmBidirectionalMeasurement)olmMeasure).Thresholds, physicalEvent.Wavelength);
              UpdateReflectancePassFailStatus(var.Key, elementRow, tempPhysicalEvent, groupElement, thresholdsValidator1, element);
            }
            else
            {
              // Non-bidirectional measurements reuse the caller's validator for the BA reflectance
              // verdict.
              UpdateReflectancePassFailStatus(var.Key, elementRow, tempPhysicalEvent, groupElement, thresholdsValidator, element);
            }
          }
        }
      }
    }

    /// <summary>
    /// Fill Olm Element Loss and Reflectance Values.
    /// </summary>
    /// <param name="wavelength">Wave length.</param>
    /// <param name="elementLossReflectance">Element Loss and Reflectance Values.</param>
    /// <param name="elementRow">Data Row.</param>
    /// <param name="fieldMapping">Field Mapping.</param>
    /// <param name="element">Element.</param>
    /// <param name="direction">Direction</param>
    private static void AddElementLossReflectance(
        string wavelength,
        LinkViewData.LinkViewData.ElementLossReflectance elementLossReflectance,
        DataRow elementRow,
        Dictionary<string, string> fieldMapping,
        LinkViewData.Interfaces.IElement element,
        MeasurementDirection direction)
    {
      // Fills the columns that carry no direction suffix; direction appears only as its own
      // Direction column.
      foreach (KeyValuePair<string, string> var in fieldMapping)
      {
        switch (var.Key)
        {
          case "Wavelength":
            elementRow[var.Key] = wavelength;
            break;

          case "ElementLoss":
            elementRow[var.Key] = elementLossReflectance.Loss;
            break;

          case "ElementLossPassFailStatus":
            // The loss verdict uses BidirLossStatus, while the reflectance verdict below uses
            // ReflectanceStatus, so the two verdicts come from different status sources.
            elementRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.BidirLossStatus);
            break;

          case "ElementReflectance":
            elementRow[var.Key] = elementLossReflectance.Reflectance;
            break;

          case "ElementReflectancePassFailStatus":
            elementRow[var.Key] =
                OtdrOlmStatusCalculation.GetVerdictFromStatus(elementLossReflectance.ReflectanceStatus);
            break;

          case "Direction":
            // The enum value itself is stored; how it appears in the sheet depends on the column
            // type and the writer.
            elementRow[var.Key] = direction;
            break;

          case "ElementModifiedByUser":
            // The modified flag is read from the original link element, not from a group, and
            // stored as its string form.
            elementRow[var.Key] =
                OtdrOlmElementsOperations.GetElementModifiedStatus(element.OriginalLinkElement).ToString();
            break;
        }
      }
    }

    /// <summary>
    /// Fill OLM link details
    /// </summary>
    /// <param name="fieldMapping">field mapping</param>
    /// <param name="dt">Data Table</param>
    private void FillLinkDetails(Dictionary<string, string> fieldMapping, DataTable dt)
    {
        // Each selected measurement is processed in its own try block, so an exception skips the
        // rest of that measurement, keeps any rows already added for it, and continues with the
        // next one.
        foreach (var measure in selectedMeasurements)
        {
            try
            {
                string uniqueId = this.GetUniqueId(measure);
                // The id is escaped before it goes into the quoted DataTable filter, so quote
                // characters in it do not break the expression.
                DataRow[] dataRowMatches = reportDataSet.Tables["MatchedFilesDetails"].Select("UniqueID='" + Utilities.ReplaceEscapeChars(uniqueId) + "'");
                // Measurements with no row in MatchedFilesDetails add nothing.
                if (dataRowMatches.Length != 0)
                {
                    List<string> keys = new List<string>();

                    foreach(var row in dataRowMatches)
                    {
                        // The wavelength of each matched row becomes one entry in keys, and that
                        // list is passed to every row builder below.
                        keys.Add(Convert.ToString(row["Wavelength"]));
                    }


                    // The type is checked on the measurement wrapper, while the data comes from
                    // its reader object. Rows are added in this order: one general row per link
                    // result, then the measurement-level row, then the direction-specific rows per
                    // link result.
                    if (measure is OlmMeasurment)
                    {
                        OlmMeasurement olmMeasurement = measure.MeasurementReaderObject as OlmMeasurement;

                        // for all OTDR deviations create OLM link row
                        foreach (var linkResult in olmMeasurement.LinkResults)
                        {
                            FillOlmLinkDetailsInformation(fieldMapping, dt, measure, keys, linkResult, uniqueId);
                        }

                        FillLinkOlmMeasurement(measure, olmMeasurement, fieldMapping, dt, uniqueId);

                        // Only AB and BA directions get direction-specific rows; any other
                        // direction stops after the general and measurement-level rows.
                        if (measure.Direction == MeasurementDirection.AB)
                        {
                            // for all OTDR deviations create OLM link row
                            foreach (var linkResult in olmMeasurement.LinkResults)
                            {
                                FillLinkDetailsInformationAb(fieldMapping, dt, measure, keys, linkResult, uniqueId);
                                FillLinkAb(measure, olmMeasurement, fieldMapping, keys, linkResult, dt, uniqueId);
                            }
                        }
                        else if (measure.Direction == MeasurementDirection.BA)
                        {
                            // for all OTDR deviations create OLM link row
                            foreach (var linkResult in olmMeasurement.LinkResults)
                            {
                                FillLinkDetailsInformationBa(fieldMapping, dt, measure, keys, linkResult, uniqueId);
                                FillLinkBa(measure, olmMeasurement, fieldMapping, keys, linkResult, dt, uniqueId);
                            }
                        }
                    }
                    else if (measure is OlmBdrMeasurement)
                    {
                        OlmBidirectionalMeasurement olmBdrMeasurement =
                                measure.MeasurementReaderObject as OlmBidirectionalMeasurement;

                        // A bidirectional measurement first gets a detail row and a bidirectional
                        // link row for each combined result.
                        foreach (BidirectionalResult bidirectionalResult in olmBdrMeasurement.BidirectionalResults)
                        {
                            FillLinkDetailsInformation(fieldMapping, dt, measure, keys, bidirectionalResult, uniqueId);
                            FillBdrLink(measure, olmBdrMeasurement, fieldMapping, keys, bidirectionalResult, dt, uniqueId);
                        }

                        if (measure != null)
                        {
                            // Link results of the AB half get AB detail rows plus the combined
                            // AB/BA link rows.
                            foreach (var linkResult in olmBdrMeasurement.MeasurementAB.LinkResults)
                            {
                                FillLinkDetailsInformationAb(fieldMapping, dt, measure, keys, linkResult, uniqueId);
                                FillLinkAbAndBa(measure, olmBdrMeasurement, fieldMapping, keys, linkResult, dt, uniqueId);
                            }

                            // Link results of the BA half add only BA detail rows; no FillLink
                            // call is made for them here.
                            foreach (var linkResult in olmBdrMeasurement.MeasurementBA.LinkResults)
                            {
                                FillLinkDetailsInformationBa(fieldMapping, dt, measure, keys, linkResult, uniqueId);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
  }

    /// <summary>
    /// UpdateLinkDetailsData
    /// </summary>
    /// <param name="fieldMapping">fieldMapping</param>
    /// <param name="dt">dt</param>
    private void UpdateLinkDetailsData(Dictionary<string, string> fieldMapping, DataTable dt)
    {
      // Each entry maps a match id to the measurements in that match, each with the list of
      // wavelengths chosen for it.
      foreach (var matchId in aToBOrBtoAOfOlmMeasurement)
      {
        // The entry's first measurement alone decides the direction and the reader data used
        // below.
        IMeasurement measurement = matchId.Value.Keys.First();
        string uniqueId = GetUniqueId(measurement);
        List<string> waveLengths = new List<string>();

        if (measurement is OlmMeasurment)
        {
          // Only OlmMeasurment entries get their wavelength list; any other measurement keeps an
          // empty list.
          waveLengths = GetWavelengthsOlmmeasure(measurement);
        }

        // The match id goes into the filter without quotes, so MatchID is compared as written;
        // with no matching row the entry is skipped.
        DataRow[] resultt = dt.Select("MatchID=" + matchId.Key);

        if (resultt.Length != 0)
        {
          DataRow dtRow = resultt[0];

          List<IMeasurement> imeasurements = new List<IMeasurement>();

          foreach (var key in matchId.Value.Keys)
          {
            imeasurements.Add(key);
          }

          // The measurements of the match are gathered into a list, and processing continues only
          // if there is at least one.
          if (imeasurements.Count > 0)
          {
            // The link-result updates below run once for each mapping entry, and each call
            // receives the full fieldMapping.
            foreach (KeyValuePair<string, string> var in fieldMapping)
            {
              string[] value = var.Value.Split(".".ToCharArray());
              if (measurement is OlmMeasurment)
              {
                if (measurement.Direction == MeasurementDirection.AB)
                {
                  OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;

                  // Only link results whose formatted wavelength appears in this measurement's
                  // list are updated. The match is on the formatted string, so the list must use
                  // the same formatter output.
                  List<string> wavelengthsToProcess = matchId.Value[measurement];

                  foreach (var linkResult in olmMeasure.LinkResults)
                  {
                    string waveLength = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);

                    if (wavelengthsToProcess.Contains(waveLength))
                    {
                      // The AB update also gets the wavelength list gathered from the measurement,
                      // together with the unique id and the match id.
                      UpdateLinkDetailsInformationAb(fieldMapping, dt, measurement, waveLengths, linkResult, uniqueId, matchId.Key);
                    }
                  }
                }
                else if (measurement.Direction == MeasurementDirection.BA)
                {
                  OlmMeasurement olmMeasure = measurement.MeasurementReaderObject as OlmMeasurement;

                  List<string> wavelengthsToProcess = matchId.Value[measurement];

                  // The null-conditional makes a missing OlmMeasurement yield null, so nothing is
                  // updated for it. The query is lazy and runs only when the foreach enumerates
                  // it.
                  var filteredLinkResults = olmMeasure?.LinkResults.Select(linkResult => new {
                      linkResult,
                      waveLength = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength)
                  })
                      .Where(a => wavelengthsToProcess.Contains(a.waveLength))
                      .Select(a => a.linkResult);

                  if (filteredLinkResults != null)
                  {
                    foreach (var linkResult in filteredLinkResults)
                    {
                      // The BA update takes no wavelength list or unique id, only the filtered
                      // link result and the match id.
                      UpdateLinkDetailsInformationBa(fieldMapping, dt, measurement, linkResult, matchId.Key);
                    }
                  }
                }
              }
            }
          }
        }
      }
  }
  #endregion
}
}
