/*
 * Maps the Alarm and Error injection types to their localized display texts from the language
 * resources. The list is filled once, in the constructor.
 */
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    internal class ValidListReferenceGlobalInjectionType : ValidListReference<GlobalInjectionType>
    {
        public ValidListReferenceGlobalInjectionType()
        {
            Add(GlobalInjectionType.Alarm, LanguageResources.InjectionTypeAlarm);
            Add(GlobalInjectionType.Error, LanguageResources.InjectionTypeError);
        }
    }
}
