/*
 * Turns an inverted flag into display text: the inverted caption for true and the non-inverted
 * caption for false; only text output is overridden here.
 */
using Ralsanex.Protocol.Application.ModelServices;
using System;

namespace Ralsanex.Protocol.Client.Pattern
{
    sealed class ValueTranslatorInverted: ValueTranslator<bool>
    {
        public override String ValueToString(Boolean value)
        {
            return value ? Properties.LanguageResources.Inverted : Properties.LanguageResources.NonInverted;
        }
    }
}
