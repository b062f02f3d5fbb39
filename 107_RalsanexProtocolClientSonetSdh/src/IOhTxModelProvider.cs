/*
 * Supplies the transmit overhead page with model IDs and database controllers for overhead
 * settings and injection. The Rs and Ms sections get lists of IDs and controllers, while the Lop
 * and Hop paths get single ones. Each layer also has a group injection controller.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System.Collections.Generic;
    using global::Ralsanex.Protocol.Client.Framework.Types;
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    
    public interface IOhTxModelProvider : IModelProvider
    {
        IModelID OhSettingsID { get; }
        IDbOhSettingsProcessor OhSettingsOperation { get; }
        /// <summary>
        /// Lists hold one entry per section instance.
        /// </summary>
        IList<IModelID> RsOhInjectionID { get; }
        IList<IModelID> MsOhInjectionID { get; }
        IModelID LopOhInjectionID { get; }
        IModelID HopOhInjectionID { get; }
        IList<IDbRsOhInjectionCtrl> RsOhInjectionOperation { get; }
        IList<IDbMsOhInjectionCtrl> MsOhInjectionOperation { get; }
        IDbLpOhInjectionCtrl LopOhInjectionOperation { get; }
        /// <summary>
        /// The TU-3 lower order path uses the base path and Hop group controller types, not the Lop
        /// ones.
        /// </summary>
        IDbBasePathOhInjectionCtrl LopTu3OhInjectionOperation { get; }
        IDbBasePathOhInjectionCtrl HopOhInjectionOperation { get; }
        IDbOhGroupInjectionCtrl RsOhGroupInjectionOperation { get; }
        IDbOhGroupInjectionCtrl MsOhGroupInjectionOperation { get; }
        IDbHopOhGroupInjectionCtrl HopOhGroupInjectionOperation { get; }
        IDbLopOhGroupInjectionCtrl LopOhGroupInjectionOperation { get; }
        IDbHopOhGroupInjectionCtrl LopTu3OhGroupInjectionOperation { get; }
    }
}
