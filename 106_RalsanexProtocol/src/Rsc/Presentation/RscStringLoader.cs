/*
 * Supplies localized display text for the remote module and dual test set screens by mapping each
 * property to a fixed resource key and a language table ID. Every lookup goes through the
 * inherited GetString, which uses the globalization services passed in at construction. Most keys
 * come from the Rsc table, while shared labels come from the Design table and one title from the
 * Ping table. Two methods build keys from a runtime value, and only the status lookup falls back
 * to raw text when no translation exists.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rsc.Presentation
{
	public class RscStringLoader : StringLoader, IRscStringLoader
	{
	    /// <summary>
	    /// Holds no state of its own; the base class keeps the globalization services used by every
	    /// lookup below.
	    /// </summary>
	    public RscStringLoader(IGlobalizationServices globalizationServices) : base(globalizationServices)
	    {
	    }

	    public string TargetIpAddress
	    {
            get { return GetString(LanguageRsc.ID, "DualTestSet.TargetIpAddress"); }
	    }

        /// <summary>
        /// This label comes from the shared Design table rather than the Rsc table, so it changes
        /// wherever that common string is used.
        /// </summary>
        public string IpAddress
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.IPAddress"); }
        }

	    public string Status
	    {
            get { return GetString(LanguageDesign.ID, "Design.Common.Status"); }
	    }

	    public string RemoteId
	    {
            get { return GetString(LanguageRsc.ID, "DualTestSet.RemoteId"); }
	    }

	    public string ModuleId
	    {
            get { return GetString(LanguageRsc.ID, "DualTestSet.ModuleId"); }
	    }

	    public string DefaultConfiguration
	    {
            get { return GetString(LanguageRsc.ID, "DualTestSet.DefaultConfiguration"); }
	    }

	    public string RefreshStatus
	    {
            get { return GetString(LanguageRsc.ID, "DualTestSet.RefreshStatus"); }
	    }

        public string LoopUp
        {
            get { return GetString(LanguageRsc.ID, "DualTestSet.LoopUp"); }
        }

        public string LoopDown
        {
			get { return GetString(LanguageRsc.ID, "DualTestSet.LoopDown"); }
		}

        public string ScanSubnet
        {
            get { return GetString(LanguageRsc.ID, "DualTestSet.ScanSubnet"); }
        }

        public string StopTestExecution
        {
            get { return GetString(LanguageRsc.ID, "DualTestSet.Presentation.Message.StopTestExecution"); }
        }

        public string RemoteModuleInUse
        {
            get { return GetString(LanguageRsc.ID, "DualTestSet.Presentation.Message.Title.RemoteModuleInUse"); }
        }

        public string NotResponding
        {
            get { return GetString(LanguageRsc.ID, "DualTestSet.NotResponding"); }
        }

        /// <summary>
        /// Reuses the Ping table's title, so this text follows the ping feature's translation.
        /// </summary>
        public string QuickPing
        {
            get { return GetString(LanguagePing.ID, "Ping.Title.QuickPing"); }
        }

        public string OnOff
        {
            get { return GetString(LanguageDesign.ID, "Design.Presentation.OnOff"); }
        }

        public string RemoteModulesDiscovery
        {
            // Keys are passed exactly as written and must match the resource entries character for
            // character.
            get { return GetString(LanguageRsc.ID, "RSC.GroupSepratorTitle.RemotModuleDiscovery"); }
        }

        public string RemoteModulesManualSelection
        {
            get { return GetString(LanguageRsc.ID, "RSC.GroupSepratorTitle.RemotModuleManualSelection"); }
        }

        public string LocalModuleIdentification
        {
            get { return GetString(LanguageRsc.ID, "RSC.LocalModuleIdentification"); }
        }

        /// <summary>
        /// Appends the status name to a key prefix, so a status of "LINK_UP" looks up
        /// "DualTestSet.RemoteStatus.LINK_UP".
        /// </summary>
        public string GetRemoteStatusItem(string remoteStatus)
        {
            try
            {
                string translation = GetString(LanguageRsc.ID, string.Format("DualTestSet.RemoteStatus.{0}", remoteStatus));
                // A result that contains the "[?:" marker is treated as a missing translation and
                // falls through to the fallback.
                if(translation.IndexOf("[?:") == -1)
                {
                    return translation;
                }
            }
            catch (System.Exception){ }

            // The fallback shows the raw status with underscores as spaces, so "LINK_UP" becomes
            // "LINK UP".
            return remoteStatus.Replace('_', ' ');
        }

        public string RemoteCapability
        {
            get { return GetString(LanguageRsc.ID, "RSC.RemoteCapability"); }
        }

        public string Connect
        {
            get { return GetString(LanguageRsc.ID, "DualTestSet.Connect"); }
        }

        public string Disconnect
        {
            get { return GetString(LanguageRsc.ID, "DualTestSet.Disconnect"); }
        }

        /// <summary>
        /// Unlike the status lookup, this has no marker check or exception handling, so it returns
        /// whatever GetString yields for an unknown capability.
        /// </summary>
        public string GetRemoteCapabilityItem(string capability)
        {
            return GetString(LanguageRsc.ID, string.Format("RSC.RemoteCapabilityType.{0}", capability));
        }

        public string ConnectModuleInUse
        {
            get { return GetString(LanguageRsc.ID, "DualTestSet.Presentation.Message.Title.ConnectModuleInUse"); }
        }

        /// <summary>
        /// On and Off use the shared Design table, as does the combined OnOff label above.
        /// </summary>
        public string On
        {
            get { return GetString(LanguageDesign.ID, "Design.Presentation.On"); }
        }

        public string Off
        {
            get { return GetString(LanguageDesign.ID, "Design.Presentation.Off"); }
        }
	}
}
