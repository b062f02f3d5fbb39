using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Detection
{
    [Serializable]
    public class ProtocolProductManifest : ProductManifest, IProtocolProductManifest
    {
        public ProtocolProductManifest()
        {
        }

        /// <summary>
        /// Reads this class's values after the base constructor has read its own. Each key here
        /// must match one written in GetObjectData, so adding a property means adding it in both
        /// places.
        /// </summary>
        public ProtocolProductManifest(ISerializationInfo info, StreamingContext context)
            : base (info, context)
        {
            SoftwareProductShortName = (string)info.GetValue("SoftwareProductShortName", typeof(string));
            BaselinePackageVersion = (Version)info.GetValue("BaselinePackageVersion", typeof(Version));
            BuildVersion = (Version)info.GetValue("BuildVersion", typeof(Version));
            CopyrightFrom = (string)info.GetValue("CopyrightFrom", typeof(string));
            CopyrightTo = (string)info.GetValue("CopyrightTo", typeof(string));
            HotFixVersions = (IList<string>)info.GetValue("HotFixVersions", typeof(IList<string>));
            NonStandardVersions = (IList<string>)info.GetValue("NonStandardVersions", typeof(IList<string>));
            ManufacturerInformation = (ProtocolProductManufacturerInformation)info.GetValue("ManufacturerInformation", typeof(ProtocolProductManufacturerInformation));
            SoftwareOptionsApplicationInstallPath = (string)info.GetValue("SoftwareOptionsApplicationInstallPath", typeof (string));
        }

        /// <summary>
        /// Entry point the formatter uses. It wraps the info so the reading logic lives only in the
        /// ISerializationInfo overload.
        /// </summary>
        public ProtocolProductManifest(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        #region IProtocolProductManifest Members

        public string SoftwareProductShortName { get; set; }
        public Version BaselinePackageVersion { get; set; }
        public string BaselinePackageVersionString
        {
            get
            {
                // Build is shown as a service pack only when it is above zero: 2.3.4 gives "2.3
                // SP4", while 2.3.0 and a two-part 2.3 (Build -1) give "2.3"; null gives "0.0".
                return BaselinePackageVersion != null
                           ? (BaselinePackageVersion.Build > 0
                                  ? string.Format("{0}.{1} SP{2}",
                                                  BaselinePackageVersion.Major, BaselinePackageVersion.Minor,
                                                  BaselinePackageVersion.Build)
                                  : string.Format("{0}.{1}", BaselinePackageVersion.Major, BaselinePackageVersion.Minor))
                           : "0.0";
            }
        }

        public IList<ApplicationVersion> InstalledPackageVersions
        {
            get
            {
                var retVal = new List<ApplicationVersion>();
                // This getter needs BaselinePackageVersion, NonStandardVersions and HotFixVersions
                // to be non-null, or it throws NullReferenceException. Every entry shares the
                // major.minor version and the raw Build, which is -1 for a two-part version.
                var majorMinorVersion = new Version(BaselinePackageVersion.Major, BaselinePackageVersion.Minor);
                retVal.Add(new ApplicationVersion(Name,string.Empty, string.Empty, majorMinorVersion, BaselinePackageVersion.Build));
                // For baseline 2.3.4 with non-standard ["a"] and hot fixes ["h1","h2"], the list
                // holds four entries: the plain one, one carrying "a", then one per hot fix, each
                // with version 2.3 and build 4.
                foreach (var nsVersion in NonStandardVersions)
                {
                    retVal.Add(new ApplicationVersion(Name, string.Empty, nsVersion, majorMinorVersion, BaselinePackageVersion.Build));
                }
                foreach (var hfVersion in HotFixVersions)
                {
                    retVal.Add(new ApplicationVersion(Name, hfVersion, string.Empty, majorMinorVersion, BaselinePackageVersion.Build));
                }
                return retVal;
            }
        }
            
        public Version BuildVersion { get; set; }
        public IList<string> NonStandardVersions { get; set; }
        public IList<string> HotFixVersions { get; set; }
        public string CopyrightFrom { get; set; }
        public string CopyrightTo { get; set; }
        public ProtocolProductManufacturerInformation ManufacturerInformation { get; set; }
        public string SoftwareOptionsApplicationInstallPath { get; set; }

        /// <summary>
        /// Exposes the concrete manufacturer object through the interface type.
        /// </summary>
        IProtocolProductManufacturerInformation IProtocolProductManifest.ManufacturerInformation
        {
            get { return ManufacturerInformation; }
        }

        #endregion



        /// <summary>
        /// Sealed, like the overload below, so derived classes can add to the written data only
        /// through OnGetObjectData. This overload wraps the info and delegates.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand,
                                                        SerializationFormatter = true)]
        public sealed override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            GetObjectData(new SerializationInfoWrapper (info), context);
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand,
                                                        SerializationFormatter = true)]
        public sealed override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Values are written in this order: this class's keys first, then the derived class's
            // through OnGetObjectData, then the base class's. All three write into the same info
            // object.
            info.AddValue("SoftwareProductShortName", SoftwareProductShortName);
            info.AddValue("BaselinePackageVersion", BaselinePackageVersion);
            info.AddValue("BuildVersion", BuildVersion);
            info.AddValue("CopyrightFrom", CopyrightFrom);
            info.AddValue("CopyrightTo", CopyrightTo);
            info.AddValue("HotFixVersions", HotFixVersions);
            info.AddValue("NonStandardVersions", NonStandardVersions);
            info.AddValue("ManufacturerInformation", ManufacturerInformation);
            info.AddValue("SoftwareOptionsApplicationInstallPath", SoftwareOptionsApplicationInstallPath);

            //Ask derived classes to fill the serialization information object
            OnGetObjectData(info, context);

            //Serialize this class last!
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Hook for derived classes to add their own values; this implementation adds nothing. The
        /// matching reads belong in the derived ISerializationInfo constructor.
        /// </summary>
        protected virtual void OnGetObjectData(ISerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// The explicit IProductManifest members return the base class values unchanged.
        /// </summary>
        ApplicationManifestCollection IProductManifest.Applications
        {
            get { return base.Applications; }
        }

        Icon IProductManifest.Icon
        {
            get { return base.Icon; }
        }

        Kernos.Platform.Detection.ModuleManifest IProductManifest.ModuleManifest
        {
            get { return base.ModuleManifest; }
        }

        string IProductManifest.Name
        {
            get { return base.Name; }
        }

    }
}
