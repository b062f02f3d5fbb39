/*
 * Lists the three GlobalInjectionMode values with their localized display names, in the order
 * Manual, Rate, Continuous. Manual is shown with the amount text and Continuous with the max-rate
 * text.
 */
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    public class ValidListReferenceGlobalInjectionMode : ValidListReference<GlobalInjectionMode>
    {
        public ValidListReferenceGlobalInjectionMode()
        {
            base.Add(GlobalInjectionMode.Manual, LanguageResources.InjectionModeAmount);
            base.Add(GlobalInjectionMode.Rate, LanguageResources.InjectionModeRate);
            base.Add(GlobalInjectionMode.Continuous, LanguageResources.InjectionModeMaxRate);
        }
    }
}
