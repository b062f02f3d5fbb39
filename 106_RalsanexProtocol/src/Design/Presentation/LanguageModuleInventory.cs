/*
 * Exposes a fixed set of localized display strings for module inventory screens as static
 * read-only properties, each returning the text stored under one key in an embedded resource
 * table. All of them go through one shared ResourceManager, created lazily on first use from a
 * hard-coded base name and this class's assembly, and pass the shared Culture value on every
 * lookup. Nothing is cached per property: each get runs a fresh GetString call, so changing
 * Culture affects the very next read of any property. A missing key yields null rather than an
 * exception, so callers receive null when the resource table lacks an entry. The class also
 * carries an ID field with the same text given to its StringTable attribute.
 */
namespace Ralsanex.Protocol.Design.Presentation {
    /// <summary>
    /// The GeneratedCode attribute names the StronglyTypedResourceBuilder tool as the producer of
    /// this class, and DebuggerNonUserCode makes the debugger step over these members by default,
    /// so breakpoints inside the getters may not be hit when "Just My Code" is enabled.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [StringTable("ModuleInventory")]
    public class LanguageModuleInventory {
        
        /// <summary>
        /// Holds the single ResourceManager that every property in this class reads through; it
        /// stays null until the ResourceManager getter runs for the first time and is never reset
        /// afterwards.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call below; it starts as null, and ResourceManager
        /// treats a null culture as the calling thread's CurrentUICulture, so by default each
        /// thread sees strings for its own UI language.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Only static members exist, so no instance is ever needed; the constructor is internal so
        /// outside assemblies cannot create one, and the attribute silences the analysis warning
        /// that it is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageModuleInventory() {
        }
        
