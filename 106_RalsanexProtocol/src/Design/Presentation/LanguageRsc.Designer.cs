using System.Reflection;
using System.Diagnostics;
using System.Resources;

namespace Ralsanex.Protocol.Design.Presentation
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [StringTableAttribute("Rsc")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class LanguageRsc
    {
        public static readonly string ID = "Rsc";	    
 
	    #region S	

	    public static string DualTestSet_BroadcastDestination 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.BroadcastDestination", resourceCulture );
            }			
        } 


	    public static string DualTestSet_Connect 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.Connect", resourceCulture );
            }			
        } 


	    public static string DualTestSet_DefaultConfiguration 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.DefaultConfiguration", resourceCulture );
            }			
        } 


	    public static string DualTestSet_Disconnect 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.Disconnect", resourceCulture );
            }			
        } 


	    public static string DualTestSet_DualTestSet 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.DualTestSet", resourceCulture );
            }			
        } 


	    public static string DualTestSet_DualTestSetMode 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.DualTestSetMode", resourceCulture );
            }			
        } 


	    public static string DualTestSet_DualTestSetRemoteId 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.DualTestSetRemoteId", resourceCulture );
            }			
        } 


	    public static string DualTestSet_EConnectivityStatus_EConnectivityStatusBusy 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.EConnectivityStatus.EConnectivityStatusBusy", resourceCulture );
            }			
        } 


	    public static string DualTestSet_EConnectivityStatus_EConnectivityStatusConnected 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.EConnectivityStatus.EConnectivityStatusConnected", resourceCulture );
            }			
        } 


	    public static string DualTestSet_EConnectivityStatus_EConnectivityStatusIncompatibleVersion 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.EConnectivityStatus.EConnectivityStatusIncompatibleVersion", resourceCulture );
            }			
        } 


	    public static string DualTestSet_EConnectivityStatus_EConnectivityStatusIpNotFound 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.EConnectivityStatus.EConnectivityStatusIpNotFound", resourceCulture );
            }			
        } 


	    public static string DualTestSet_EConnectivityStatus_EConnectivityStatusNotConnected 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.EConnectivityStatus.EConnectivityStatusNotConnected", resourceCulture );
            }			
        } 


	    public static string DualTestSet_EnableDualTestSet 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.EnableDualTestSet", resourceCulture );
            }			
        } 


	    public static string DualTestSet_InputDialog_EditLabel_BroadcastDestination 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.InputDialog.EditLabel.BroadcastDestination", resourceCulture );
            }			
        } 


	    public static string DualTestSet_InputDialog_EditLabel_EnterRemoteId 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.InputDialog.EditLabel.EnterRemoteId", resourceCulture );
            }			
        } 


	    public static string DualTestSet_InputDialog_Title_BroadcastDestination 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.InputDialog.Title.BroadcastDestination", resourceCulture );
            }			
        } 


	    public static string DualTestSet_InputDialog_Title_RemoteId 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.InputDialog.Title.RemoteId", resourceCulture );
            }			
        } 


	    public static string DualTestSet_LoopDown 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.LoopDown", resourceCulture );
            }			
        } 


	    public static string DualTestSet_LoopUp 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.LoopUp", resourceCulture );
            }			
        } 


	    public static string DualTestSet_Message_OvertakingConnection 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.Message.OvertakingConnection", resourceCulture );
            }			
        } 


	    public static string DualTestSet_Mode_Local 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.Mode.Local", resourceCulture );
            }			
        } 


	    public static string DualTestSet_Mode_Remote 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.Mode.Remote", resourceCulture );
            }			
        } 


	    public static string DualTestSet_ModuleId 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.ModuleId", resourceCulture );
            }			
        } 


	    public static string DualTestSet_NotResponding 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.NotResponding", resourceCulture );
            }			
        } 


	    public static string DualTestSet_Presentation_Message_StopTestExecution 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.Presentation.Message.StopTestExecution", resourceCulture );
            }			
        } 


	    public static string DualTestSet_Presentation_Message_Title_ConnectModuleInUse 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.Presentation.Message.Title.ConnectModuleInUse", resourceCulture );
            }			
        } 


	    public static string DualTestSet_Presentation_Message_Title_RemoteModuleInUse 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.Presentation.Message.Title.RemoteModuleInUse", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RefreshStatus 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RefreshStatus", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteId 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteId", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteModule 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteModule", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteModuleConnection 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteModuleConnection", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteModuleSelection 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteModuleSelection", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteSelection 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteSelection", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteStatus_Busy 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteStatus.Busy", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteStatus_Busy_BERT 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteStatus.Busy-BERT", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteStatus_Busy_Ping 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteStatus.Busy-Ping", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteStatus_Busy_RFC 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteStatus.Busy-RFC", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteStatus_Busy_RFC_2544 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteStatus.Busy-RFC_2544", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteStatus_Busy_Traffic_Generation_Test 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteStatus.Busy-Traffic_Generation_Test", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteStatus_Connected 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteStatus.Connected", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteStatus_Idle 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteStatus.Idle", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteStatus_Looped_Up 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteStatus.Looped_Up", resourceCulture );
            }			
        } 


	    public static string DualTestSet_RemoteStatus_Smart_Loopback 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.RemoteStatus.Smart_Loopback", resourceCulture );
            }			
        } 


	    public static string DualTestSet_ScanSubnet 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.ScanSubnet", resourceCulture );
            }			
        } 


	    public static string DualTestSet_Select 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.Select", resourceCulture );
            }			
        } 


	    public static string DualTestSet_TargetIpAddress 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.TargetIpAddress", resourceCulture );
            }			
        } 


	    public static string DualTestSet_Title_DualTestSet 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.Title.DualTestSet", resourceCulture );
            }			
        } 


	    public static string DualTestSet_WaitMessage_Connecting 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.WaitMessage.Connecting", resourceCulture );
            }			
        } 


	    public static string DualTestSet_WaitMessage_Disconnecting 
        {
            get 
            {
                return ResourceManager.GetString( "DualTestSet.WaitMessage.Disconnecting", resourceCulture );
            }			
        } 


	    public static string RSC_ConnectMessage 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.ConnectMessage", resourceCulture );
            }			
        } 


	    public static string RSC_Discover 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.Discover", resourceCulture );
            }			
        } 


	    public static string RSC_DTSEtherSAMConfigurationSynchronizationMessage 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.DTSEtherSAMConfigurationSynchronizationMessage", resourceCulture );
            }			
        } 


	    public static string RSC_DTSRFC2544ConfigurationSynchronizationMessage 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.DTSRFC2544ConfigurationSynchronizationMessage", resourceCulture );
            }			
        } 


	    public static string RSC_GroupSepratorTitle_RemotModuleDiscovery 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.GroupSepratorTitle.RemotModuleDiscovery", resourceCulture );
            }			
        } 


	    public static string RSC_GroupSepratorTitle_RemotModuleManualSelection 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.GroupSepratorTitle.RemotModuleManualSelection", resourceCulture );
            }			
        } 


	    public static string RSC_LocalModuleIdentification 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.LocalModuleIdentification", resourceCulture );
            }			
        } 


	    public static string RSC_LoopupMessage 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.LoopupMessage", resourceCulture );
            }			
        } 


	    public static string RSC_RemoteCapability 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.RemoteCapability", resourceCulture );
            }			
        } 


	    public static string RSC_RemoteCapabilityType_ERemoteCapabilityTypeDualTestSetRFC2544 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.RemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544", resourceCulture );
            }			
        } 


	    public static string RSC_RemoteCapabilityType_ERemoteCapabilityTypeDualTestSetSat 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.RemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat", resourceCulture );
            }			
        } 


	    public static string RSC_RemoteCapabilityType_ERemoteCapabilityTypeSmartLoopBack 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.RemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack", resourceCulture );
            }			
        } 


	    public static string RSC_RemoteDiscoveryPopUpName 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.RemoteDiscoveryPopUpName", resourceCulture );
            }			
        } 


	    public static string RSC_Scan 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.Scan", resourceCulture );
            }			
        } 


	    public static string RSC_Title_Discovery 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.Title.Discovery", resourceCulture );
            }			
        } 


	    public static string RSC_Title_Loopback 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.Title.Loopback", resourceCulture );
            }			
        } 


	    public static string RSC_Title_ManualSelection 
        {
            get 
            {
                return ResourceManager.GetString( "RSC.Title.ManualSelection", resourceCulture );
            }			
        }
		#endregion S

	    #region ResourceManager
    
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal LanguageRsc() { }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp =
                        new global::System.Resources.ResourceManager(
                            "Ralsanex.Protocol.A300.Ethernet.Features.Rsc.Language.LanguageRsc",
                            typeof(LanguageRsc).Assembly);

                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        #endregion ResourceManager
	}
}
