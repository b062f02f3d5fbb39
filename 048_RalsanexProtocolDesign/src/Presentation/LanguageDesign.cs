/*
 * Exposes localized interface text as static read-only string properties, each of which fetches
 * one entry by a fixed key from a single shared ResourceManager over the LanguageDesign resources
 * in this assembly. The ResourceManager property creates that manager on its first read and caches
 * it in a static field, and every string property then calls GetString with its own key and the
 * shared resourceCulture. Culture is a process-wide override: while it is null, lookups follow the
 * calling thread's current UI culture, and once set it changes the text every property returns,
 * for every caller. This class keeps no per-string cache, so each property read performs a fresh
 * lookup through the manager.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    using System;
    
    
    /// <summary>
    /// DebuggerNonUserCode lets the debugger step over these accessors instead of stopping in them.
    /// The StringTable attribute is given the same "Design" text that the ID field holds.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::Ralsanex.Protocol.Design.Presentation.StringTable("Design")]
    public class LanguageDesign {
        
        /// <summary>
        /// Stays null until the ResourceManager getter first runs, and is never reset afterwards.
        /// No lock guards it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null by default, and GetString treats a null culture as the calling thread's
        /// CurrentUICulture. Any non-null value set through Culture pins every lookup to that
        /// culture, on every thread.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create instances. The
        /// attribute silences the analysis warning about private code that is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageDesign() {
        }
        
        /// <summary>
        /// EditorBrowsable Advanced keeps this member out of the default code-completion list, but
        /// it stays fully callable.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager lazily so nothing about the resources is touched until the first
            // string is requested.
            get {
                // ReferenceEquals compares references directly, so the null test cannot be altered
                // by any operator overload. The check is true only on the first read, or on reads
                // that race it before the field is assigned.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is a literal and must match the manifest name of the embedded
                    // resources, which is not derived from this class's namespace. Constructing
                    // the manager loads nothing; if no resources exist under that name, the
                    // failure appears later, when a GetString call throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.Design.UI.Language.LanguageDesign", typeof(LanguageDesign).Assembly);
                    // The manager is built in a local and only then published to the field. If two
                    // threads race the first read, each may build its own manager, the later
                    // assignment stays in the field, and both callers still receive a working
                    // instance.
                    resourceMan = temp;
                }
                // Every later call returns the same cached instance, so all string properties
                // share its internal resource-set caching.
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Also hidden from default code completion. Read and written by every string property
        /// through the resourceCulture field.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null until some caller sets a culture, meaning lookups follow the
                // thread's UI culture.
                return resourceCulture;
            }
            set {
                // Because the field is static, the new culture affects every later read of every
                // property on every thread. Assigning null restores following each thread's own UI
                // culture.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Holds the same text as the StringTable attribute on the class, so both name this string
        /// table alike. Being static readonly, it is fixed once the type is initialized.
        /// </summary>
        public static readonly string ID = "Design";

        /// <summary>
        /// Each property below follows one pattern: a getter that calls GetString with a fixed key
        /// and the shared culture. The key is the property name with its dots restored, so
        /// "AudibleAlarm.Mode.Continuous" becomes AudibleAlarm_Mode_Continuous. GetString falls
        /// back from the requested culture through its parents to the neutral resources, and
        /// returns null if no level holds the key.
        /// </summary>
        public static string AudibleAlarm_Mode_Continuous {
            get {
                return ResourceManager.GetString("AudibleAlarm.Mode.Continuous", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate key from the Continuous entry above. Like it, this key lacks the "Design."
        /// prefix that most keys in this table carry.
        /// </summary>
        public static string AudibleAlarm_Mode_Single {
            get {
                return ResourceManager.GetString("AudibleAlarm.Mode.Single", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate key from Design_Title_Diagnostic further down. The two are translated
        /// independently, so they can differ in length or wording.
        /// </summary>
        public static string Design_Abbreviate_Title_Diagnostic {
            get {
                return ResourceManager.GetString("Design.Abbreviate.Title.Diagnostic", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate entry from Design_NominalFrequency and Design_Frequency. Each property reads
        /// only its own key, and none falls back to the others when missing.
        /// </summary>
        public static string Design_ActualFrequency {
            get {
                return ResourceManager.GetString("Design.ActualFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        /// Similar in name to Design_Common_AlarmsErrors, but the keys differ ("Design.AlarmErrors"
        /// versus "Design.Common.AlarmsErrors"), so each must be present in the resources on its
        /// own.
        /// </summary>
        public static string Design_AlarmErrors {
            get {
                return ResourceManager.GetString("Design.AlarmErrors", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of Design_Common_Locked. Changing one resource entry leaves the other
        /// property's text as it was.
        /// </summary>
        public static string Design_ApplicationLocked {
            get {
                return ResourceManager.GetString("Design.ApplicationLocked", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key segment names an exception type, but the getter only returns text. Any throwing
        /// is left to whoever reads it, and a missing key gives null here rather than an exception.
        /// </summary>
        public static string Design_ArgumentException_InvalidPrefixMask {
            get {
                return ResourceManager.GetString("Design.ArgumentException.InvalidPrefixMask", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the entry above, this returns message text only and never throws on a missing key.
        /// GetString simply returns null.
        /// </summary>
        public static string Design_ArgumentOutOfRangeException {
            get {
                return ResourceManager.GetString("Design.ArgumentOutOfRangeException", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the ButtonBar keys. All share the "Design.ButtonBar." prefix but are stored as
        /// flat, independent names, since resource names carry no hierarchy.
        /// </summary>
        public static string Design_ButtonBar_BackButtonCaption {
            get {
                return ResourceManager.GetString("Design.ButtonBar.BackButtonCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from the header caption below. Reading one never reads or changes the other.
        /// </summary>
        public static string Design_ButtonBar_MainMenuButtonCaption {
            get {
                return ResourceManager.GetString("Design.ButtonBar.MainMenuButtonCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The extra "Header" segment makes this a distinct key. A missing entry here does not fall
        /// back to the plain MainMenuButtonCaption text.
        /// </summary>
        public static string Design_ButtonBar_MainMenuButtonHeaderCaption {
            get {
                return ResourceManager.GetString("Design.ButtonBar.MainMenuButtonHeaderCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns only label text for the field, not a date value. Formatting any actual date is
        /// outside this getter.
        /// </summary>
        public static string Design_CalibrationDate {
            get {
                return ResourceManager.GetString("Design.CalibrationDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Text only; progress values themselves are not tracked anywhere in this class.
        /// </summary>
        public static string Design_ClearProgress {
            get {
                return ResourceManager.GetString("Design.ClearProgress", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "Design.Common.--" contains two hyphens that cannot appear in an identifier, so
        /// each became an underscore. Traced: "Design" + "_" + "Common" + "_" + "_" + "_" gives
        /// three trailing underscores. The literal string is the only reliable record of the real
        /// key.
        /// </summary>
        public static string Design_Common___ {
            get {
                return ResourceManager.GetString("Design.Common.--", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the "Design.Common." keys, which hold short shared words and labels. Each is
        /// looked up independently, and the culture fallback applies key by key, so one translated
        /// entry can sit beside an untranslated neighbour.
        /// </summary>
        public static string Design_Common_AboutEllipses {
            get {
                return ResourceManager.GetString("Design.Common.AboutEllipses", resourceCulture);
            }
        }
        
        /// <summary>
        /// Shares nothing with the other Common keys except the prefix. A resource file that omits
        /// this entry makes only this property return null.
        /// </summary>
        public static string Design_Common_Add {
            get {
                return ResourceManager.GetString("Design.Common.Add", resourceCulture);
            }
        }
        
        /// <summary>
        /// Singular and plural forms are separate keys, here and in Design_Common_Alarms. No
        /// pluralisation logic exists in this class; the caller picks which property to read.
        /// </summary>
        public static string Design_Common_Alarm {
            get {
                return ResourceManager.GetString("Design.Common.Alarm", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plural counterpart of Design_Common_Alarm, stored as its own entry.
        /// </summary>
        public static string Design_Common_Alarms {
            get {
                return ResourceManager.GetString("Design.Common.Alarms", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from Design_AlarmErrors near the top; the extra "Common" segment and the plural
        /// "Alarms" both belong to the key.
        /// </summary>
        public static string Design_Common_AlarmsErrors {
            get {
                return ResourceManager.GetString("Design.Common.AlarmsErrors", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label text only; no numeric value or unit is attached by the getter.
        /// </summary>
        public static string Design_Common_Amount {
            get {
                return ResourceManager.GetString("Design.Common.Amount", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key segment is used exactly as written. Default lookups are case-sensitive, so "Aux"
        /// must match the resource name letter for letter.
        /// </summary>
        public static string Design_Common_Aux {
            get {
                return ResourceManager.GetString("Design.Common.Aux", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label text only; no ratio is computed here.
        /// </summary>
        public static string Design_Common_BandwidthUsageRatio {
            get {
                return ResourceManager.GetString("Design.Common.BandwidthUsageRatio", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from Design_InputDialog_Title_BurstPeriodInjection, which is a separate key
        /// under the InputDialog prefix.
        /// </summary>
        public static string Design_Common_BurstPeriod {
            get {
                return ResourceManager.GetString("Design.Common.BurstPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate key from Design_Unit_Bytes in the unit group. The two can be translated
        /// differently.
        /// </summary>
        public static string Design_Common_Bytes {
            get {
                return ResourceManager.GetString("Design.Common.Bytes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of Design_Common_SlotID and Design_Common_UnitID. Each identifier label has
        /// its own resource entry.
        /// </summary>
        public static string Design_Common_CardID {
            get {
                return ResourceManager.GetString("Design.Common.CardID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup; returns null if "Design.Common.Channel" exists in no culture level.
        /// </summary>
        public static string Design_Common_Channel {
            get {
                return ResourceManager.GetString("Design.Common.Channel", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lowercase "chars" is part of the key. With the default case-sensitive lookup, an
        /// entry named "Design.Common.Chars" would not be found and this would return null.
        /// </summary>
        public static string Design_Common_chars {
            get {
                return ResourceManager.GetString("Design.Common.chars", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs in meaning with SelectAll, but nothing in the code ties the two keys together.
        /// </summary>
        public static string Design_Common_ClearAll {
            get {
                return ResourceManager.GetString("Design.Common.ClearAll", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup under the Common prefix.
        /// </summary>
        public static string Design_Common_Client {
            get {
                return ResourceManager.GetString("Design.Common.Client", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label text only; no clock value is read here.
        /// </summary>
        public static string Design_Common_Clock {
            get {
                return ResourceManager.GetString("Design.Common.Clock", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label; unrelated to Design_SelfDiagnostic_Statistics_ErrorCode, which is its own
        /// key.
        /// </summary>
        public static string Design_Common_Code {
            get {
                return ResourceManager.GetString("Design.Common.Code", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_CommandLine below, despite the shared leading word.
        /// </summary>
        public static string Design_Common_Command {
            get {
                return ResourceManager.GetString("Design.Common.Command", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from the Design.Presentation.Message.CommandLine… keys; this one is a short
        /// shared label.
        /// </summary>
        public static string Design_Common_CommandLine {
            get {
                return ResourceManager.GetString("Design.Common.CommandLine", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short form kept apart from Design_Common_Configuration; each key has its own
        /// translation.
        /// </summary>
        public static string Design_Common_Config {
            get {
                return ResourceManager.GetString("Design.Common.Config", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_Config, Design_Common_DefaultConfiguration and
        /// Design_Common_TestConfiguration; none falls back to another.
        /// </summary>
        public static string Design_Common_Configuration {
            get {
                return ResourceManager.GetString("Design.Common.Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate key from Design_Common_ConnectorType.
        /// </summary>
        public static string Design_Common_Connector {
            get {
                return ResourceManager.GetString("Design.Common.Connector", resourceCulture);
            }
        }
        
        public static string Design_Common_ConnectorType {
            get {
                return ResourceManager.GetString("Design.Common.ConnectorType", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup; the getter does not copy anything.
        /// </summary>
        public static string Design_Common_Copy {
            get {
                return ResourceManager.GetString("Design.Common.Copy", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label text only.
        /// </summary>
        public static string Design_Common_Counter {
            get {
                return ResourceManager.GetString("Design.Common.Counter", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label text only; no offset is summed here.
        /// </summary>
        public static string Design_Common_CumulativeOffset {
            get {
                return ResourceManager.GetString("Design.Common.CumulativeOffset", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_CurrentValue below.
        /// </summary>
        public static string Design_Common_Current {
            get {
                return ResourceManager.GetString("Design.Common.Current", resourceCulture);
            }
        }
        
        public static string Design_Common_CurrentValue {
            get {
                return ResourceManager.GetString("Design.Common.CurrentValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Forms a pair with Design_Common_Increment, but the two keys are independent entries.
        /// </summary>
        public static string Design_Common_Decrement {
            get {
                return ResourceManager.GetString("Design.Common.Decrement", resourceCulture);
            }
        }
        
        /// <summary>
        /// Not the same key as Design_Presentation_Default; both exist and may hold different text.
        /// </summary>
        public static string Design_Common_Default {
            get {
                return ResourceManager.GetString("Design.Common.Default", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of Design_Common_Default and Design_Common_Configuration; the text is not
        /// built by joining those two.
        /// </summary>
        public static string Design_Common_DefaultConfiguration {
            get {
                return ResourceManager.GetString("Design.Common.DefaultConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from Design_Presentation_Delete; a caller that reads the wrong one still gets
        /// valid, possibly different, text.
        /// </summary>
        public static string Design_Common_Delete {
            get {
                return ResourceManager.GetString("Design.Common.Delete", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Description {
            get {
                return ResourceManager.GetString("Design.Common.Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// Counterpart of Design_Common_Source, stored as a separate entry.
        /// </summary>
        public static string Design_Common_Destination {
            get {
                return ResourceManager.GetString("Design.Common.Destination", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_Details; the keys differ by their final letters only.
        /// </summary>
        public static string Design_Common_Detailed {
            get {
                return ResourceManager.GetString("Design.Common.Detailed", resourceCulture);
            }
        }
        
        public static string Design_Common_Details {
            get {
                return ResourceManager.GetString("Design.Common.Details", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup under the Common prefix.
        /// </summary>
        public static string Design_Common_DeviceType {
            get {
                return ResourceManager.GetString("Design.Common.DeviceType", resourceCulture);
            }
        }
        
        public static string Design_Common_Direction {
            get {
                return ResourceManager.GetString("Design.Common.Direction", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_Common_EnableAll; neither property enables or disables anything, each
        /// only returns text.
        /// </summary>
        public static string Design_Common_DisableAll {
            get {
                return ResourceManager.GetString("Design.Common.DisableAll", resourceCulture);
            }
        }
        
        public static string Design_Common_Duration {
            get {
                return ResourceManager.GetString("Design.Common.Duration", resourceCulture);
            }
        }
        
        public static string Design_Common_Edit {
            get {
                return ResourceManager.GetString("Design.Common.Edit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Enabled and Design_Injection_Generation_Enabled; three
        /// keys, three independent texts.
        /// </summary>
        public static string Design_Common_Enable {
            get {
                return ResourceManager.GetString("Design.Common.Enable", resourceCulture);
            }
        }
        
        public static string Design_Common_EnableAll {
            get {
                return ResourceManager.GetString("Design.Common.EnableAll", resourceCulture);
            }
        }
        
        /// <summary>
        /// Singular form; Design_Common_Errors is a separate entry.
        /// </summary>
        public static string Design_Common_Error {
            get {
                return ResourceManager.GetString("Design.Common.Error", resourceCulture);
            }
        }
        
        public static string Design_Common_Errors {
            get {
                return ResourceManager.GetString("Design.Common.Errors", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from Design_InputDialog_EditFileName_ExtraValidationText_FileNameAndPath, which
        /// is a longer key in the InputDialog group.
        /// </summary>
        public static string Design_Common_ExtraValidation {
            get {
                return ResourceManager.GetString("Design.Common.ExtraValidation", resourceCulture);
            }
        }
        
        /// <summary>
        /// Singular; the plural is its own key.
        /// </summary>
        public static string Design_Common_File {
            get {
                return ResourceManager.GetString("Design.Common.File", resourceCulture);
            }
        }
        
        public static string Design_Common_Files {
            get {
                return ResourceManager.GetString("Design.Common.Files", resourceCulture);
            }
        }
        
        /// <summary>
        /// Singular form of Design_Common_Frames.
        /// </summary>
        public static string Design_Common_Frame {
            get {
                return ResourceManager.GetString("Design.Common.Frame", resourceCulture);
            }
        }
        
        public static string Design_Common_Frames {
            get {
                return ResourceManager.GetString("Design.Common.Frames", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Framing {
            get {
                return ResourceManager.GetString("Design.Common.Framing", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Gateway {
            get {
                return ResourceManager.GetString("Design.Common.Gateway", resourceCulture);
            }
        }
        
        public static string Design_Common_Global {
            get {
                return ResourceManager.GetString("Design.Common.Global", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate key from Design_Presentation_Help and Design_Help_Usage.
        /// </summary>
        public static string Design_Common_Help {
            get {
                return ResourceManager.GetString("Design.Common.Help", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "ID" casing is part of the key; case-sensitive lookup means "Design.Common.Id" would
        /// not match.
        /// </summary>
        public static string Design_Common_ID {
            get {
                return ResourceManager.GetString("Design.Common.ID", resourceCulture);
            }
        }
        
        public static string Design_Common_Idle {
            get {
                return ResourceManager.GetString("Design.Common.Idle", resourceCulture);
            }
        }
        
        /// <summary>
        /// Counterpart of Design_Common_Decrement above.
        /// </summary>
        public static string Design_Common_Increment {
            get {
                return ResourceManager.GetString("Design.Common.Increment", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from every key in the "Design.Injection." group.
        /// </summary>
        public static string Design_Common_Inject {
            get {
                return ResourceManager.GetString("Design.Common.Inject", resourceCulture);
            }
        }
        
        public static string Design_Common_Interface {
            get {
                return ResourceManager.GetString("Design.Common.Interface", resourceCulture);
            }
        }
        
        /// <summary>
        /// Shorter key than Design_Common_IPAddress; each stands alone.
        /// </summary>
        public static string Design_Common_IP {
            get {
                return ResourceManager.GetString("Design.Common.IP", resourceCulture);
            }
        }
        
        public static string Design_Common_IPAddress {
            get {
                return ResourceManager.GetString("Design.Common.IPAddress", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key spells "Ip" in mixed case while the neighbouring keys use "IP". Because lookups
        /// are case-sensitive, the literal must match the resource entry exactly as written.
        /// </summary>
        public static string Design_Common_IpSubnetMask {
            get {
                return ResourceManager.GetString("Design.Common.IpSubnetMask", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Item {
            get {
                return ResourceManager.GetString("Design.Common.Item", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from Design_Presentation_Laser and from Design_Common_LaserOn.
        /// </summary>
        public static string Design_Common_Laser {
            get {
                return ResourceManager.GetString("Design.Common.Laser", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its own key; not built from Laser plus On.
        /// </summary>
        public static string Design_Common_LaserOn {
            get {
                return ResourceManager.GetString("Design.Common.LaserOn", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_TransportLayer and Design_Statistics_LayerConfiguration.
        /// </summary>
        public static string Design_Common_Layer {
            get {
                return ResourceManager.GetString("Design.Common.Layer", resourceCulture);
            }
        }
        
        public static string Design_Common_Line {
            get {
                return ResourceManager.GetString("Design.Common.Line", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_LinkID.
        /// </summary>
        public static string Design_Common_Link {
            get {
                return ResourceManager.GetString("Design.Common.Link", resourceCulture);
            }
        }
        
        public static string Design_Common_LinkID {
            get {
                return ResourceManager.GetString("Design.Common.LinkID", resourceCulture);
            }
        }
        
        public static string Design_Common_Location {
            get {
                return ResourceManager.GetString("Design.Common.Location", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of Design_ApplicationLocked.
        /// </summary>
        public static string Design_Common_Locked {
            get {
                return ResourceManager.GetString("Design.Common.Locked", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short form, separate from Design_Common_MACAddress and Design_Common_MACIPUDP.
        /// </summary>
        public static string Design_Common_MAC {
            get {
                return ResourceManager.GetString("Design.Common.MAC", resourceCulture);
            }
        }
        
        public static string Design_Common_MACAddress {
            get {
                return ResourceManager.GetString("Design.Common.MACAddress", resourceCulture);
            }
        }
        
        /// <summary>
        /// A single key; the getter does not combine the MAC, IP and UDP labels.
        /// </summary>
        public static string Design_Common_MACIPUDP {
            get {
                return ResourceManager.GetString("Design.Common.MACIPUDP", resourceCulture);
            }
        }
        
        public static string Design_Common_Main {
            get {
                return ResourceManager.GetString("Design.Common.Main", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label; unrelated to Design_Common_IpSubnetMask.
        /// </summary>
        public static string Design_Common_Mask {
            get {
                return ResourceManager.GetString("Design.Common.Mask", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_Message_PleaseWait below, even though its key is a prefix of
        /// that one; resource names are flat.
        /// </summary>
        public static string Design_Common_Message {
            get {
                return ResourceManager.GetString("Design.Common.Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key extends "Design.Common.Message", yet the two are unrelated entries with no
        /// inheritance between them.
        /// </summary>
        public static string Design_Common_Message_PleaseWait {
            get {
                return ResourceManager.GetString("Design.Common.Message.PleaseWait", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label only; distinct from Design_Pattern_Error_PatternErrorTypeMismatch1.
        /// </summary>
        public static string Design_Common_Mismatch {
            get {
                return ResourceManager.GetString("Design.Common.Mismatch", resourceCulture);
            }
        }
        
        public static string Design_Common_Mode {
            get {
                return ResourceManager.GetString("Design.Common.Mode", resourceCulture);
            }
        }
        
        public static string Design_Common_Module {
            get {
                return ResourceManager.GetString("Design.Common.Module", resourceCulture);
            }
        }
        
        /// <summary>
        /// Not the same key as the top-level No property at the end of the class;
        /// "Design.Common.No" and "No" are separate entries.
        /// </summary>
        public static string Design_Common_No {
            get {
                return ResourceManager.GetString("Design.Common.No", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_NotApplicable {
            get {
                return ResourceManager.GetString("Design.Common.NotApplicable", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain key "Design.Common.Number", not to be confused with the "#" variants below.
        /// </summary>
        public static string Design_Common_Number {
            get {
                return ResourceManager.GetString("Design.Common.Number", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is "Design.Common.Number#", and the "#" became a trailing underscore. The name
        /// therefore differs from Design_Common_Number by that one character, while the keys differ
        /// by the "#".
        /// </summary>
        public static string Design_Common_Number_ {
            get {
                return ResourceManager.GetString("Design.Common.Number#", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key "Design.Common.Number#1": the "#" became "_", giving Number_1. The digit belongs to
        /// the key.
        /// </summary>
        public static string Design_Common_Number_1 {
            get {
                return ResourceManager.GetString("Design.Common.Number#1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same mapping as above with the digit 2; each numbered entry is its own key.
        /// </summary>
        public static string Design_Common_Number_2 {
            get {
                return ResourceManager.GetString("Design.Common.Number#2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same mapping with the digit 3. A new numbered entry would need its own property; none is
        /// generated from a pattern.
        /// </summary>
        public static string Design_Common_Number_3 {
            get {
                return ResourceManager.GetString("Design.Common.Number#3", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its own key, like Design_Common_AboutEllipses and Design_Common_SaveAsEllipses.
        /// </summary>
        public static string Design_Common_OpenEllipses {
            get {
                return ResourceManager.GetString("Design.Common.OpenEllipses", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Others {
            get {
                return ResourceManager.GetString("Design.Common.Others", resourceCulture);
            }
        }
        
        public static string Design_Common_Output {
            get {
                return ResourceManager.GetString("Design.Common.Output", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from Design_Script_Query_Overwrite and Design_Script_Query_OverwriteFile.
        /// </summary>
        public static string Design_Common_Overwrite {
            get {
                return ResourceManager.GetString("Design.Common.Overwrite", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_PanelConfiguration_PageSelection_Path.
        /// </summary>
        public static string Design_Common_Path {
            get {
                return ResourceManager.GetString("Design.Common.Path", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from the "Design.Pattern." keys further down.
        /// </summary>
        public static string Design_Common_Pattern {
            get {
                return ResourceManager.GetString("Design.Common.Pattern", resourceCulture);
            }
        }
        
        public static string Design_Common_Period {
            get {
                return ResourceManager.GetString("Design.Common.Period", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Physical {
            get {
                return ResourceManager.GetString("Design.Common.Physical", resourceCulture);
            }
        }
        
        public static string Design_Common_Ping {
            get {
                return ResourceManager.GetString("Design.Common.Ping", resourceCulture);
            }
        }
        
        /// <summary>
        /// The first of four Port keys (Port, PortNumber, PortSelection, PortSelector). Each is
        /// independent, and a missing one returns null without touching the others.
        /// </summary>
        public static string Design_Common_Port {
            get {
                return ResourceManager.GetString("Design.Common.Port", resourceCulture);
            }
        }
        
        public static string Design_Common_PortNumber {
            get {
                return ResourceManager.GetString("Design.Common.PortNumber", resourceCulture);
            }
        }
        
        public static string Design_Common_PortSelection {
            get {
                return ResourceManager.GetString("Design.Common.PortSelection", resourceCulture);
            }
        }
        
        public static string Design_Common_PortSelector {
            get {
                return ResourceManager.GetString("Design.Common.PortSelector", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lowercase "pps" is part of the key and must match the resource name exactly.
        /// </summary>
        public static string Design_Common_pps {
            get {
                return ResourceManager.GetString("Design.Common.pps", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Previous {
            get {
                return ResourceManager.GetString("Design.Common.Previous", resourceCulture);
            }
        }
        
        public static string Design_Common_Priority {
            get {
                return ResourceManager.GetString("Design.Common.Priority", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label only; separate from Design_FwUpdate_Progress and Design_PowerUp_Progress.
        /// </summary>
        public static string Design_Common_Progress {
            get {
                return ResourceManager.GetString("Design.Common.Progress", resourceCulture);
            }
        }
        
        public static string Design_Common_Range {
            get {
                return ResourceManager.GetString("Design.Common.Range", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_RateUnit and Design_Statistics_Rate.
        /// </summary>
        public static string Design_Common_Rate {
            get {
                return ResourceManager.GetString("Design.Common.Rate", resourceCulture);
            }
        }
        
        public static string Design_Common_RateUnit {
            get {
                return ResourceManager.GetString("Design.Common.RateUnit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label; unrelated to the Remote-related Initialization keys.
        /// </summary>
        public static string Design_Common_Remote {
            get {
                return ResourceManager.GetString("Design.Common.Remote", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate key from Design_Presentation_Report.
        /// </summary>
        public static string Design_Common_ReportEllipses {
            get {
                return ResourceManager.GetString("Design.Common.ReportEllipses", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate key from Design_Presentation_Message_RestoreDefault_Title and its neighbours.
        /// </summary>
        public static string Design_Common_Restore {
            get {
                return ResourceManager.GetString("Design.Common.Restore", resourceCulture);
            }
        }
        
        /// <summary>
        /// Singular; Design_Common_Results and Design_Common_ResultsIn are separate entries.
        /// </summary>
        public static string Design_Common_Result {
            get {
                return ResourceManager.GetString("Design.Common.Result", resourceCulture);
            }
        }
        
        public static string Design_Common_Results {
            get {
                return ResourceManager.GetString("Design.Common.Results", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its own key, not Results plus a suffix.
        /// </summary>
        public static string Design_Common_ResultsIn {
            get {
                return ResourceManager.GetString("Design.Common.ResultsIn", resourceCulture);
            }
        }
        
        /// <summary>
        /// Counterpart of Design_Common_Tx; independent entries.
        /// </summary>
        public static string Design_Common_Rx {
            get {
                return ResourceManager.GetString("Design.Common.Rx", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another of the "Ellipses" keys; each is independent.
        /// </summary>
        public static string Design_Common_SaveAsEllipses {
            get {
                return ResourceManager.GetString("Design.Common.SaveAsEllipses", resourceCulture);
            }
        }
        
        public static string Design_Common_Section {
            get {
                return ResourceManager.GetString("Design.Common.Section", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_Common_ClearAll only by meaning.
        /// </summary>
        public static string Design_Common_SelectAll {
            get {
                return ResourceManager.GetString("Design.Common.SelectAll", resourceCulture);
            }
        }
        
        public static string Design_Common_Signal {
            get {
                return ResourceManager.GetString("Design.Common.Signal", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Size {
            get {
                return ResourceManager.GetString("Design.Common.Size", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_CardID and Design_Common_UnitID.
        /// </summary>
        public static string Design_Common_SlotID {
            get {
                return ResourceManager.GetString("Design.Common.SlotID", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from the "Design.SonetSdh." keys and from Design_SonetSdhSummary.
        /// </summary>
        public static string Design_Common_Sonet {
            get {
                return ResourceManager.GetString("Design.Common.Sonet", resourceCulture);
            }
        }
        
        /// <summary>
        /// Counterpart of Design_Common_Destination.
        /// </summary>
        public static string Design_Common_Source {
            get {
                return ResourceManager.GetString("Design.Common.Source", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Speed {
            get {
                return ResourceManager.GetString("Design.Common.Speed", resourceCulture);
            }
        }
        
        public static string Design_Common_Standard {
            get {
                return ResourceManager.GetString("Design.Common.Standard", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Start and Design_Presentation_Message_StartingTest.
        /// </summary>
        public static string Design_Common_StartTest {
            get {
                return ResourceManager.GetString("Design.Common.StartTest", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from every key in the "Design.State." group.
        /// </summary>
        public static string Design_Common_State {
            get {
                return ResourceManager.GetString("Design.Common.State", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Statistics, despite the similar meaning.
        /// </summary>
        public static string Design_Common_Statistics {
            get {
                return ResourceManager.GetString("Design.Common.Statistics", resourceCulture);
            }
        }
        
        public static string Design_Common_Status {
            get {
                return ResourceManager.GetString("Design.Common.Status", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Step {
            get {
                return ResourceManager.GetString("Design.Common.Step", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short label, independent of the Test… keys that follow.
        /// </summary>
        public static string Design_Common_Test {
            get {
                return ResourceManager.GetString("Design.Common.Test", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Message_SaveConfiguration_TestConfiguration.
        /// </summary>
        public static string Design_Common_TestConfiguration {
            get {
                return ResourceManager.GetString("Design.Common.TestConfiguration", resourceCulture);
            }
        }
        
        public static string Design_Common_TestInterface {
            get {
                return ResourceManager.GetString("Design.Common.TestInterface", resourceCulture);
            }
        }
        
        public static string Design_Common_TestSetup {
            get {
                return ResourceManager.GetString("Design.Common.TestSetup", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label only; no timer is read.
        /// </summary>
        public static string Design_Common_TestTimer {
            get {
                return ResourceManager.GetString("Design.Common.TestTimer", resourceCulture);
            }
        }
        
        public static string Design_Common_TestType {
            get {
                return ResourceManager.GetString("Design.Common.TestType", resourceCulture);
            }
        }
        
        public static string Design_Common_Time {
            get {
                return ResourceManager.GetString("Design.Common.Time", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Timeslot {
            get {
                return ResourceManager.GetString("Design.Common.Timeslot", resourceCulture);
            }
        }
        
        public static string Design_Common_Tool {
            get {
                return ResourceManager.GetString("Design.Common.Tool", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_Layer.
        /// </summary>
        public static string Design_Common_TransportLayer {
            get {
                return ResourceManager.GetString("Design.Common.TransportLayer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Counterpart of Design_Common_Rx.
        /// </summary>
        public static string Design_Common_Tx {
            get {
                return ResourceManager.GetString("Design.Common.Tx", resourceCulture);
            }
        }
        
        public static string Design_Common_Type {
            get {
                return ResourceManager.GetString("Design.Common.Type", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_Unassigned {
            get {
                return ResourceManager.GetString("Design.Common.Unassigned", resourceCulture);
            }
        }
        
        /// <summary>
        /// Singular form; Design_Common_Units is separate, and neither is in the "Design.Unit."
        /// group.
        /// </summary>
        public static string Design_Common_Unit {
            get {
                return ResourceManager.GetString("Design.Common.Unit", resourceCulture);
            }
        }
        
        public static string Design_Common_UnitID {
            get {
                return ResourceManager.GetString("Design.Common.UnitID", resourceCulture);
            }
        }
        
        public static string Design_Common_Units {
            get {
                return ResourceManager.GetString("Design.Common.Units", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_ValidationInformation {
            get {
                return ResourceManager.GetString("Design.Common.ValidationInformation", resourceCulture);
            }
        }
        
        /// <summary>
        /// Singular; Design_Common_Values is its own key.
        /// </summary>
        public static string Design_Common_Value {
            get {
                return ResourceManager.GetString("Design.Common.Value", resourceCulture);
            }
        }
        
        public static string Design_Common_Values {
            get {
                return ResourceManager.GetString("Design.Common.Values", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_Common_Verdict_Pass; choosing between them is the caller's job.
        /// </summary>
        public static string Design_Common_Verdict_Fail {
            get {
                return ResourceManager.GetString("Design.Common.Verdict.Fail", resourceCulture);
            }
        }
        
        public static string Design_Common_Verdict_Pass {
            get {
                return ResourceManager.GetString("Design.Common.Verdict.Pass", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_SoftwareVersion and Design_Revision.
        /// </summary>
        public static string Design_Common_Versions {
            get {
                return ResourceManager.GetString("Design.Common.Versions", resourceCulture);
            }
        }
        
        public static string Design_Common_View {
            get {
                return ResourceManager.GetString("Design.Common.View", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup.
        /// </summary>
        public static string Design_Common_VLAN {
            get {
                return ResourceManager.GetString("Design.Common.VLAN", resourceCulture);
            }
        }
        
        public static string Design_Common_Wavelength {
            get {
                return ResourceManager.GetString("Design.Common.Wavelength", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain label lookup; the key spells "Wis" exactly as shown.
        /// </summary>
        public static string Design_Common_WisResult {
            get {
                return ResourceManager.GetString("Design.Common.WisResult", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only returns text. Nothing here joins it onto another string.
        /// </summary>
        public static string Design_CompanyNamePrefix {
            get {
                return ResourceManager.GetString("Design.CompanyNamePrefix", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the suffix text alone; appending it elsewhere is up to the caller.
        /// </summary>
        public static string Design_DemoModeSuffix {
            get {
                return ResourceManager.GetString("Design.DemoModeSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its own key, separate from Design_SonetSdhSummary.
        /// </summary>
        public static string Design_EthernetSummary {
            get {
                return ResourceManager.GetString("Design.EthernetSummary", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lowercase "cfg" is part of the key. Whatever text comes back, including whether it
        /// has a leading dot, is defined by the resource entry, not by this code.
        /// </summary>
        public static string Design_FileExtension_cfg {
            get {
                return ResourceManager.GetString("Design.FileExtension.cfg", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of three Filename keys (Configuration, Report, Script), each independent.
        /// </summary>
        public static string Design_Filename_Configuration {
            get {
                return ResourceManager.GetString("Design.Filename.Configuration", resourceCulture);
            }
        }
        
        public static string Design_Filename_Report {
            get {
                return ResourceManager.GetString("Design.Filename.Report", resourceCulture);
            }
        }
        
        public static string Design_Filename_Script {
            get {
                return ResourceManager.GetString("Design.Filename.Script", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_OpenFile_FileTypeNotSupported; two keys with similar meaning.
        /// </summary>
        public static string Design_FileTypeNotSupported {
            get {
                return ResourceManager.GetString("Design.FileTypeNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        /// Body text; the matching title is the separate ".Title" key below.
        /// </summary>
        public static string Design_FlowControl_Message {
            get {
                return ResourceManager.GetString("Design.FlowControl.Message", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its key extends the message key by ".Title", but the entries are unrelated.
        /// </summary>
        public static string Design_FlowControl_Message_Title {
            get {
                return ResourceManager.GetString("Design.FlowControl.Message.Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short form kept separate from Design_Frequency.
        /// </summary>
        public static string Design_Freq {
            get {
                return ResourceManager.GetString("Design.Freq", resourceCulture);
            }
        }
        
        public static string Design_Frequency {
            get {
                return ResourceManager.GetString("Design.Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_Frequency_MaxPositiveOffset; no limit values live here, only their
        /// labels.
        /// </summary>
        public static string Design_Frequency_MaxNegativeOffset {
            get {
                return ResourceManager.GetString("Design.Frequency.MaxNegativeOffset", resourceCulture);
            }
        }
        
        public static string Design_Frequency_MaxPositiveOffset {
            get {
                return ResourceManager.GetString("Design.Frequency.MaxPositiveOffset", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_FrequencyOffset_InputDialogTitle, Design_Injection_FrequencyOffset
        /// and Design_statistic_FrequencyOffset.
        /// </summary>
        public static string Design_FrequencyOffset_EditLabel {
            get {
                return ResourceManager.GetString("Design.FrequencyOffset.EditLabel", resourceCulture);
            }
        }
        
        public static string Design_FrequencyOffset_InputDialogTitle {
            get {
                return ResourceManager.GetString("Design.FrequencyOffset.InputDialogTitle", resourceCulture);
            }
        }
        
        public static string Design_FullGrid {
            get {
                return ResourceManager.GetString("Design.FullGrid", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of six keys named after operation states. Mapping a state value to one of these
        /// properties happens elsewhere; each getter only returns text.
        /// </summary>
        public static string Design_FwUpdate_EOperationState_OperationCommunicationTimeout {
            get {
                return ResourceManager.GetString("Design.FwUpdate.EOperationState.OperationCommunicationTimeout", resourceCulture);
            }
        }
        
        public static string Design_FwUpdate_EOperationState_OperationCompleted {
            get {
                return ResourceManager.GetString("Design.FwUpdate.EOperationState.OperationCompleted", resourceCulture);
            }
        }
        
        public static string Design_FwUpdate_EOperationState_OperationFileCompareFailed {
            get {
                return ResourceManager.GetString("Design.FwUpdate.EOperationState.OperationFileCompareFailed", resourceCulture);
            }
        }
        
        public static string Design_FwUpdate_EOperationState_OperationHardwareFailure {
            get {
                return ResourceManager.GetString("Design.FwUpdate.EOperationState.OperationHardwareFailure", resourceCulture);
            }
        }
        
        public static string Design_FwUpdate_EOperationState_OperationInProgress {
            get {
                return ResourceManager.GetString("Design.FwUpdate.EOperationState.OperationInProgress", resourceCulture);
            }
        }
        
        public static string Design_FwUpdate_EOperationState_OperationMissingFileFailure {
            get {
                return ResourceManager.GetString("Design.FwUpdate.EOperationState.OperationMissingFileFailure", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of three FwUpdate error messages. They are separate from the state texts above,
        /// even where the meaning overlaps.
        /// </summary>
        public static string Design_FwUpdate_ErrorMessage_CommTimeout {
            get {
                return ResourceManager.GetString("Design.FwUpdate.ErrorMessage.CommTimeout", resourceCulture);
            }
        }
        
        public static string Design_FwUpdate_ErrorMessage_HwFailure {
            get {
                return ResourceManager.GetString("Design.FwUpdate.ErrorMessage.HwFailure", resourceCulture);
            }
        }
        
        public static string Design_FwUpdate_ErrorMessage_MissingFile {
            get {
                return ResourceManager.GetString("Design.FwUpdate.ErrorMessage.MissingFile", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_Progress.
        /// </summary>
        public static string Design_FwUpdate_Progress {
            get {
                return ResourceManager.GetString("Design.FwUpdate.Progress", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_FullGrid and Design_Tree.
        /// </summary>
        public static string Design_Grid {
            get {
                return ResourceManager.GetString("Design.Grid", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message body; its title is the ".Title" key that follows.
        /// </summary>
        public static string Design_HalfDuplex_Message {
            get {
                return ResourceManager.GetString("Design.HalfDuplex.Message", resourceCulture);
            }
        }
        
        public static string Design_HalfDuplex_Message_Title {
            get {
                return ResourceManager.GetString("Design.HalfDuplex.Message.Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain text lookup.
        /// </summary>
        public static string Design_Help_Usage {
            get {
                return ResourceManager.GetString("Design.Help.Usage", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the HelpTopic title keys. Each folder or window has its own key, and none falls
        /// back to another.
        /// </summary>
        public static string Design_HelpTopic_Title_AboutFolder {
            get {
                return ResourceManager.GetString("Design.HelpTopic.Title.AboutFolder", resourceCulture);
            }
        }
        
        public static string Design_HelpTopic_Title_LaunchFolder {
            get {
                return ResourceManager.GetString("Design.HelpTopic.Title.LaunchFolder", resourceCulture);
            }
        }
        
        public static string Design_HelpTopic_Title_MainWindow {
            get {
                return ResourceManager.GetString("Design.HelpTopic.Title.MainWindow", resourceCulture);
            }
        }
        
        public static string Design_HelpTopic_Title_SystemFolder {
            get {
                return ResourceManager.GetString("Design.HelpTopic.Title.SystemFolder", resourceCulture);
            }
        }
        
        public static string Design_HelpTopic_Title_TestControlBar {
            get {
                return ResourceManager.GetString("Design.HelpTopic.Title.TestControlBar", resourceCulture);
            }
        }
        
        public static string Design_HelpTopic_Title_TestFolder {
            get {
                return ResourceManager.GetString("Design.HelpTopic.Title.TestFolder", resourceCulture);
            }
        }
        
        public static string Design_HelpTopic_Title_ToolsFolder {
            get {
                return ResourceManager.GetString("Design.HelpTopic.Title.ToolsFolder", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Initialization_CompatibilityErrorMessage, which is its own key.
        /// </summary>
        public static string Design_Initialization_CompatibilityError {
            get {
                return ResourceManager.GetString("Design.Initialization.CompatibilityError", resourceCulture);
            }
        }
        
        public static string Design_Initialization_CompatibilityErrorMessage {
            get {
                return ResourceManager.GetString("Design.Initialization.CompatibilityErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from the "Design.Initialization.ErrorMessage." keys below.
        /// </summary>
        public static string Design_Initialization_Error {
            get {
                return ResourceManager.GetString("Design.Initialization.Error", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the Initialization ErrorMessage keys; each failure case has its own entry.
        /// </summary>
        public static string Design_Initialization_ErrorMessage_CommandLineParsing {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.CommandLineParsing", resourceCulture);
            }
        }
        
        public static string Design_Initialization_ErrorMessage_InitializationFailed {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.InitializationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its own key, not InitializationFailed plus extra text.
        /// </summary>
        public static string Design_Initialization_ErrorMessage_InitializationFailedCustomerSupport {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.InitializationFailedCustomerSupport", resourceCulture);
            }
        }
        
        public static string Design_Initialization_ErrorMessage_InstrumentIdentificationFailed {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.InstrumentIdentificationFailed", resourceCulture);
            }
        }
        
        public static string Design_Initialization_ErrorMessage_InstrumentInitializationFailed {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.InstrumentInitializationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        /// AC and DC failures use separate keys.
        /// </summary>
        public static string Design_Initialization_ErrorMessage_InstrumentPowerACFailed {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.InstrumentPowerACFailed", resourceCulture);
            }
        }
        
        public static string Design_Initialization_ErrorMessage_InstrumentPowerDCFailed {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.InstrumentPowerDCFailed", resourceCulture);
            }
        }
        
        public static string Design_Initialization_ErrorMessage_InstrumentUnsupportedLowPowerGP {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.InstrumentUnsupportedLowPowerGP", resourceCulture);
            }
        }
        
        public static string Design_Initialization_ErrorMessage_Login {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.Login", resourceCulture);
            }
        }
        
        public static string Design_Initialization_ErrorMessage_NotEnoughMemory {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.NotEnoughMemory", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Initialization_RemoteNotAuthorized.
        /// </summary>
        public static string Design_Initialization_ErrorMessage_RemoteUnsupported {
            get {
                return ResourceManager.GetString("Design.Initialization.ErrorMessage.RemoteUnsupported", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain text lookup.
        /// </summary>
        public static string Design_Initialization_NetworkError {
            get {
                return ResourceManager.GetString("Design.Initialization.NetworkError", resourceCulture);
            }
        }
        
        public static string Design_Initialization_RemoteNotAuthorized {
            get {
                return ResourceManager.GetString("Design.Initialization.RemoteNotAuthorized", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the "Design.Injection." keys. Flat, independent entries.
        /// </summary>
        public static string Design_Injection_AlarmGeneration {
            get {
                return ResourceManager.GetString("Design.Injection.AlarmGeneration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Counterpart of Design_Injection_Manual.
        /// </summary>
        public static string Design_Injection_Automated {
            get {
                return ResourceManager.GetString("Design.Injection.Automated", resourceCulture);
            }
        }
        
        public static string Design_Injection_Burst {
            get {
                return ResourceManager.GetString("Design.Injection.Burst", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from AudibleAlarm_Mode_Continuous and Design_Injection_Mode_ContinuousBurst.
        /// </summary>
        public static string Design_Injection_Continuous {
            get {
                return ResourceManager.GetString("Design.Injection.Continuous", resourceCulture);
            }
        }
        
        public static string Design_Injection_ErrorInjection {
            get {
                return ResourceManager.GetString("Design.Injection.ErrorInjection", resourceCulture);
            }
        }
        
        public static string Design_Injection_FrequencyOffset {
            get {
                return ResourceManager.GetString("Design.Injection.FrequencyOffset", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Disabled; the Generation pair has its own texts.
        /// </summary>
        public static string Design_Injection_Generation_Disabled {
            get {
                return ResourceManager.GetString("Design.Injection.Generation.Disabled", resourceCulture);
            }
        }
        
        public static string Design_Injection_Generation_Enabled {
            get {
                return ResourceManager.GetString("Design.Injection.Generation.Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        /// The segment "Injection" appears twice in the key "Design.Injection.Injection". That
        /// doubling is part of the name.
        /// </summary>
        public static string Design_Injection_Injection {
            get {
                return ResourceManager.GetString("Design.Injection.Injection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from the Mode_… keys below.
        /// </summary>
        public static string Design_Injection_InjectionMode {
            get {
                return ResourceManager.GetString("Design.Injection.InjectionMode", resourceCulture);
            }
        }
        
        public static string Design_Injection_Manual {
            get {
                return ResourceManager.GetString("Design.Injection.Manual", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Injection_MaximumValue.
        /// </summary>
        public static string Design_Injection_Maximum {
            get {
                return ResourceManager.GetString("Design.Injection.Maximum", resourceCulture);
            }
        }
        
        public static string Design_Injection_MaximumValue {
            get {
                return ResourceManager.GetString("Design.Injection.MaximumValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Injection_MinimumValue.
        /// </summary>
        public static string Design_Injection_Minimum {
            get {
                return ResourceManager.GetString("Design.Injection.Minimum", resourceCulture);
            }
        }
        
        public static string Design_Injection_MinimumValue {
            get {
                return ResourceManager.GetString("Design.Injection.MinimumValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct from Design_Injection_Mode_SingleBurst and from the AudibleAlarm mode keys.
        /// </summary>
        public static string Design_Injection_Mode_ContinuousBurst {
            get {
                return ResourceManager.GetString("Design.Injection.Mode.ContinuousBurst", resourceCulture);
            }
        }
        
        public static string Design_Injection_Mode_SingleBurst {
            get {
                return ResourceManager.GetString("Design.Injection.Mode.SingleBurst", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Injection_OffsetValueEntry.
        /// </summary>
        public static string Design_Injection_OffsetValue {
            get {
                return ResourceManager.GetString("Design.Injection.OffsetValue", resourceCulture);
            }
        }
        
        public static string Design_Injection_OffsetValueEntry {
            get {
                return ResourceManager.GetString("Design.Injection.OffsetValueEntry", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Reset and Design_Presentation_HReset.
        /// </summary>
        public static string Design_Injection_Reset {
            get {
                return ResourceManager.GetString("Design.Injection.Reset", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the InputDialog keys: EditFileName, EditLabel and Title sub-prefixes, all flat
        /// entries.
        /// </summary>
        public static string Design_InputDialog_EditFileName_EnterFileName {
            get {
                return ResourceManager.GetString("Design.InputDialog.EditFileName.EnterFileName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The longest key in its group; it must match the resource name in full, including
        /// "ExtraValidationText".
        /// </summary>
        public static string Design_InputDialog_EditFileName_ExtraValidationText_FileNameAndPath {
            get {
                return ResourceManager.GetString("Design.InputDialog.EditFileName.ExtraValidationText.FileNameAndPath", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the EditLabel keys. Each names one prompt, and none falls back to another.
        /// </summary>
        public static string Design_InputDialog_EditLabel_EnterErrorsToSend {
            get {
                return ResourceManager.GetString("Design.InputDialog.EditLabel.EnterErrorsToSend", resourceCulture);
            }
        }
        
        public static string Design_InputDialog_EditLabel_EnterRate {
            get {
                return ResourceManager.GetString("Design.InputDialog.EditLabel.EnterRate", resourceCulture);
            }
        }
        
        public static string Design_InputDialog_EditLabel_EnterTabName {
            get {
                return ResourceManager.GetString("Design.InputDialog.EditLabel.EnterTabName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_InputDialog_Title_PayloadType; label and title are distinct keys.
        /// </summary>
        public static string Design_InputDialog_EditLabel_PayloadType {
            get {
                return ResourceManager.GetString("Design.InputDialog.EditLabel.PayloadType", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the InputDialog Title keys.
        /// </summary>
        public static string Design_InputDialog_Title_AutomatedErrorInjection {
            get {
                return ResourceManager.GetString("Design.InputDialog.Title.AutomatedErrorInjection", resourceCulture);
            }
        }
        
        public static string Design_InputDialog_Title_BurstDurationInjection {
            get {
                return ResourceManager.GetString("Design.InputDialog.Title.BurstDurationInjection", resourceCulture);
            }
        }
        
        public static string Design_InputDialog_Title_BurstPeriodInjection {
            get {
                return ResourceManager.GetString("Design.InputDialog.Title.BurstPeriodInjection", resourceCulture);
            }
        }
        
        public static string Design_InputDialog_Title_LoadScriptFile {
            get {
                return ResourceManager.GetString("Design.InputDialog.Title.LoadScriptFile", resourceCulture);
            }
        }
        
        public static string Design_InputDialog_Title_ManualErrorInjection {
            get {
                return ResourceManager.GetString("Design.InputDialog.Title.ManualErrorInjection", resourceCulture);
            }
        }
        
        public static string Design_InputDialog_Title_NewScriptFile {
            get {
                return ResourceManager.GetString("Design.InputDialog.Title.NewScriptFile", resourceCulture);
            }
        }
        
        public static string Design_InputDialog_Title_PayloadType {
            get {
                return ResourceManager.GetString("Design.InputDialog.Title.PayloadType", resourceCulture);
            }
        }
        
        public static string Design_InputDialog_Title_TabName {
            get {
                return ResourceManager.GetString("Design.InputDialog.Title.TabName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other exception-named keys, this only supplies message text.
        /// </summary>
        public static string Design_InvalidOperationException_CannotEdit {
            get {
                return ResourceManager.GetString("Design.InvalidOperationException.CannotEdit", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain text lookup.
        /// </summary>
        public static string Design_InvalidValue {
            get {
                return ResourceManager.GetString("Design.InvalidValue", resourceCulture);
            }
        }

        /// <summary>
        /// The base key "Design.LoadConfigurationError" is itself a prefix of the five keys below.
        /// Each is a separate flat entry; a missing sub-key does not fall back to this one.
        /// </summary>
        public static string Design_LoadConfigurationError {
            get {
                return ResourceManager.GetString("Design.LoadConfigurationError", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of the base LoadConfigurationError entry.
        /// </summary>
        public static string Design_LoadConfigurationError_ApplicationPathNotSet {
            get {
                return ResourceManager.GetString("Design.LoadConfigurationError.ApplicationPathNotSet", resourceCulture);
            }
        }
        
        public static string Design_LoadConfigurationError_FailToLoad {
            get {
                return ResourceManager.GetString("Design.LoadConfigurationError.FailToLoad", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_LoadConfigurationError_FailToLoad.
        /// </summary>
        public static string Design_LoadConfigurationError_FailToLoadTest {
            get {
                return ResourceManager.GetString("Design.LoadConfigurationError.FailToLoadTest", resourceCulture);
            }
        }
        
        public static string Design_LoadConfigurationError_FileCorrupted {
            get {
                return ResourceManager.GetString("Design.LoadConfigurationError.FileCorrupted", resourceCulture);
            }
        }
        
        public static string Design_LoadConfigurationError_InvalidTest {
            get {
                return ResourceManager.GetString("Design.LoadConfigurationError.InvalidTest", resourceCulture);
            }
        }
        
        public static string Design_LoadConfigurationError_NoDataToBeLoaded {
            get {
                return ResourceManager.GetString("Design.LoadConfigurationError.NoDataToBeLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Message_LoadConfiguration.
        /// </summary>
        public static string Design_LoadConfigurationProgress {
            get {
                return ResourceManager.GetString("Design.LoadConfigurationProgress", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain text lookup.
        /// </summary>
        public static string Design_LoadZipError {
            get {
                return ResourceManager.GetString("Design.LoadZipError", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain text lookup.
        /// </summary>
        public static string Design_Menu_Advanced {
            get {
                return ResourceManager.GetString("Design.Menu.Advanced", resourceCulture);
            }
        }
        
        public static string Design_NominalFrequency {
            get {
                return ResourceManager.GetString("Design.NominalFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_UnitSelection.
        /// </summary>
        public static string Design_OffsetUnitSelection {
            get {
                return ResourceManager.GetString("Design.OffsetUnitSelection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_FileTypeNotSupported.
        /// </summary>
        public static string Design_OpenFile_FileTypeNotSupported {
            get {
                return ResourceManager.GetString("Design.OpenFile.FileTypeNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the OpenSaveDlg keys; each button and label has its own entry.
        /// </summary>
        public static string Design_OpenSaveDlg_ButtonCancel {
            get {
                return ResourceManager.GetString("Design.OpenSaveDlg.ButtonCancel", resourceCulture);
            }
        }
        
        public static string Design_OpenSaveDlg_ButtonOpen {
            get {
                return ResourceManager.GetString("Design.OpenSaveDlg.ButtonOpen", resourceCulture);
            }
        }
        
        public static string Design_OpenSaveDlg_ButtonSave {
            get {
                return ResourceManager.GetString("Design.OpenSaveDlg.ButtonSave", resourceCulture);
            }
        }
        
        public static string Design_OpenSaveDlg_LabelFileName {
            get {
                return ResourceManager.GetString("Design.OpenSaveDlg.LabelFileName", resourceCulture);
            }
        }
        
        public static string Design_OpenSaveDlg_LabelFileType {
            get {
                return ResourceManager.GetString("Design.OpenSaveDlg.LabelFileType", resourceCulture);
            }
        }
        
        public static string Design_OpenSaveDlg_LabelLookIn {
            get {
                return ResourceManager.GetString("Design.OpenSaveDlg.LabelLookIn", resourceCulture);
            }
        }
        
        public static string Design_OpenSaveDlg_LabelSaveIn {
            get {
                return ResourceManager.GetString("Design.OpenSaveDlg.LabelSaveIn", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled "LabeMultiSelect". The literal must match the resource name exactly,
        /// so respelling it here alone would make the getter return null.
        /// </summary>
        public static string Design_OpenSaveDlg_LabeMultiSelect {
            get {
                return ResourceManager.GetString("Design.OpenSaveDlg.LabeMultiSelect", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the OpticalPort alarm keys.
        /// </summary>
        public static string Design_OpticalPort_Alarms_Loc {
            get {
                return ResourceManager.GetString("Design.OpticalPort.Alarms.Loc", resourceCulture);
            }
        }
        
        public static string Design_OpticalPort_Alarms_OptConnAlarmTypeRxFrequency {
            get {
                return ResourceManager.GetString("Design.OpticalPort.Alarms.OptConnAlarmTypeRxFrequency", resourceCulture);
            }
        }
        
        public static string Design_OpticalPort_Alarms_OptConnAlarmTypeRxLos {
            get {
                return ResourceManager.GetString("Design.OpticalPort.Alarms.OptConnAlarmTypeRxLos", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain text lookup.
        /// </summary>
        public static string Design_OutOfRangeMessage_Title {
            get {
                return ResourceManager.GetString("Design.OutOfRangeMessage.Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends in "Page#", and the "#" became the trailing underscore in the name.
        /// </summary>
        public static string Design_PageFolder_DefaultTitle_Page_ {
            get {
                return ResourceManager.GetString("Design.PageFolder.DefaultTitle.Page#", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_PanelConfiguration_ApplyToBottomPage.
        /// </summary>
        public static string Design_PanelConfiguration_BottomPage {
            get {
                return ResourceManager.GetString("Design.PanelConfiguration.BottomPage", resourceCulture);
            }
        }
        
        public static string Design_PanelConfiguration_DefinedTabs {
            get {
                return ResourceManager.GetString("Design.PanelConfiguration.DefinedTabs", resourceCulture);
            }
        }
        
        public static string Design_PanelConfiguration_PageSelection {
            get {
                return ResourceManager.GetString("Design.PanelConfiguration.PageSelection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Extends the PageSelection key by ".Path", yet it is a separate entry.
        /// </summary>
        public static string Design_PanelConfiguration_PageSelection_Path {
            get {
                return ResourceManager.GetString("Design.PanelConfiguration.PageSelection.Path", resourceCulture);
            }
        }
        
        public static string Design_PanelConfiguration_PageSelection_Type {
            get {
                return ResourceManager.GetString("Design.PanelConfiguration.PageSelection.Type", resourceCulture);
            }
        }
        
        public static string Design_PanelConfiguration_SelectedTab {
            get {
                return ResourceManager.GetString("Design.PanelConfiguration.SelectedTab", resourceCulture);
            }
        }
        
        public static string Design_PanelConfiguration_TabName {
            get {
                return ResourceManager.GetString("Design.PanelConfiguration.TabName", resourceCulture);
            }
        }
        
        public static string Design_PanelConfiguration_TopPage {
            get {
                return ResourceManager.GetString("Design.PanelConfiguration.TopPage", resourceCulture);
            }
        }
        
        /// <summary>
        /// Plain text lookup.
        /// </summary>
        public static string Design_PathTooLong {
            get {
                return ResourceManager.GetString("Design.PathTooLong", resourceCulture);
            }
        }
        
        public static string Design_Pattern_Alarm_PatternAlarmTypeLss {
            get {
                return ResourceManager.GetString("Design.Pattern.Alarm.PatternAlarmTypeLss", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from the Mismatch1 key below.
        /// </summary>
        public static string Design_Pattern_Error_PatternErrorTypeBitError {
            get {
                return ResourceManager.GetString("Design.Pattern.Error.PatternErrorTypeBitError", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing "1" is part of the key.
        /// </summary>
        public static string Design_Pattern_Error_PatternErrorTypeMismatch1 {
            get {
                return ResourceManager.GetString("Design.Pattern.Error.PatternErrorTypeMismatch1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_SelfDiagnostic_Configuration_TestType_Power_Up.
        /// </summary>
        public static string Design_PowerUp_Progress {
            get {
                return ResourceManager.GetString("Design.PowerUp.Progress", resourceCulture);
            }
        }
        
        /// <summary>
        /// Start of the "Design.Presentation." keys; flat, independent entries.
        /// </summary>
        public static string Design_Presentation_Application {
            get {
                return ResourceManager.GetString("Design.Presentation.Application", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Binary {
            get {
                return ResourceManager.GetString("Design.Presentation.Binary", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Bottom {
            get {
                return ResourceManager.GetString("Design.Presentation.Bottom", resourceCulture);
            }
        }
        
        public static string Design_Presentation_BranchSelection {
            get {
                return ResourceManager.GetString("Design.Presentation.BranchSelection", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Browse {
            get {
                return ResourceManager.GetString("Design.Presentation.Browse", resourceCulture);
            }
        }
        
        public static string Design_Presentation_ButtonFavorites {
            get {
                return ResourceManager.GetString("Design.Presentation.ButtonFavorites", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Cancel {
            get {
                return ResourceManager.GetString("Design.Presentation.Cancel", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Close {
            get {
                return ResourceManager.GetString("Design.Presentation.Close", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_Presentation_CountOverflow; the getters report nothing about counts
        /// themselves.
        /// </summary>
        public static string Design_Presentation_CountInvalid {
            get {
                return ResourceManager.GetString("Design.Presentation.CountInvalid", resourceCulture);
            }
        }
        
        public static string Design_Presentation_CountOverflow {
            get {
                return ResourceManager.GetString("Design.Presentation.CountOverflow", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Common_Default.
        /// </summary>
        public static string Design_Presentation_Default {
            get {
                return ResourceManager.GetString("Design.Presentation.Default", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Delete {
            get {
                return ResourceManager.GetString("Design.Presentation.Delete", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Disabled {
            get {
                return ResourceManager.GetString("Design.Presentation.Disabled", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Enabled {
            get {
                return ResourceManager.GetString("Design.Presentation.Enabled", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Favorites {
            get {
                return ResourceManager.GetString("Design.Presentation.Favorites", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Help {
            get {
                return ResourceManager.GetString("Design.Presentation.Help", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Help_SelectATopic {
            get {
                return ResourceManager.GetString("Design.Presentation.Help.SelectATopic", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Reset.
        /// </summary>
        public static string Design_Presentation_HReset {
            get {
                return ResourceManager.GetString("Design.Presentation.HReset", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Information {
            get {
                return ResourceManager.GetString("Design.Presentation.Information", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Insert {
            get {
                return ResourceManager.GetString("Design.Presentation.Insert", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Laser {
            get {
                return ResourceManager.GetString("Design.Presentation.Laser", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Load {
            get {
                return ResourceManager.GetString("Design.Presentation.Load", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from the ".µs" and ".ms" keys below.
        /// </summary>
        public static string Design_Presentation_MeasurementUnit {
            get {
                return ResourceManager.GetString("Design.Presentation.MeasurementUnit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "µ" is a Unicode letter, so it is valid in a C# identifier and was kept as written.
        /// The key literal must carry the same character.
        /// </summary>
        public static string Design_Presentation_MeasurementUnit_µs {
            get {
                return ResourceManager.GetString("Design.Presentation.MeasurementUnit.µs", resourceCulture);
            }
        }
        
        public static string Design_Presentation_MeasurementUnit_ms {
            get {
                return ResourceManager.GetString("Design.Presentation.MeasurementUnit.ms", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the Presentation Message keys.
        /// </summary>
        public static string Design_Presentation_Message_Clear {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Clear", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_ClearingTest {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.ClearingTest", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Message_Title_CommandLineError.
        /// </summary>
        public static string Design_Presentation_Message_CommandLineError_MissingParameters {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.CommandLineError.MissingParameters", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the CommandLineHelp keys; one entry per argument.
        /// </summary>
        public static string Design_Presentation_Message_CommandLineHelp_DemoArgument {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.CommandLineHelp.DemoArgument", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_CommandLineHelp_HelpArgument {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.CommandLineHelp.HelpArgument", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_CommandLineHelp_IPArgument {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.CommandLineHelp.IPArgument", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_CommandLineHelp_LabelArgument {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.CommandLineHelp.LabelArgument", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_CommandLineHelp_LoginArgument {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.CommandLineHelp.LoginArgument", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_CommandLineHelp_URLArgument {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.CommandLineHelp.URLArgument", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_DeleteFile {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.DeleteFile", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_DeleteNode {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.DeleteNode", resourceCulture);
            }
        }
        
        /// <summary>
        /// Body text; ".Exit.Title" is a separate key.
        /// </summary>
        public static string Design_Presentation_Message_Exit {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Exit", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Exit_Title {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Exit.Title", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_ExitInStandaloneMode {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.ExitInStandaloneMode", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_ExitWithUnsavedInformation {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.ExitWithUnsavedInformation", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_FileNameSuccessfullyGenerated {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.FileNameSuccessfullyGenerated", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_LoadConfiguration {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.LoadConfiguration", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_LoadingTest {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.LoadingTest", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_ModuleChangedError {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.ModuleChangedError", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_ModuleDefectiveError {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.ModuleDefectiveError", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled "OperationMakeTakeSomeTime" and must match the resource name exactly
        /// as written.
        /// </summary>
        public static string Design_Presentation_Message_OperationMakeTakeSomeTime {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.OperationMakeTakeSomeTime", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message body; its title is Design_Presentation_Message_Title_PLCError.
        /// </summary>
        public static string Design_Presentation_Message_PLCError {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.PLCError", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_RestartModule {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.RestartModule", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Message_RestoreDefaultSettings and
        /// Design_Presentation_Message_Title_RestoreDefault.
        /// </summary>
        public static string Design_Presentation_Message_RestoreDefault_InProgress {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.RestoreDefault.InProgress", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_RestoreDefault_Title {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.RestoreDefault.Title", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_RestoreDefaultSettings {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.RestoreDefaultSettings", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Resuming {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Resuming", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_SaveAs {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.SaveAs", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_SaveConfiguration {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.SaveConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        /// Extends the SaveConfiguration key, but it is a separate entry.
        /// </summary>
        public static string Design_Presentation_Message_SaveConfiguration_TestConfiguration {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.SaveConfiguration.TestConfiguration", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_SaveReport {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.SaveReport", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_SaveReportNotEnoughSpace {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.SaveReportNotEnoughSpace", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_SavingOperationFailed {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.SavingOperationFailed", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_ScriptHelpFileNotInstalled {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.ScriptHelpFileNotInstalled", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_StartingTest {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.StartingTest", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_StoppingTest {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.StoppingTest", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_SwitchWithUnsavedInformation {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.SwitchWithUnsavedInformation", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the Message.Title keys; each title stands alone.
        /// </summary>
        public static string Design_Presentation_Message_Title_CannotSaveFile {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.CannotSaveFile", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_CommandLineError {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.CommandLineError", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_CommandLineParameters {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.CommandLineParameters", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_DeleteFile {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.DeleteFile", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_ErrorLoadingScriptHelpFile {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.ErrorLoadingScriptHelpFile", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_ErrorOpeningFile {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.ErrorOpeningFile", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_ErrorSavingFile {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.ErrorSavingFile", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_OperationSuccessful {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.OperationSuccessful", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_PLCError {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.PLCError", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_RestoreDefault {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.RestoreDefault", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_SaveReport {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.SaveReport", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_Title_UpdatingPages {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.Title.UpdatingPages", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_WaitWhileStarting {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.WaitWhileStarting", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Message_WaitWhileStopping {
            get {
                return ResourceManager.GetString("Design.Presentation.Message.WaitWhileStopping", resourceCulture);
            }
        }
        
        public static string Design_Presentation_More {
            get {
                return ResourceManager.GetString("Design.Presentation.More", resourceCulture);
            }
        }
        
        public static string Design_Presentation_New {
            get {
                return ResourceManager.GetString("Design.Presentation.New", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the suffix text only.
        /// </summary>
        public static string Design_Presentation_NonITUSuffix {
            get {
                return ResourceManager.GetString("Design.Presentation.NonITUSuffix", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_On and Design_Presentation_OnOff.
        /// </summary>
        public static string Design_Presentation_Off {
            get {
                return ResourceManager.GetString("Design.Presentation.Off", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Ok {
            get {
                return ResourceManager.GetString("Design.Presentation.Ok", resourceCulture);
            }
        }
        
        public static string Design_Presentation_On {
            get {
                return ResourceManager.GetString("Design.Presentation.On", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its own key, not Off plus On.
        /// </summary>
        public static string Design_Presentation_OnOff {
            get {
                return ResourceManager.GetString("Design.Presentation.OnOff", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Open {
            get {
                return ResourceManager.GetString("Design.Presentation.Open", resourceCulture);
            }
        }
        
        public static string Design_Presentation_OpenFileDialog {
            get {
                return ResourceManager.GetString("Design.Presentation.OpenFileDialog", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of four OpenFileDialog filter keys. Each filter text is looked up separately.
        /// </summary>
        public static string Design_Presentation_OpenFileDialog_BitmapFilesFilter {
            get {
                return ResourceManager.GetString("Design.Presentation.OpenFileDialog.BitmapFilesFilter", resourceCulture);
            }
        }
        
        public static string Design_Presentation_OpenFileDialog_ConfigurationFilter {
            get {
                return ResourceManager.GetString("Design.Presentation.OpenFileDialog.ConfigurationFilter", resourceCulture);
            }
        }
        
        public static string Design_Presentation_OpenFileDialog_DataFilesFilter {
            get {
                return ResourceManager.GetString("Design.Presentation.OpenFileDialog.DataFilesFilter", resourceCulture);
            }
        }
        
        public static string Design_Presentation_OpenFileDialog_TextFilesFilter {
            get {
                return ResourceManager.GetString("Design.Presentation.OpenFileDialog.TextFilesFilter", resourceCulture);
            }
        }
        
        public static string Design_Presentation_PanelConfig {
            get {
                return ResourceManager.GetString("Design.Presentation.PanelConfig", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_PanelConfiguration_BottomPage.
        /// </summary>
        public static string Design_Presentation_PanelConfiguration_ApplyToBottomPage {
            get {
                return ResourceManager.GetString("Design.Presentation.PanelConfiguration.ApplyToBottomPage", resourceCulture);
            }
        }
        
        public static string Design_Presentation_PanelConfiguration_ApplyToTopPage {
            get {
                return ResourceManager.GetString("Design.Presentation.PanelConfiguration.ApplyToTopPage", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Play {
            get {
                return ResourceManager.GetString("Design.Presentation.Play", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Reboot {
            get {
                return ResourceManager.GetString("Design.Presentation.Reboot", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Record {
            get {
                return ResourceManager.GetString("Design.Presentation.Record", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Report {
            get {
                return ResourceManager.GetString("Design.Presentation.Report", resourceCulture);
            }
        }
        
        public static string Design_Presentation_ReportTitle {
            get {
                return ResourceManager.GetString("Design.Presentation.ReportTitle", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Reset {
            get {
                return ResourceManager.GetString("Design.Presentation.Reset", resourceCulture);
            }
        }
        
        public static string Design_Presentation_ResetToDefault {
            get {
                return ResourceManager.GetString("Design.Presentation.ResetToDefault", resourceCulture);
            }
        }
        
        public static string Design_Presentation_RestoreDefaultAtStartup {
            get {
                return ResourceManager.GetString("Design.Presentation.RestoreDefaultAtStartup", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Save {
            get {
                return ResourceManager.GetString("Design.Presentation.Save", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Send {
            get {
                return ResourceManager.GetString("Design.Presentation.Send", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Start_Stop.
        /// </summary>
        public static string Design_Presentation_Start {
            get {
                return ResourceManager.GetString("Design.Presentation.Start", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "Design.Presentation.Start_Stop" contains a real underscore, so the name alone
        /// cannot show which underscores were dots. Only the literal is authoritative.
        /// </summary>
        public static string Design_Presentation_Start_Stop {
            get {
                return ResourceManager.GetString("Design.Presentation.Start_Stop", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Stop {
            get {
                return ResourceManager.GetString("Design.Presentation.Stop", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_Presentation_TestSetup_Setup.
        /// </summary>
        public static string Design_Presentation_TestSetup_Finish {
            get {
                return ResourceManager.GetString("Design.Presentation.TestSetup.Finish", resourceCulture);
            }
        }
        
        public static string Design_Presentation_TestSetup_Setup {
            get {
                return ResourceManager.GetString("Design.Presentation.TestSetup.Setup", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_Presentation_ThenPressNext.
        /// </summary>
        public static string Design_Presentation_ThenPressFinish {
            get {
                return ResourceManager.GetString("Design.Presentation.ThenPressFinish", resourceCulture);
            }
        }
        
        public static string Design_Presentation_ThenPressNext {
            get {
                return ResourceManager.GetString("Design.Presentation.ThenPressNext", resourceCulture);
            }
        }
        
        public static string Design_Presentation_Top {
            get {
                return ResourceManager.GetString("Design.Presentation.Top", resourceCulture);
            }
        }
        
        /// <summary>
        /// Its own key, not Top plus Bottom.
        /// </summary>
        public static string Design_Presentation_TopBottom {
            get {
                return ResourceManager.GetString("Design.Presentation.TopBottom", resourceCulture);
            }
        }
        
        public static string Design_Presentation_ViewReportAfterGeneration {
            get {
                return ResourceManager.GetString("Design.Presentation.ViewReportAfterGeneration", resourceCulture);
            }
        }
        
        public static string Design_Report_TableOfContent {
            get {
                return ResourceManager.GetString("Design.Report.TableOfContent", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the "Design.Result." keys.
        /// </summary>
        public static string Design_Result_Aborted {
            get {
                return ResourceManager.GetString("Design.Result.Aborted", resourceCulture);
            }
        }
        
        public static string Design_Result_Canceled {
            get {
                return ResourceManager.GetString("Design.Result.Canceled", resourceCulture);
            }
        }
        
        public static string Design_Result_Complete {
            get {
                return ResourceManager.GetString("Design.Result.Complete", resourceCulture);
            }
        }
        
        /// <summary>
        /// Spelled "ErrorOccured" in the key; Design_Script_ErrorOccured uses the same spelling
        /// under another prefix.
        /// </summary>
        public static string Design_Result_ErrorOccured {
            get {
                return ResourceManager.GetString("Design.Result.ErrorOccured", resourceCulture);
            }
        }
        
        public static string Design_Result_Failed {
            get {
                return ResourceManager.GetString("Design.Result.Failed", resourceCulture);
            }
        }
        
        public static string Design_Result_NotPerformed {
            get {
                return ResourceManager.GetString("Design.Result.NotPerformed", resourceCulture);
            }
        }
        
        public static string Design_Result_Successful {
            get {
                return ResourceManager.GetString("Design.Result.Successful", resourceCulture);
            }
        }
        
        public static string Design_Revision {
            get {
                return ResourceManager.GetString("Design.Revision", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_Message_SaveReportNotEnoughSpace.
        /// </summary>
        public static string Design_SaveError_NotEnoughSpace {
            get {
                return ResourceManager.GetString("Design.SaveError.NotEnoughSpace", resourceCulture);
            }
        }
        
        public static string Design_SaveProgress {
            get {
                return ResourceManager.GetString("Design.SaveProgress", resourceCulture);
            }
        }
        
        public static string Design_SaveWarning_FileExists {
            get {
                return ResourceManager.GetString("Design.SaveWarning.FileExists", resourceCulture);
            }
        }
        
        public static string Design_Screenshot_EraseScreenFiles {
            get {
                return ResourceManager.GetString("Design.Screenshot.EraseScreenFiles", resourceCulture);
            }
        }
        
        public static string Design_Screenshot_ErrorMessage_Title {
            get {
                return ResourceManager.GetString("Design.Screenshot.ErrorMessage.Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key reads "NoEnoughMemory", which differs from
        /// Design_Initialization_ErrorMessage_NotEnoughMemory.
        /// </summary>
        public static string Design_Screenshot_NoEnoughMemory {
            get {
                return ResourceManager.GetString("Design.Screenshot.NoEnoughMemory", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the "Design.Script." keys.
        /// </summary>
        public static string Design_Script_DebugMode {
            get {
                return ResourceManager.GetString("Design.Script.DebugMode", resourceCulture);
            }
        }
        
        public static string Design_Script_ErrorOccured {
            get {
                return ResourceManager.GetString("Design.Script.ErrorOccured", resourceCulture);
            }
        }
        
        public static string Design_Script_FileDoesNotExist {
            get {
                return ResourceManager.GetString("Design.Script.FileDoesNotExist", resourceCulture);
            }
        }
        
        public static string Design_Script_Member {
            get {
                return ResourceManager.GetString("Design.Script.Member", resourceCulture);
            }
        }
        
        public static string Design_Script_MemberDescription {
            get {
                return ResourceManager.GetString("Design.Script.MemberDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Script_ReadOnlyFile.
        /// </summary>
        public static string Design_Script_Message_ReadOnlyFile {
            get {
                return ResourceManager.GetString("Design.Script.Message.ReadOnlyFile", resourceCulture);
            }
        }
        
        public static string Design_Script_Message_UnableToLoadFile {
            get {
                return ResourceManager.GetString("Design.Script.Message.UnableToLoadFile", resourceCulture);
            }
        }
        
        public static string Design_Script_Output {
            get {
                return ResourceManager.GetString("Design.Script.Output", resourceCulture);
            }
        }
        
        public static string Design_Script_Playback_Start {
            get {
                return ResourceManager.GetString("Design.Script.Playback.Start", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Script_Query_OverwriteFile.
        /// </summary>
        public static string Design_Script_Query_Overwrite {
            get {
                return ResourceManager.GetString("Design.Script.Query.Overwrite", resourceCulture);
            }
        }
        
        public static string Design_Script_Query_OverwriteFile {
            get {
                return ResourceManager.GetString("Design.Script.Query.OverwriteFile", resourceCulture);
            }
        }
        
        public static string Design_Script_Query_SaveChanges {
            get {
                return ResourceManager.GetString("Design.Script.Query.SaveChanges", resourceCulture);
            }
        }
        
        public static string Design_Script_Query_SaveChangesScriptFile {
            get {
                return ResourceManager.GetString("Design.Script.Query.SaveChangesScriptFile", resourceCulture);
            }
        }
        
        public static string Design_Script_ReadOnlyFile {
            get {
                return ResourceManager.GetString("Design.Script.ReadOnlyFile", resourceCulture);
            }
        }
        
        public static string Design_Script_ScriptLineEditing {
            get {
                return ResourceManager.GetString("Design.Script.ScriptLineEditing", resourceCulture);
            }
        }
        
        public static string Design_Script_ScriptTools {
            get {
                return ResourceManager.GetString("Design.Script.ScriptTools", resourceCulture);
            }
        }
        
        public static string Design_Script_Title {
            get {
                return ResourceManager.GetString("Design.Script.Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the SelfDiagnostic keys.
        /// </summary>
        public static string Design_SelfDiagnostic_Configuration_Signal_AllInterfaces {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.Configuration.Signal.AllInterfaces", resourceCulture);
            }
        }
        
        public static string Design_SelfDiagnostic_Configuration_TestType_Diagnostic {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.Configuration.TestType.Diagnostic", resourceCulture);
            }
        }
        
        public static string Design_SelfDiagnostic_Configuration_TestType_Interface {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.Configuration.TestType.Interface", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key segment "Power-Up" holds a hyphen, which became the underscore in Power_Up.
        /// </summary>
        public static string Design_SelfDiagnostic_Configuration_TestType_Power_Up {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.Configuration.TestType.Power-Up", resourceCulture);
            }
        }
        
        public static string Design_SelfDiagnostic_Configuration_TestType_Self {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.Configuration.TestType.Self", resourceCulture);
            }
        }
        
        public static string Design_SelfDiagnostic_SelfDiagnosticResults {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.SelfDiagnosticResults", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends in "Completion%", and the "%" became the trailing underscore.
        /// </summary>
        public static string Design_SelfDiagnostic_Statistics_Completion_ {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.Statistics.Completion%", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends in "Error#", and the "#" became the trailing underscore.
        /// </summary>
        public static string Design_SelfDiagnostic_Statistics_Error_ {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.Statistics.Error#", resourceCulture);
            }
        }
        
        public static string Design_SelfDiagnostic_Statistics_ErrorCode {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.Statistics.ErrorCode", resourceCulture);
            }
        }
        
        public static string Design_SelfDiagnostic_Statistics_TestId {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.Statistics.TestId", resourceCulture);
            }
        }
        
        public static string Design_SelfDiagnostic_Statistics_TimeElapsed {
            get {
                return ResourceManager.GetString("Design.SelfDiagnostic.Statistics.TimeElapsed", resourceCulture);
            }
        }
        
        public static string Design_SerialNumber {
            get {
                return ResourceManager.GetString("Design.SerialNumber", resourceCulture);
            }
        }
        
        public static string Design_SoftwareVersion {
            get {
                return ResourceManager.GetString("Design.SoftwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key spells "AscciValue" exactly as shown.
        /// </summary>
        public static string Design_SonetSdh_AscciValue {
            get {
                return ResourceManager.GetString("Design.SonetSdh.AscciValue", resourceCulture);
            }
        }
        
        public static string Design_SonetSdh_BinaryValue {
            get {
                return ResourceManager.GetString("Design.SonetSdh.BinaryValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_SonetSdh_SpaceText.
        /// </summary>
        public static string Design_SonetSdh_NullText {
            get {
                return ResourceManager.GetString("Design.SonetSdh.NullText", resourceCulture);
            }
        }
        
        public static string Design_SonetSdh_PaddingLabel {
            get {
                return ResourceManager.GetString("Design.SonetSdh.PaddingLabel", resourceCulture);
            }
        }
        
        public static string Design_SonetSdh_SpaceText {
            get {
                return ResourceManager.GetString("Design.SonetSdh.SpaceText", resourceCulture);
            }
        }
        
        public static string Design_SonetSdhSummary {
            get {
                return ResourceManager.GetString("Design.SonetSdhSummary", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the SplashScreen progress keys; one entry per startup activity.
        /// </summary>
        public static string Design_SplashScreen_ProgressActivityDemoModeConnection {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivityDemoModeConnection", resourceCulture);
            }
        }
        
        public static string Design_SplashScreen_ProgressActivityHelp {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivityHelp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_SplashScreen_ProgressActivityLocalConnection.
        /// </summary>
        public static string Design_SplashScreen_ProgressActivityIqsLocalConnection {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivityIqsLocalConnection", resourceCulture);
            }
        }
        
        public static string Design_SplashScreen_ProgressActivityIqsRemoteConnection {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivityIqsRemoteConnection", resourceCulture);
            }
        }
        
        public static string Design_SplashScreen_ProgressActivityLocalConnection {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivityLocalConnection", resourceCulture);
            }
        }
        
        public static string Design_SplashScreen_ProgressActivityManagementConnection {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivityManagementConnection", resourceCulture);
            }
        }
        
        public static string Design_SplashScreen_ProgressActivityPowerRecovery {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivityPowerRecovery", resourceCulture);
            }
        }
        
        public static string Design_SplashScreen_ProgressActivityRemoteConnection {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivityRemoteConnection", resourceCulture);
            }
        }
        
        public static string Design_SplashScreen_ProgressActivitySuiInitialization {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivitySuiInitialization", resourceCulture);
            }
        }
        
        public static string Design_SplashScreen_ProgressActivitySuiStartup {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivitySuiStartup", resourceCulture);
            }
        }
        
        public static string Design_SplashScreen_ProgressActivitySyncWithInstrument {
            get {
                return ResourceManager.GetString("Design.SplashScreen.ProgressActivitySyncWithInstrument", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the "Design.State." keys.
        /// </summary>
        public static string Design_State_Canceling {
            get {
                return ResourceManager.GetString("Design.State.Canceling", resourceCulture);
            }
        }
        
        public static string Design_State_Inactive {
            get {
                return ResourceManager.GetString("Design.State.Inactive", resourceCulture);
            }
        }
        
        public static string Design_State_Initializing {
            get {
                return ResourceManager.GetString("Design.State.Initializing", resourceCulture);
            }
        }
        
        public static string Design_State_InProgress {
            get {
                return ResourceManager.GetString("Design.State.InProgress", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the State.Led keys.
        /// </summary>
        public static string Design_State_Led_AlarmStateAbsent {
            get {
                return ResourceManager.GetString("Design.State.Led.AlarmStateAbsent", resourceCulture);
            }
        }
        
        public static string Design_State_Led_AlarmStateInactive {
            get {
                return ResourceManager.GetString("Design.State.Led.AlarmStateInactive", resourceCulture);
            }
        }
        
        public static string Design_State_Led_AlarmStatePresent {
            get {
                return ResourceManager.GetString("Design.State.Led.AlarmStatePresent", resourceCulture);
            }
        }
        
        public static string Design_State_Led_PresenceActive {
            get {
                return ResourceManager.GetString("Design.State.Led.PresenceActive", resourceCulture);
            }
        }
        
        public static string Design_State_Led_PresenceInactive {
            get {
                return ResourceManager.GetString("Design.State.Led.PresenceInactive", resourceCulture);
            }
        }
        
        public static string Design_State_Running {
            get {
                return ResourceManager.GetString("Design.State.Running", resourceCulture);
            }
        }
        
        public static string Design_State_Validating {
            get {
                return ResourceManager.GetString("Design.State.Validating", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lowercase "statistic" makes this key differ from the "Design.Statistics." group.
        /// Case-sensitive lookup keeps the two apart.
        /// </summary>
        public static string Design_statistic_FrequencyOffset {
            get {
                return ResourceManager.GetString("Design.statistic.FrequencyOffset", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is a prefix of the "Design.Statistics." keys below, but each of those is a
        /// separate entry.
        /// </summary>
        public static string Design_Statistics {
            get {
                return ResourceManager.GetString("Design.Statistics", resourceCulture);
            }
        }
        
        public static string Design_Statistics_AlarmAnalysis {
            get {
                return ResourceManager.GetString("Design.Statistics.AlarmAnalysis", resourceCulture);
            }
        }
        
        public static string Design_Statistics_Amplitude {
            get {
                return ResourceManager.GetString("Design.Statistics.Amplitude", resourceCulture);
            }
        }
        
        public static string Design_Statistics_Average {
            get {
                return ResourceManager.GetString("Design.Statistics.Average", resourceCulture);
            }
        }
        
        public static string Design_Statistics_C {
            get {
                return ResourceManager.GetString("Design.Statistics.C", resourceCulture);
            }
        }
        
        public static string Design_Statistics_Count {
            get {
                return ResourceManager.GetString("Design.Statistics.Count", resourceCulture);
            }
        }
        
        /// <summary>
        /// The trailing "1" makes this a separate key from Design_Statistics_Count.
        /// </summary>
        public static string Design_Statistics_Count1 {
            get {
                return ResourceManager.GetString("Design.Statistics.Count1", resourceCulture);
            }
        }
        
        public static string Design_Statistics_Delay {
            get {
                return ResourceManager.GetString("Design.Statistics.Delay", resourceCulture);
            }
        }
        
        public static string Design_Statistics_ErrorAnalysis {
            get {
                return ResourceManager.GetString("Design.Statistics.ErrorAnalysis", resourceCulture);
            }
        }
        
        public static string Design_Statistics_FrequencyAnalysis {
            get {
                return ResourceManager.GetString("Design.Statistics.FrequencyAnalysis", resourceCulture);
            }
        }
        
        public static string Design_Statistics_H {
            get {
                return ResourceManager.GetString("Design.Statistics.H", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate key from "Design.Statistics.H". Lookups match whole names only.
        /// </summary>
        public static string Design_Statistics_HPort {
            get {
                return ResourceManager.GetString("Design.Statistics.HPort", resourceCulture);
            }
        }
        
        public static string Design_Statistics_Last {
            get {
                return ResourceManager.GetString("Design.Statistics.Last", resourceCulture);
            }
        }
        
        public static string Design_Statistics_LayerConfiguration {
            get {
                return ResourceManager.GetString("Design.Statistics.LayerConfiguration", resourceCulture);
            }
        }
        
        public static string Design_Statistics_Level {
            get {
                return ResourceManager.GetString("Design.Statistics.Level", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_Statistics_Shortest.
        /// </summary>
        public static string Design_Statistics_Longest {
            get {
                return ResourceManager.GetString("Design.Statistics.Longest", resourceCulture);
            }
        }
        
        public static string Design_Statistics_PowerLevel {
            get {
                return ResourceManager.GetString("Design.Statistics.PowerLevel", resourceCulture);
            }
        }
        
        public static string Design_Statistics_Rate {
            get {
                return ResourceManager.GetString("Design.Statistics.Rate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Statistics_Short_Seconds and Design_Unit_s.
        /// </summary>
        public static string Design_Statistics_Seconds {
            get {
                return ResourceManager.GetString("Design.Statistics.Seconds", resourceCulture);
            }
        }
        
        public static string Design_Statistics_Short_Seconds {
            get {
                return ResourceManager.GetString("Design.Statistics.Short.Seconds", resourceCulture);
            }
        }
        
        public static string Design_Statistics_Shortest {
            get {
                return ResourceManager.GetString("Design.Statistics.Shortest", resourceCulture);
            }
        }
        
        public static string Design_Statistics_SignalAnalysis {
            get {
                return ResourceManager.GetString("Design.Statistics.SignalAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the SignalAnalysis sub-keys.
        /// </summary>
        public static string Design_Statistics_SignalAnalysis_InputPresence {
            get {
                return ResourceManager.GetString("Design.Statistics.SignalAnalysis.InputPresence", resourceCulture);
            }
        }
        
        public static string Design_Statistics_SignalAnalysis_OutputPresence {
            get {
                return ResourceManager.GetString("Design.Statistics.SignalAnalysis.OutputPresence", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Statistics_PowerLevel.
        /// </summary>
        public static string Design_Statistics_SignalAnalysis_PowerLevel {
            get {
                return ResourceManager.GetString("Design.Statistics.SignalAnalysis.PowerLevel", resourceCulture);
            }
        }
        
        public static string Design_Statistics_TestResults {
            get {
                return ResourceManager.GetString("Design.Statistics.TestResults", resourceCulture);
            }
        }
        
        public static string Design_Statistics_Total {
            get {
                return ResourceManager.GetString("Design.Statistics.Total", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_TestTimeDisplayType_Relative.
        /// </summary>
        public static string Design_TestTimeDisplayType_Absolute {
            get {
                return ResourceManager.GetString("Design.TestTimeDisplayType.Absolute", resourceCulture);
            }
        }
        
        public static string Design_TestTimeDisplayType_Relative {
            get {
                return ResourceManager.GetString("Design.TestTimeDisplayType.Relative", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_TimeFormatType_USA.
        /// </summary>
        public static string Design_TimeFormatType_ISO {
            get {
                return ResourceManager.GetString("Design.TimeFormatType.ISO", resourceCulture);
            }
        }
        
        public static string Design_TimeFormatType_USA {
            get {
                return ResourceManager.GetString("Design.TimeFormatType.USA", resourceCulture);
            }
        }
        
        public static string Design_TimeZoneType_Local {
            get {
                return ResourceManager.GetString("Design.TimeZoneType.Local", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "Design.TimeZoneType.UTC_GMT" keeps its own underscore.
        /// </summary>
        public static string Design_TimeZoneType_UTC_GMT {
            get {
                return ResourceManager.GetString("Design.TimeZoneType.UTC_GMT", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of the "Design.Title." keys.
        /// </summary>
        public static string Design_Title_AudibleErrorAlarm {
            get {
                return ResourceManager.GetString("Design.Title.AudibleErrorAlarm", resourceCulture);
            }
        }
        
        public static string Design_Title_Diagnostic {
            get {
                return ResourceManager.GetString("Design.Title.Diagnostic", resourceCulture);
            }
        }
        
        public static string Design_Title_EmptyPanel {
            get {
                return ResourceManager.GetString("Design.Title.EmptyPanel", resourceCulture);
            }
        }
        
        public static string Design_Title_PanelConfiguration {
            get {
                return ResourceManager.GetString("Design.Title.PanelConfiguration", resourceCulture);
            }
        }
        
        public static string Design_Title_Settings {
            get {
                return ResourceManager.GetString("Design.Title.Settings", resourceCulture);
            }
        }
        
        public static string Design_Title_System {
            get {
                return ResourceManager.GetString("Design.Title.System", resourceCulture);
            }
        }
        
        public static string Design_Title_Test {
            get {
                return ResourceManager.GetString("Design.Title.Test", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key spells "TestNbr" exactly.
        /// </summary>
        public static string Design_Title_TestNbr {
            get {
                return ResourceManager.GetString("Design.Title.TestNbr", resourceCulture);
            }
        }
        
        public static string Design_Title_Tools {
            get {
                return ResourceManager.GetString("Design.Title.Tools", resourceCulture);
            }
        }
        
        /// <summary>
        /// First of four TitleBarFormat keys.
        /// </summary>
        public static string Design_TitleBarFormatIqsLocal {
            get {
                return ResourceManager.GetString("Design.TitleBarFormatIqsLocal", resourceCulture);
            }
        }
        
        public static string Design_TitleBarFormatIqsRemote {
            get {
                return ResourceManager.GetString("Design.TitleBarFormatIqsRemote", resourceCulture);
            }
        }
        
        public static string Design_TitleBarFormatLocal {
            get {
                return ResourceManager.GetString("Design.TitleBarFormatLocal", resourceCulture);
            }
        }
        
        public static string Design_TitleBarFormatRemote {
            get {
                return ResourceManager.GetString("Design.TitleBarFormatRemote", resourceCulture);
            }
        }
        
        public static string Design_Tree {
            get {
                return ResourceManager.GetString("Design.Tree", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key "Design.Unit.%" ends in "%", which became the second underscore in
        /// Design_Unit__.
        /// </summary>
        public static string Design_Unit__ {
            get {
                return ResourceManager.GetString("Design.Unit.%", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Presentation_MeasurementUnit_µs.
        /// </summary>
        public static string Design_Unit_µs {
            get {
                return ResourceManager.GetString("Design.Unit.µs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Bit-rate and byte-rate units differ by spelling ("Bps" against "Byteps").
        /// </summary>
        public static string Design_Unit_Bps {
            get {
                return ResourceManager.GetString("Design.Unit.Bps", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with Design_Unit_BurstInSeconds.
        /// </summary>
        public static string Design_Unit_BurstInFrames {
            get {
                return ResourceManager.GetString("Design.Unit.BurstInFrames", resourceCulture);
            }
        }
        
        public static string Design_Unit_BurstInSeconds {
            get {
                return ResourceManager.GetString("Design.Unit.BurstInSeconds", resourceCulture);
            }
        }
        
        public static string Design_Unit_Byteps {
            get {
                return ResourceManager.GetString("Design.Unit.Byteps", resourceCulture);
            }
        }
        
        public static string Design_Unit_Bytes {
            get {
                return ResourceManager.GetString("Design.Unit.Bytes", resourceCulture);
            }
        }
        
        public static string Design_Unit_BytesPerBurst {
            get {
                return ResourceManager.GetString("Design.Unit.BytesPerBurst", resourceCulture);
            }
        }

        /// <summary>
        /// Case-sensitive key "dBdsx".
        /// </summary>
        public static string Design_Unit_dBdsx {
            get {
                return ResourceManager.GetString("Design.Unit.dBdsx", resourceCulture);
            }
        }
        
        public static string Design_Unit_dBm {
            get {
                return ResourceManager.GetString("Design.Unit.dBm", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Unit_FramesPerSecond.
        /// </summary>
        public static string Design_Unit_fps {
            get {
                return ResourceManager.GetString("Design.Unit.fps", resourceCulture);
            }
        }
        
        public static string Design_Unit_FramesPerBurst {
            get {
                return ResourceManager.GetString("Design.Unit.FramesPerBurst", resourceCulture);
            }
        }
        
        public static string Design_Unit_FramesPerSecond {
            get {
                return ResourceManager.GetString("Design.Unit.FramesPerSecond", resourceCulture);
            }
        }
        
        public static string Design_Unit_Gbps {
            get {
                return ResourceManager.GetString("Design.Unit.Gbps", resourceCulture);
            }
        }
        
        public static string Design_Unit_GByteps {
            get {
                return ResourceManager.GetString("Design.Unit.GByteps", resourceCulture);
            }
        }
        
        public static string Design_Unit_GBytes {
            get {
                return ResourceManager.GetString("Design.Unit.GBytes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lowercase "h" is the key segment.
        /// </summary>
        public static string Design_Unit_h {
            get {
                return ResourceManager.GetString("Design.Unit.h", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Unit_MHz.
        /// </summary>
        public static string Design_Unit_Hz {
            get {
                return ResourceManager.GetString("Design.Unit.Hz", resourceCulture);
            }
        }
        
        public static string Design_Unit_Ifg {
            get {
                return ResourceManager.GetString("Design.Unit.Ifg", resourceCulture);
            }
        }
        
        public static string Design_Unit_Kbps {
            get {
                return ResourceManager.GetString("Design.Unit.Kbps", resourceCulture);
            }
        }
        
        public static string Design_Unit_KByteps {
            get {
                return ResourceManager.GetString("Design.Unit.KByteps", resourceCulture);
            }
        }
        
        public static string Design_Unit_KBytes {
            get {
                return ResourceManager.GetString("Design.Unit.KBytes", resourceCulture);
            }
        }
        
        public static string Design_Unit_Mbps {
            get {
                return ResourceManager.GetString("Design.Unit.Mbps", resourceCulture);
            }
        }
        
        public static string Design_Unit_MByteps {
            get {
                return ResourceManager.GetString("Design.Unit.MByteps", resourceCulture);
            }
        }
        
        public static string Design_Unit_MBytes {
            get {
                return ResourceManager.GetString("Design.Unit.MBytes", resourceCulture);
            }
        }
        
        public static string Design_Unit_MHz {
            get {
                return ResourceManager.GetString("Design.Unit.MHz", resourceCulture);
            }
        }
        
        public static string Design_Unit_min {
            get {
                return ResourceManager.GetString("Design.Unit.min", resourceCulture);
            }
        }
        
        public static string Design_Unit_ms {
            get {
                return ResourceManager.GetString("Design.Unit.ms", resourceCulture);
            }
        }
        
        public static string Design_Unit_ns {
            get {
                return ResourceManager.GetString("Design.Unit.ns", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_Unit__ and Design_Unit_PercentLoss.
        /// </summary>
        public static string Design_Unit_Percent {
            get {
                return ResourceManager.GetString("Design.Unit.Percent", resourceCulture);
            }
        }
        
        public static string Design_Unit_PercentLoss {
            get {
                return ResourceManager.GetString("Design.Unit.PercentLoss", resourceCulture);
            }
        }
        
        public static string Design_Unit_Ppm {
            get {
                return ResourceManager.GetString("Design.Unit.Ppm", resourceCulture);
            }
        }
        
        public static string Design_Unit_Quanta {
            get {
                return ResourceManager.GetString("Design.Unit.Quanta", resourceCulture);
            }
        }
        
        public static string Design_Unit_s {
            get {
                return ResourceManager.GetString("Design.Unit.s", resourceCulture);
            }
        }
        
        public static string Design_Unit_TBytes {
            get {
                return ResourceManager.GetString("Design.Unit.TBytes", resourceCulture);
            }
        }
        
        public static string Design_Unit_Vpp {
            get {
                return ResourceManager.GetString("Design.Unit.Vpp", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from Design_OffsetUnitSelection.
        /// </summary>
        public static string Design_UnitSelection {
            get {
                return ResourceManager.GetString("Design.UnitSelection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Body text; the ".Title" key below is separate.
        /// </summary>
        public static string Design_Warning_HighTemperature {
            get {
                return ResourceManager.GetString("Design.Warning.HighTemperature", resourceCulture);
            }
        }
        
        public static string Design_Warning_HighTemperature_Title {
            get {
                return ResourceManager.GetString("Design.Warning.HighTemperature.Title", resourceCulture);
            }
        }

        /// <summary>
        /// Top-level key "No", separate from Design_Common_No.
        /// </summary>
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        /// <summary>
        /// Top-level key "Yes", with no prefix.
        /// </summary>
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