        /// <summary>
        /// EditorBrowsable Advanced only affects editor completion lists, hiding this member from
        /// the default view; it stays public and callable, for example to read keys that have no
        /// property here.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation without a lock: if two threads make their first call at the same
                // moment, each may build its own manager and one assignment overwrites the other.
                // Both read the same embedded resources, so callers get the same strings either
                // way.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name is a fixed string and is not derived from this class's
                    // namespace, so moving or renaming the class does not change where strings are
                    // loaded from, but renaming the embedded resource requires updating this
                    // literal. Passing this assembly makes ResourceManager look for the neutral
                    // strings here and for culture-specific strings in satellite assemblies of the
                    // same assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ralsanex.Protocol.A300.Ethernet.Features.ModuleInventory.Language.LanguageModuleInventory", typeof(LanguageModuleInventory).Assembly);
                    // The manager is built in a local and assigned only when complete, so another
                    // thread never reads a half-initialised field; at worst it sees null and
                    // builds its own.
                    resourceMan = temp;
                }
                // Every later call returns the same stored instance, which lets ResourceManager
                // reuse the resource sets it has already loaded.
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Static and shared by the whole process: setting it on one thread changes the culture
        /// used by every property for every thread, unlike CurrentUICulture, which is per thread.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null until a caller sets a value, meaning lookups follow
                // CurrentUICulture.
                return resourceCulture;
            }
            set {
                // No validation: assigning null restores the default of following the thread's
                // CurrentUICulture, and the change takes effect on the next property read because
                // nothing is cached.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The next thirteen properties read keys under the
        /// "ModuleInventory.A300.SoftwareOption.Description." prefix; this key ends in a segment
        /// that begins with a digit, which is why the property name can keep it after an
        /// underscore, but a key cannot be rebuilt from a property name in general.
        /// </summary>
        public static string ModuleInventory_A300_SoftwareOption_Description_100optical {
            get {
                // GetString returns null when no matching entry exists in the requested culture,
                // its parents or the neutral resources, so a caller that formats or measures the
                // result without a null check would fail when a key is absent.
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.100optical", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key already contains an underscore ("GigE_Electrical"), so here the underscore in
        /// the property name is copied from the key, not substituted for a dot or dash.
        /// </summary>
        public static string ModuleInventory_A300_SoftwareOption_Description_GigE_Electrical {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.GigE_Electrical", resourceCulture);
            }
        }
        
        public static string ModuleInventory_A300_SoftwareOption_Description_GigE_Optical {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.GigE_Optical", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key, "…A300.SoftwareOption.Description.SK-1000M-E", is a different entry from
        /// "…SoftwareOption.Description.SK-1000M-E" read at 513; the two may hold different text
        /// and must be edited separately.
        /// </summary>
        public static string ModuleInventory_A300_SoftwareOption_Description_SK_1000M_E {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.SK-1000M-E", resourceCulture);
            }
        }
        
        public static string ModuleInventory_A300_SoftwareOption_Description_SK_1000M_O {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.SK-1000M-O", resourceCulture);
            }
        }
        
        /// <summary>
        /// Property names replace each dash in the key with an underscore, e.g. key segment
        /// "SK-100M-O-AP" becomes "SK_100M_O_AP".
        /// </summary>
        public static string ModuleInventory_A300_SoftwareOption_Description_SK_100M_O_AP {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.SK-100M-O-AP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys such as SK-CABLE-TEST, SK-ETH-THRU, SK-IPV6, SK-LAN, SK-MULTI-STREAM,
        /// SK-TRAFFIC-GEN and SK-WAN are read only with the A300 prefix in this class, so no
        /// unprefixed counterpart is exposed for them.
        /// </summary>
        public static string ModuleInventory_A300_SoftwareOption_Description_SK_CABLE_TEST {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.SK-CABLE-TEST", resourceCulture);
            }
        }
        
        public static string ModuleInventory_A300_SoftwareOption_Description_SK_ETH_THRU {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.SK-ETH-THRU", resourceCulture);
            }
        }
        
        public static string ModuleInventory_A300_SoftwareOption_Description_SK_IPV6 {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.SK-IPV6", resourceCulture);
            }
        }
        
        public static string ModuleInventory_A300_SoftwareOption_Description_SK_LAN {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.SK-LAN", resourceCulture);
            }
        }
        
        public static string ModuleInventory_A300_SoftwareOption_Description_SK_MULTI_STREAM {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.SK-MULTI-STREAM", resourceCulture);
            }
        }
        
        public static string ModuleInventory_A300_SoftwareOption_Description_SK_TRAFFIC_GEN {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.SK-TRAFFIC-GEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last property in the A300-prefixed group; the remaining keys start directly with a
        /// section name after "ModuleInventory.".
        /// </summary>
        public static string ModuleInventory_A300_SoftwareOption_Description_SK_WAN {
            get {
                return ResourceManager.GetString("ModuleInventory.A300.SoftwareOption.Description.SK-WAN", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Abbreviate.Title" keys are separate entries from the "Title" keys read at 879 and 891,
        /// so a shorter and a longer heading for the same section can differ per culture.
        /// </summary>
        public static string ModuleInventory_Abbreviate_Title_ModuleInformations {
            get {
                return ResourceManager.GetString("ModuleInventory.Abbreviate.Title.ModuleInformations", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Abbreviate_Title_SoftwareOptions {
            get {
                return ResourceManager.GetString("ModuleInventory.Abbreviate.Title.SoftwareOptions", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three "Common" keys are shared labels used under one key each, so changing their
        /// text changes it everywhere that reads these properties.
        /// </summary>
        public static string ModuleInventory_Common_Apply {
            get {
                return ResourceManager.GetString("ModuleInventory.Common.Apply", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Common_Category {
            get {
                return ResourceManager.GetString("ModuleInventory.Common.Category", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Common_Name {
            get {
                return ResourceManager.GetString("ModuleInventory.Common.Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label and title for an input dialog are separate keys, so each can be translated on its
        /// own.
        /// </summary>
        public static string ModuleInventory_InputDialog_EditLabel_EnterSoftwareOptionKey {
            get {
                return ResourceManager.GetString("ModuleInventory.InputDialog.EditLabel.EnterSoftwareOptionKey", resourceCulture);
            }
        }
        
        public static string ModuleInventory_InputDialog_Title_SoftwareOptionKey {
            get {
                return ResourceManager.GetString("ModuleInventory.InputDialog.Title.SoftwareOptionKey", resourceCulture);
            }
        }
        
        /// <summary>
        /// This title key sits under "InstalledSoftwarePackages", a different entry from
        /// "ModuleInventory.Title.SoftwareInformation" read at 885.
        /// </summary>
        public static string ModuleInventory_InstalledSoftwarePackages_Title_SoftwareInformation {
            get {
                return ResourceManager.GetString("ModuleInventory.InstalledSoftwarePackages.Title.SoftwareInformation", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "ModuleInformations" keys run from here to 380; the dots in them only group names
        /// inside the key text, and ResourceManager treats each key as one flat string.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_DeviceType {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.DeviceType", resourceCulture);
            }
        }
        
        /// <summary>
        /// "HardwareOptions" and the four "HardwareOptions.*" keys after it are independent
        /// entries; a missing parent key does not affect the child keys, and the reverse is also
        /// true.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_HardwareOptions {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.HardwareOptions", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_HardwareOptions_ConnectorType {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.HardwareOptions.ConnectorType", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_HardwareOptions_PartNumber {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.HardwareOptions.PartNumber", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_HardwareOptions_Port {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.HardwareOptions.Port", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_HardwareOptions_VendorName {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.HardwareOptions.VendorName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The keys up to 290 follow a pattern per component: a base key (for example "Boot"), a
        /// "PackageVersion" key and a "Version" key, each a separate entry.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reads the "Boot" component label; its version labels are the next two properties.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_Boot {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.Boot", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_BootPackageVersion {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.BootPackageVersion", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_BootVersion {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.BootVersion", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same three-key layout as the Boot group, for "Firmware".
        /// </summary>
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_Firmware {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.Firmware", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_FirmwarePackageVersion {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.FirmwarePackageVersion", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_FirmwareVersion {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.FirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        /// "GUI" has only a base key in this class, with no PackageVersion or Version entries
        /// beside it.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_GUI {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.GUI", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same three-key layout, for "Instrument"; its PackageVersion key is written as two joined
        /// literals below.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_Instrument {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.Instrument", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_InstrumentPackageVersion {
            get {
                // The two literals are compile-time constants joined into one key before the call,
                // so the lookup uses "…InstalledSoftwarePackages.InstrumentPackageVersion" plus an
                // empty string, which is the same text as the key without the join.
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.InstrumentPackageVersion" +
                        "", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_InstrumentVersion {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.InstrumentVersion", resourceCulture);
            }
        }
        
        /// <summary>
        /// SoftwareProduct and SoftwareVersion are paired keys without a base "Software" entry
        /// beside them.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_SoftwareProduct {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.SoftwareProduct", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_SoftwareVersion {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.SoftwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        /// Same three-key layout, for "SUI".
        /// </summary>
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_SUI {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.SUI", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_SUIPackageVersion {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.SUIPackageVersion", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_InstalledSoftwarePackages_SUIVersion {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwarePackages.SUIVersion", resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate key from "InstalledSoftwarePackages.SoftwareProduct" at 266 despite the
        /// similar name, so the two strings can differ.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_InstalledSoftwareProduct {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.InstalledSoftwareProduct", resourceCulture);
            }
        }
        
        /// <summary>
        /// "LocalModuleId", "ModuleId" and "RemoteModuleId" are three distinct keys; the lookup is
        /// by exact key text, so none of them falls back to another.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_LocalModuleId {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.LocalModuleId", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_ModuleDescription {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.ModuleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        /// These two keys extend "ModuleDescription" at 308 but are looked up independently of it.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_ModuleDescription_CalibrationDate {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.ModuleDescription.CalibrationDate", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_ModuleDescription_HardwareRevision {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.ModuleDescription.HardwareRevision", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_ModuleDetails {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.ModuleDetails", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_ModuleId {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.ModuleId", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Remote" and "RemoteModuleId" are unrelated entries in the table even though one key is
        /// a prefix of the other.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_Remote {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.Remote", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_RemoteModuleId {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.RemoteModuleId", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_RevisionNumber {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.RevisionNumber", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_SerialNumber {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.SerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        /// "SFP", "SFP.SFPPlus" and "SFP.SFPPlusParameters" are three separate entries;
        /// "SFPParameters" at 380 is a fourth key that is not under "SFP.".
        /// </summary>
        public static string ModuleInventory_ModuleInformations_SFP {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.SFP", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_SFP_SFPPlus {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.SFP.SFPPlus", resourceCulture);
            }
        }
        
        public static string ModuleInventory_ModuleInformations_SFP_SFPPlusParameters {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.SFP.SFPPlusParameters", resourceCulture);
            }
        }
        
        /// <summary>
        /// Key is "ModuleInformations.SFPParameters", with no dot between SFP and Parameters,
        /// unlike "SFP.SFPPlusParameters" at 374.
        /// </summary>
        public static string ModuleInventory_ModuleInformations_SFPParameters {
            get {
                return ResourceManager.GetString("ModuleInventory.ModuleInformations.SFPParameters", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Presentation.Message" keys from here to 429 hold texts and titles used when loading
        /// and applying software option keys; each text and its title are stored as separate
        /// entries.
        /// </summary>
        public static string ModuleInventory_Presentation_Message_LoadSoftwareOptionKeyConfiguration {
            get {
                return ResourceManager.GetString("ModuleInventory.Presentation.Message.LoadSoftwareOptionKeyConfiguration", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Presentation_Message_LoadSoftwareOptionKeyConfiguration_KeyConfiguration {
            get {
                // The two literals join at compile time into
                // "…LoadSoftwareOptionKeyConfiguration.KeyConfiguration", so the key is looked up
                // as one whole string.
                return ResourceManager.GetString("ModuleInventory.Presentation.Message.LoadSoftwareOptionKeyConfiguration.KeyConfigurati" +
                        "on", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Presentation_Message_SoftwareOptionActivated {
            get {
                return ResourceManager.GetString("ModuleInventory.Presentation.Message.SoftwareOptionActivated", resourceCulture);
            }
        }
        
        /// <summary>
        /// The failure and success texts for applying a key are distinct entries, so a missing
        /// translation for one does not affect the other.
        /// </summary>
        public static string ModuleInventory_Presentation_Message_SoftwareOptionKeyApplicationFailed {
            get {
                return ResourceManager.GetString("ModuleInventory.Presentation.Message.SoftwareOptionKeyApplicationFailed", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Presentation_Message_SoftwareOptionKeyApplicationSuccessful {
            get {
                return ResourceManager.GetString("ModuleInventory.Presentation.Message.SoftwareOptionKeyApplicationSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        /// The message title keys sit one level deeper under "Message.Title", separate from the
        /// message bodies above.
        /// </summary>
        public static string ModuleInventory_Presentation_Message_Title_InvalidKey {
            get {
                return ResourceManager.GetString("ModuleInventory.Presentation.Message.Title.InvalidKey", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Presentation_Message_Title_KeySuccessfullyLoaded {
            get {
                return ResourceManager.GetString("ModuleInventory.Presentation.Message.Title.KeySuccessfullyLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Presentation.Message.Title.SoftwareOptions" is a separate key from
        /// "Title.SoftwareOptions" at 891 and "Abbreviate.Title.SoftwareOptions" at 121.
        /// </summary>
        public static string ModuleInventory_Presentation_Message_Title_SoftwareOptions {
            get {
                return ResourceManager.GetString("ModuleInventory.Presentation.Message.Title.SoftwareOptions", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys from here to 507 use the "SoftwareOption." prefix without the "A300" segment.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_AvailableOptions {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.AvailableOptions", resourceCulture);
            }
        }
        
        /// <summary>
        /// Category keys keep underscores inside the key text, e.g. "Data_Over_SONET_SDH"; the
        /// property name copies them and turns only the dots into underscores.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Category_Advanced_Functions {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Category.Advanced_Functions", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Category_Data_Over_SONET_SDH {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Category.Data_Over_SONET_SDH", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Category_DSn_PDH {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Category.DSn_PDH", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Category_Feature {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Category.Feature", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Category_Interface {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Category.Interface", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Category_Network {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Category.Network", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Category_Next_Generation {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Category.Next_Generation", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Category_OTN {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Category.OTN", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Category_Rate {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Category.Rate", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Category_SONET_SDH {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Category.SONET_SDH", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Configuration.LoadKey" and "Configuration.SoftwareOptionKey" are separate labels under
        /// the same prefix.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Configuration_LoadKey {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Configuration.LoadKey", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Configuration_SoftwareOptionKey {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Configuration.SoftwareOptionKey", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unprefixed description keys run from here to 843; "SK-1000M-E", "SK-1000M-O" and
        /// "SK-100M-O-AP" also appear with the A300 prefix at 55, 61 and 67, and each pair is read
        /// from two different entries.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Description_SK_1000M_E {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-1000M-E", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_1000M_O {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-1000M-O", resourceCulture);
            }
        }
        
        /// <summary>
        /// "SK-100M-E-AP" has no A300-prefixed property in this class, unlike "SK-100M-O-AP" at 67.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Description_SK_100M_E_AP {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-100M-E-AP", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_100M_O_AP {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-100M-O-AP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key segment begins "SK-10M", which maps to the property suffix "SK_10M_E_AP" by
        /// replacing each dash with an underscore.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Description_SK_10M_E_AP {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-10M-E-AP", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_155M {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-155M", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_2488M {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-2488M", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_2ND_PORT {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-2ND-PORT", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_40G {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-40G", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_622M {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-622M", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_802_3AH {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-802-3AH", resourceCulture);
            }
        }
        
        /// <summary>
        /// The dash inside "8510-1" also becomes an underscore, so the property name ends
        /// "SK_8510_1".
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Description_SK_8510_1 {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-8510-1", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_8510_2 {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-8510-2", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_9953M {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-9953M", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_ADV_FILTERS {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-ADV-FILTERS", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_DEEP_CHAN {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-DEEP-CHAN", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_DS1_FDL {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-DS1-FDL", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_DS3_FEAC {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-DS3-FEAC", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_DSn {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-DSn", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_DUALRX {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-DUALRX", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_EEoS {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-EEoS", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_EoOTN {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-EoOTN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "SK-FC-*X" keys differ only in their numeric part; each is a separate entry, and the
        /// order of properties follows the alphabetical order of their key text.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Description_SK_FC_10X {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-FC-10X", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_FC_1X {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-FC-1X", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_FC_2X {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-FC-2X", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_FC_4X {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-FC-4X", resourceCulture);
            }
        }
        
        /// <summary>
        /// "SK-FC1oS" and "SK-FC2oS" have no dash before the digit, unlike the "SK-FC-1X" style
        /// keys above, so the exact spelling must match when adding translations.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Description_SK_FC1oS {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-FC1oS", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_FC2oS {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-FC2oS", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_FRAME_ANALYZER {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-FRAME-ANALYZER", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_G747 {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-G747", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_GE1oS {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-GE1oS", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_GEoS {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-GEoS", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_GFP_F {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-GFP-F", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_GFP_T {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-GFP-T", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_HO_VCAT {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-HO-VCAT", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_INTR_THRU {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-INTR-THRU", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_IPTV_MAXSTREAM {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-IPTV-MAXSTREAM", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_IPTV_MON {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-IPTV-MON", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_LCAS {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-LCAS", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_LO_VCAT {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-LO-VCAT", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_MPLS {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-MPLS", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_ODUMUX {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-ODUMUX", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_OTU1 {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-OTU1", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_OTU2 {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-OTU2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Resource lookups are case-sensitive by default, so the lowercase "e" in "SK-OTU2-1e-2e"
        /// must match exactly in every culture file.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Description_SK_OTU2_1e_2e {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-OTU2-1e-2e", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_OTU3 {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-OTU3", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_PBB_TE {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-PBB-TE", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_PDH {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-PDH", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_SDH {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-SDH", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_SMARTMODE {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-SMARTMODE", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_SONET {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-SONET", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key already mixes a dash and an underscore ("SK-T1E1-D_I"), and both become
        /// underscores in the property name, so the key cannot be recovered from the name alone.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Description_SK_T1E1_D_I {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-T1E1-D_I", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_TCM {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-TCM", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_TCP_THPUT {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-TCP-THPUT", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_Description_SK_THRUMODE {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-THRUMODE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last of the unprefixed descriptions; the keys after it hold error messages and titles.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_Description_SK_X86 {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.Description.SK-X86", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two "ErrorMessage" keys are separate entries, so a key-format error and a loading
        /// error can show different text.
        /// </summary>
        public static string ModuleInventory_SoftwareOption_ErrorMessage_InvalidSoftwareKeyFormat {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.ErrorMessage.InvalidSoftwareKeyFormat", resourceCulture);
            }
        }
        
        public static string ModuleInventory_SoftwareOption_ErrorMessage_LoadingKeyError {
            get {
                return ResourceManager.GetString("ModuleInventory.SoftwareOption.ErrorMessage.LoadingKeyError", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two "Title.Ftb200" keys are separate entries from the plain
        /// "Title.ModuleInformations" at 879 and from the software titles at 157 and 885.
        /// </summary>
        public static string ModuleInventory_Title_Ftb200_ModuleInformations {
            get {
                return ResourceManager.GetString("ModuleInventory.Title.Ftb200.ModuleInformations", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Title_Ftb200_SoftwarePackage {
            get {
                return ResourceManager.GetString("ModuleInventory.Title.Ftb200.SoftwarePackage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The "Title.*" keys from here to 903 are looked up the same way as every other property,
        /// with the shared Culture.
        /// </summary>
        public static string ModuleInventory_Title_HardwareOptions {
            get {
                return ResourceManager.GetString("ModuleInventory.Title.HardwareOptions", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Title_ModuleInformations {
            get {
                return ResourceManager.GetString("ModuleInventory.Title.ModuleInformations", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Title_SoftwareInformation {
            get {
                return ResourceManager.GetString("ModuleInventory.Title.SoftwareInformation", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Title_SoftwareOptions {
            get {
                return ResourceManager.GetString("ModuleInventory.Title.SoftwareOptions", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Title.SystemInfo" and "Title.SystemInformation" are two keys with no fallback between
        /// them, so each needs its own entry in every culture.
        /// </summary>
        public static string ModuleInventory_Title_SystemInfo {
            get {
                return ResourceManager.GetString("ModuleInventory.Title.SystemInfo", resourceCulture);
            }
        }
        
        public static string ModuleInventory_Title_SystemInformation {
            get {
                return ResourceManager.GetString("ModuleInventory.Title.SystemInformation", resourceCulture);
            }
        }

        /// <summary>
        /// Holds the same text as the StringTable attribute argument on the class. Being static
        /// readonly rather than const, its value is read at run time, so other assemblies see a
        /// change without being recompiled, which would not hold for a const.
        /// </summary>
        public static readonly string ID = "ModuleInventory";
    }
}
