/*
 * Groups DS3 transmit error injection under one translated title, with a manual subsection
 * followed by an automated one. Each child runs its own query on the same document and path while
 * it is constructed, before it is added here.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Design;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Describes the report about the DS3 Tx error injection (containing DS3 Tx error manual and auto sections)
    /// </summary>
    public class ReportSectionDs3TxInjectionErrors : Report8100Section
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReportSectionDs3TxInjectionErrors(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
        {
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            Title = presentationTranslator.GetString("Protocol.Injection.ErrorInjection");

            // The children get XPath as held by the base section, not the xPath argument.
            ReportSectionDs3TxInjectionErrorManual iErrorManual = new ReportSectionDs3TxInjectionErrorManual(inputData, XPath);
            ReportSectionDs3TxInjectionErrorAuto iErrorAuto = new ReportSectionDs3TxInjectionErrorAuto(inputData, XPath);

            // Add order is display order: manual first, then automated.
            AddComponent(iErrorManual);
            AddComponent(iErrorAuto);
        }
    }
}
