/*
 * Provides static helpers for classifying link elements. One picks the element type that occurs
 * most often in a list of elements, and the other maps a link element type to the view's element
 * category. The class-level fields are static, so their values are shared by every caller in the
 * process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Common.BindingClasses;
using Ralsanex.FastReporter.Common.Models;
using Ralsanex.FastReporter.Common.MVVM;
using Ralsanex.FastReporter.Common.RuntimeClasses;
using Ralsanex.FastReporter.Common.UI.Common;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.Updater;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.LinkViewData.Interfaces;
using Ralsanex.FastReporter.OLMPlug.Classes;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Olm;
using Ralsanex.Otdr;

namespace Ralsanex.FastReporter.iOLM.Classes
{
    internal class OlmSmartTemplateOperation
    {
        private static readonly OlmProperties IolmProperties = OlmProperties.CreateInstance();
        private static List<SmartTemplateSummaryDetails> summaryList = new List<SmartTemplateSummaryDetails>();
        private static int mesToRefreshCount = 0;

        /// <summary>
        /// Counts how often each OriginalLinkElement.Type occurs and returns the most frequent one.
        /// For Splice, Connector, Splice the counts are Splice 2 and Connector 1, so Splice is
        /// returned.
        /// </summary>
        private static LinkElementType getEventTypeBasedOnOccurence(List<IElement> eventsToBeDeleted)
        {
            Dictionary<LinkElementType, int> dctElementType = new Dictionary<LinkElementType, int>();
            foreach (IElement element in eventsToBeDeleted)
            {
                if (dctElementType.ContainsKey(element.OriginalLinkElement.Type))
                {
                    dctElementType[element.OriginalLinkElement.Type]++;
                }
                else
                {
                    dctElementType.Add(element.OriginalLinkElement.Type, 1);
                }
            }

            // On a tie, the first tied type in the dictionary's enumeration order is taken. An
            // empty list leaves the dictionary empty, so FirstOrDefault returns the default
            // LinkElementType.
            return dctElementType.Where(x => x.Value == dctElementType.Max(z => z.Value)).Select(y => y.Key).FirstOrDefault();
        }

        internal static LinkViewData.LinkViewData.ElementType GetElementType(LinkElementType linkElementType)
        {
            // OtdrReflective is the fallback for any type not listed below, and it is also the
            // explicit result for Reflection and BackReflection.
            LinkViewData.LinkViewData.ElementType elementType = LinkViewData.LinkViewData.ElementType.OtdrReflective;
            switch (linkElementType)
            {
                case LinkElementType.Connector:
                    elementType = LinkViewData.LinkViewData.ElementType.Connector;
                    break;
                case LinkElementType.Splitter:
                    elementType = LinkViewData.LinkViewData.ElementType.Splitter;
                    break;
                // Splice, SpliceFusion and MechanicalSplice all map to the single Splice category,
                // so the result does not say which kind of splice it was.
                case LinkElementType.Splice:
                    elementType = LinkViewData.LinkViewData.ElementType.Splice;
                    break;
                case LinkElementType.SpliceFusion:
                    elementType = LinkViewData.LinkViewData.ElementType.Splice;
                    break;
                case LinkElementType.MechanicalSplice:
                    elementType = LinkViewData.LinkViewData.ElementType.Splice;
                    break;
                case LinkElementType.Reflection:
                    elementType = LinkViewData.LinkViewData.ElementType.OtdrReflective;
                    break;
                case LinkElementType.BackReflection:
                    elementType = LinkViewData.LinkViewData.ElementType.OtdrReflective;
                    break;
                case LinkElementType.Macrobend:
                    elementType = LinkViewData.LinkViewData.ElementType.Macrobend;
                    break;
                // FiberFlaw has no category of its own and is reported as Unexpected.
                case LinkElementType.FiberFlaw:
                    elementType = LinkViewData.LinkViewData.ElementType.Unexpected;
                    break;
            }

            return elementType;
        }
    }
}
