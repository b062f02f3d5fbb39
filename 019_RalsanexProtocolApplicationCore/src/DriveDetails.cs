/*
 * Pairs a DriveInfo with its display text. The setters are private, so both stay fixed after
 * construction, and the parameterless constructor leaves both null.
 */
#region

using System.IO;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DriveDetails : IDriveDetails
    {
        public DriveInfo Information { get; private set; }
        public string Text { get; private set; }

        public DriveDetails()
        {

        }

        public DriveDetails(DriveInfo drivesInfo,
            string drivesText)
        {
            Information = drivesInfo;
            Text = drivesText;
        }
    }
}
