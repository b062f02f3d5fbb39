/*
 * Defines the selectable error alarm display modes, seconds, count and rate, each paired with its
 * localized label from LanguageResources and added in that order.
 */
using System;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core.Properties;

namespace Ralsanex.Protocol.Application.Core
{
    public class ValidListReferenceErrorAlarmDisplaySelector : ValidListReference<ErrorAlarmDisplaySelector>
    {
        public ValidListReferenceErrorAlarmDisplaySelector()
        {
            base.Add(ErrorAlarmDisplaySelector.seconds, LanguageResources.Seconds);

            base.Add(ErrorAlarmDisplaySelector.Count, LanguageResources.Count);

            base.Add(ErrorAlarmDisplaySelector.Rate, LanguageResources.Rate);
        }
    }
}
