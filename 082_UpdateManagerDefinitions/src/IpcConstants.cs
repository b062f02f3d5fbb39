/*
 * Names the IPC port and the object URIs of the remoting services, and joins them into the ipc URL
 * a client passes to Activator.GetObject.
 */
using System;

namespace UpdateManager.Definitions
{
    public static class IpcConstants
    {
        public const string IPC_PORTNAME = "DorlerexUpdateManager";
        /// <summary>
        /// S-1-5-2 is the well-known SID of the Network group.
        /// </summary>
        public const string IPC_NETWROK_SID = "S-1-5-2"; 
        public const string PRODUCTSINSTALLED_OBJECT_URI = "DorlerexUpdateManager.ProductsInstalled";
        public const string UPDATEPRODUCTS_OBJECT_URI = "DorlerexUpdateManager.UpdateProducts";
        public const string NEWPRODUCTS_OBJECT_URI = "DorlerexUpdateManager.NewProducts";
        public const string MANAGECONFIGRATIONS_OBJECT_URI = "DorlerexUpdateManager.ManageConfiguration";
        public const string SETTINGSMANAGER_OBJECT_URI = "DorlerexUpdateManager.SettingsManager";
        public const string EXPORTPRODUCT_OBJECT_URI = "DorlerexUpdateManager.ExportProduct";
        public const string PLATEFORMDETECTION_OBJECT_URI = "DorlerexUpdateManager.DeviceIdentification";
        /// <summary>
        /// Same value as PLATEFORMDETECTION_OBJECT_URI, so both names resolve to one object.
        /// </summary>
        public const string PRODUCTDEPENDENCY_OBJECT_URI = "DorlerexUpdateManager.DeviceIdentification"; 


        public static String GetObjectIpcUrl(string objectUri) 
        {
           return "ipc://" +  IPC_PORTNAME + "/" + objectUri;
 
        }
    }
}
