/*
 * Exposes whether exchange mode can be activated, DisableExchangeMode, and OnActivateAutomateBidir
 * next to the ActivateAutomateBidir event.
 */
namespace Ralsanex.Catalog.Olm.Services.Interfaces.Exchange
{
    using System;

    public interface IOlmExchangeModeService
    {
        event EventHandler ActivateAutomateBidir;

        void OnActivateAutomateBidir();

        bool CanActivateExchangeMode { get; }

        void DisableExchangeMode();
    }
}
