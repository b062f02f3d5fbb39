/*
 * Database object processor with setter-only settings: the director to activate by default, and
 * whether settings are restored.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core{
   public interface IApplicationCoreResourcesManagerProcessor : IDbObjectProcessor {

      #region IDefaultRestoreDatabaseProcessor
      OrganizationID DefaultDirectorToActivate { set; }
      bool RestoreSettings { set; }
      #endregion

   }
 
}
