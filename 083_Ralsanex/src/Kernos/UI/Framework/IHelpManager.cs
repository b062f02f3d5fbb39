using System;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IHelpManager : IHelpRegistrationService, IHelpActivationService, IHelpService, IDisposable
    {
    }
}
