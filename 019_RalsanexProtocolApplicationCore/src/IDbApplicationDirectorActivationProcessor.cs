/*
 * Director activation processor that is a selection model listener and also a director activation
 * model; SetDefaultDirectorToActivate takes the organization ID of the default director.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core {
   public interface IDbApplicationDirectorActivationProcessor : IDbObjectProcessor, 
      ISelectionModelListener, IDirectorActivationModel {

      #region IDbApplicationDirectorActivationProcessor Members

      void SetDefaultDirectorToActivate(OrganizationID organizationID);

      #endregion
   }

}
