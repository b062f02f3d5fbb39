/*
 * Name and version strings of one software package; IDbModInv also uses this type for board
 * revisions.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    public interface ISoftwarePackageContainer
    {
        #region methods
        String          Name                                 { get; }
        String          Version                              { get; }
        #endregion methods
    }
}
