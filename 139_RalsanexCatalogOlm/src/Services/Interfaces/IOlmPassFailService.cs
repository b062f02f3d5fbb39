/*
 * Provides LinkStatusInformation as a list or as the first entry only.
 * RefreshLinkStatusInformation takes a bool named for refreshing from a remote source, and
 * LinkStatusInformationUpdated is the event named for updates.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog.Olm.Services.Interfaces
{
    using Ralsanex.Catalog.Olm.Models;

    #region Interfaces
    #region ----------- IOlmPassFailService -----------
    public interface IOlmPassFailService
    {
        void RefreshLinkStatusInformation(bool refreshFromRemote);
        List<LinkStatusInformation> GetLinkStatusInformations();
        LinkStatusInformation GetFirstLinkStatusInformation();

        event System.EventHandler LinkStatusInformationUpdated;
    }
    #endregion
    #endregion
}
