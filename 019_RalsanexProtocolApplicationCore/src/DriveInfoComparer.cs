/*
 * Treats two DriveInfo objects as one drive when both drive type and name match, such as two
 * removable drives named E:\; the hash sums both parts' hashes, which keeps it consistent with
 * that equality.
 */
#region

using System.Collections.Generic;
using System.IO;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DriveInfoComparer : IEqualityComparer<DriveInfo>
    {
        #region IEqualityComparer<DriveInfo> Members

        public bool Equals(DriveInfo x, DriveInfo y)
        {
            return x.DriveType.Equals(y.DriveType) &&
                x.Name.Equals(y.Name);
        }

        public int GetHashCode(DriveInfo obj)
        {
            return obj.DriveType.GetHashCode() +
                obj.Name.GetHashCode();
        }
        #endregion
    }
}
