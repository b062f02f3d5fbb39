/*
 * Groups the DS1 transmit error injection report under one translated title, holding a manual
 * subsection followed by an automated one. Each child runs its own query on the same document and
 * path while it is constructed, so its values are already filled when it is added here.
 */
using System;
using System.Text;
using System.Xml;
using Ralsanex.Kernos.Globalization;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.Design;
using Ralsanex.Protocol.SonetSdh.Sui8100.Definitions;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Instrument8100;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Describes the report about the DS1 Tx error injection (containing DS1 Tx error manual and auto sections)
    /// </summary>
    public class ReportSectionDs1TxInjectionErrors : Report8100Section
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ReportSectionDs1TxInjectionErrors(XmlDocument inputData, String xPath)
            : base(inputData, xPath)
        {
            Translator presentationTranslator = TranslatorManager.GetTranslatorManager().PresentationTranslator;

            Title = presentationTranslator.GetString("Protocol.Injection.ErrorInjection");

            // XPath, the path as held by the base section, is passed on rather than the xPath
            // argument.
            ReportSectionDs1TxInjectionErrorManual iErrorManual = new ReportSectionDs1TxInjectionErrorManual(inputData, XPath);
            ReportSectionDs1TxInjectionErrorAuto iErrorAuto = new ReportSectionDs1TxInjectionErrorAuto(inputData, XPath);

            // Add order sets display order: the manual subsection first, then the automated one.
            AddComponent(iErrorManual);
            AddComponent(iErrorAuto);
        }
    }
}
