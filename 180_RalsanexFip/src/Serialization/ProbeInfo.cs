/*
 * Stores the settings of one probe under fixed keys: its serial number, four auto-mode flags, a
 * tip and a brightness. Restoring reads the keys in order inside one try block. A
 * SerializationException stops at the failing key, and the properties after it keep their type
 * defaults. Tip and brightness use TryGet, so data without those keys still loads with DEFAULT_TIP
 * and 50.
 */
using Ralsanex.Fip.Models;
using Ralsanex.Kernos;
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization
{
    [Serializable]
    public class ProbeInfo : ISerializableInfo
    {
        /// <summary>
        /// These key strings are stored in saved files, so changing one stops older files from
        /// loading that value.
        /// </summary>
        private const string keySerialNumber = "serialNumber";
        private const string keyAutoCenter = "autoCenterEnabled";
        private const string keyAutoFocus = "autoFocusEnabled";
        private const string keyAutoCapture = "autoCaptureEnabled";
        private const string keyAutoAnalysis = "autoAnalysisEnabled";
        private const string keyTip = "tip";
        private const string keyBrightness = "brightness";

        public String SerialNumber { get; private set; }

        public Boolean AutoCenterEnabled { get; set; }
        public Boolean AutoFocusEnabled { get; set; }
        public Boolean AutoCaptureEnabled { get; set; }
        public Boolean AutoAnalysisEnabled { get; set; }

        public Tip Tip { get; set; }

        public Int32 Brightness { get; set; }

        public ProbeInfo(String serialNumber)
	    {
            SerialNumber = serialNumber;
        }

        /// <summary>
        /// Although protected, this constructor is found by reflection in ConfigurationFormatter.
        /// </summary>
        protected ProbeInfo(ISerializationInfo info, StreamingContext context)
        {
            try
            {
                // For example, if reading keyAutoFocus throws, SerialNumber and AutoCenterEnabled
                // are set. Tip then stays default(Tip) and Brightness stays 0, because the TryGet
                // defaults are never reached.
                SerialNumber = info.GetString(keySerialNumber);
                AutoCenterEnabled = info.GetBoolean(keyAutoCenter);
                AutoFocusEnabled = info.GetBoolean(keyAutoFocus);
                AutoCaptureEnabled = info.GetBoolean(keyAutoCapture);
                AutoAnalysisEnabled = info.GetBoolean(keyAutoAnalysis);
                Tip = info.TryGet<Tip>(keyTip, Tip.DEFAULT_TIP);
                Brightness = info.TryGet(keyBrightness, 50);
            }
            catch (SerializationException) { }
        }

        public void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue(keySerialNumber, SerialNumber);
            info.AddValue(keyAutoCenter, AutoCenterEnabled);
            info.AddValue(keyAutoFocus, AutoFocusEnabled);
            info.AddValue(keyAutoCapture, AutoCaptureEnabled);
            info.AddValue(keyAutoAnalysis, AutoAnalysisEnabled);
            info.AddValue(keyTip, Tip);
            info.AddValue(keyBrightness, Brightness);
        }
    }
}
