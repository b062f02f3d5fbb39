/*
 * Contract for application-wide settings. It extends the report settings (distance unit, time
 * difference and time format) with the visual clue, culture, language and restricted-feature
 * choices, the supported fields of application and measurement types, and template and threshold
 * paths. Listeners subscribe to the change events to react when a setting changes. Save and Reload
 * each return a Boolean.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using System.Globalization;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IApplicationSetting : IReportSettings
    {
        #region Events

        event SelectedTimeFormatChangedEventHandler TimeFormatChanged;
        event SelectedDistanceUnitChangedEventHandler DistanceUnitChanged;
        event ShowVisualClueChangedEventHandler ShowVisualClueChanged;
        event ShowTimeDifferenceChangedEventHandler ShowTimeDifferenceChanged;
        event FileMatchingIdentifiersChangedEventHandler FileMatchingIdentifiersChanged;
        #endregion

        #region Properties

        Boolean ShowVisualClue { get; set; }
        String VisualClue { get; set; }
        String ReportTemplatePath { get; }
        /// <summary>
        /// A Dictionary, so each field of application appears at most once with a single flag.
        /// </summary>
        Dictionary<FieldOfApplication, Boolean> SupportedFoa { get; set; }
        Dictionary<SupportedMeasurementTypeInfo, Boolean> SupportedMeasurements { get; set; }
        CultureInfo CurrentCultureInfo { get; set; }
        String FactoryDefaultTemplate { get; }
        /// <summary>
        /// A method placed among the properties; it returns the template named by templateName as
        /// an XmlDocument.
        /// </summary>
        XmlDocument GetProjectTemplate(String templateName);
        String FactoryDefaultJobValidatorTemplate { get; }
        String DefaultProjectTemplatePath { get; }
        String DefaultJobValidatorProjectTemplatePath { get; }
        String PredefinedThresholdsPath { get; }
        String DefaultProjectTemplate { get; set; }

        Boolean UseSystemLanguage { get; set; }
        Boolean HideRestrictedFunctionalities { get; set; }
        /// <summary>
        /// Read-only, so the decimal separator follows whatever the implementation derives it from
        /// rather than being set directly.
        /// </summary>
        String NumberDecimalSeparator { get; }
        #endregion

        #region Methods
        Boolean Save();
        Boolean Reload();
        #endregion
    }
}
