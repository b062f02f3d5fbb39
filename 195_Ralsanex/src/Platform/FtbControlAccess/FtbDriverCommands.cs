// ReSharper disable InconsistentNaming


namespace Ralsanex.Platform.FtbControlAccess
{
    /// <summary>
    /// Holds Win32, SetupAPI and device-control constants together with the driver's control codes.
    /// Every member is a compile-time constant, so each value is inlined where it is used, and
    /// changing one means recompiling its users.
    /// </summary>
    internal static class FtbDriverCommands
    {
        /// <summary>
        /// Win32 system error codes. All are written in decimal except ERROR_IO_PENDING, which is
        /// written in hex: 0x3E5 is 997, one above ERROR_IO_INCOMPLETE.
        /// </summary>
        internal const int ERROR_IO_INCOMPLETE = 996;
        internal const int ERROR_NO_MORE_ITEMS = 259;
        internal const int ERROR_ALREADY_INITIALIZED = 1247;
        internal const int ERROR_IO_PENDING = 0x3E5;
        internal const int ERROR_MORE_DATA = 234;
        internal const int ERROR_INVALID_PARAMETER = 87;
        internal const int ERROR_HANDLE_EOF = 38;
        internal const int ERROR_NOT_ENOUGH_MEMORY = 8;
        internal const int ERROR_SUCCESS = 0;
        internal const int ERROR_INSUFFICIENT_BUFFER = 122;

        /// <summary>
        /// Share-mode values are distinct powers of two so they can be OR-ed together;
        /// FILE_SHARE_READ | FILE_SHARE_WRITE gives 3.
        /// </summary>
        internal const int FILE_SHARE_READ = 0x00000001;
        internal const int FILE_SHARE_WRITE = 0x00000002;
        internal const int FILE_SHARE_DELETE = 0x00000004;

        /// <summary>
        /// File attribute bits, also combinable with OR; 0x10 marks a directory, and 0x80 means no
        /// other attribute applies.
        /// </summary>
        internal const int FILE_ATTRIBUTE_READONLY = 0x00000001;
        internal const int FILE_ATTRIBUTE_HIDDEN = 0x00000002;
        internal const int FILE_ATTRIBUTE_SYSTEM = 0x00000004;
        internal const int FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        internal const int FILE_ATTRIBUTE_ARCHIVE = 0x00000020;
        internal const int FILE_ATTRIBUTE_NORMAL = 0x00000080;
        internal const int FILE_ATTRIBUTE_TEMPORARY = 0x00000100;
        internal const int FILE_ATTRIBUTE_COMPRESSED = 0x00000800;
        internal const int FILE_ATTRIBUTE_OFFLINE = 0x00001000;

        /// <summary>
        /// Filter bits that select which kinds of change are reported; combine them with OR, for
        /// example FILE_NAME | LAST_WRITE = 0x11.
        /// </summary>
        internal const int FILE_NOTIFY_CHANGE_FILE_NAME = 0x00000001;
        internal const int FILE_NOTIFY_CHANGE_DIR_NAME = 0x00000002;
        internal const int FILE_NOTIFY_CHANGE_ATTRIBUTES = 0x00000004;
        internal const int FILE_NOTIFY_CHANGE_SIZE = 0x00000008;
        internal const int FILE_NOTIFY_CHANGE_LAST_WRITE = 0x00000010;
        internal const int FILE_NOTIFY_CHANGE_LAST_ACCESS = 0x00000020;
        internal const int FILE_NOTIFY_CHANGE_CREATION = 0x00000040;
        internal const int FILE_NOTIFY_CHANGE_SECURITY = 0x00000100;

        /// <summary>
        /// Action codes are sequential values, not bits: each reported change carries exactly one
        /// of them, and a rename arrives as an OLD_NAME entry paired with a NEW_NAME entry.
        /// </summary>
        internal const int FILE_ACTION_ADDED = 0x00000001;
        internal const int FILE_ACTION_REMOVED = 0x00000002;
        internal const int FILE_ACTION_MODIFIED = 0x00000003;
        internal const int FILE_ACTION_RENAMED_OLD_NAME = 0x00000004;
        internal const int FILE_ACTION_RENAMED_NEW_NAME = 0x00000005;

        /// <summary>
        /// File-system capability flags, tested with AND against the flags a volume query reports.
        /// </summary>
        internal const int FILE_CASE_SENSITIVE_SEARCH = 0x00000001;
        internal const int FILE_CASE_PRESERVED_NAMES = 0x00000002;
        internal const int FILE_UNICODE_ON_DISK = 0x00000004;
        internal const int FILE_PERSISTENT_ACLS = 0x00000008;
        internal const int FILE_FILE_COMPRESSION = 0x00000010;

        /// <summary>
        /// Creation disposition that opens only an object that already exists. It is a single
        /// value, not a flag, so it is never OR-ed with others.
        /// </summary>
        internal const int OPEN_EXISTING = 3;

        /// <summary>
        /// 0x80000000 is above int.MaxValue, so unchecked is needed to store it in an int. The
        /// result is int.MinValue (-2147483648), which has the same bit pattern a native DWORD
        /// argument expects.
        /// </summary>
        internal const int GENERIC_READ = unchecked((int)0x80000000);
        internal const int GENERIC_WRITE = 0x40000000;
        internal const int GENERIC_EXECUTE = 0x20000000;
        internal const int GENERIC_ALL = 0x10000000;

        /// <summary>
        /// Same unchecked reinterpretation as GENERIC_READ. These flag bits share values with the
        /// GENERIC_* rights, but they belong to a different argument, so the overlap does not
        /// collide.
        /// </summary>
        internal const int FILE_FLAG_WRITE_THROUGH = unchecked((int)0x80000000);
        internal const int FILE_FLAG_OVERLAPPED = 0x40000000;
        internal const int FILE_FLAG_NO_BUFFERING = 0x20000000;
        internal const int FILE_FLAG_RANDOM_ACCESS = 0x10000000;
        internal const int FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000;
        internal const int FILE_FLAG_DELETE_ON_CLOSE = 0x04000000;
        internal const int FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;
        internal const int FILE_FLAG_POSIX_SEMANTICS = 0x01000000;

        internal const int FILE_TYPE_UNKNOWN = 0x0000;
        internal const int FILE_TYPE_DISK = 0x0001;
        internal const int FILE_TYPE_CHAR = 0x0002;
        internal const int FILE_TYPE_PIPE = 0x0003;
        internal const int FILE_TYPE_REMOTE = unchecked((int)0x8000);

        internal const int FILE_VOLUME_IS_COMPRESSED = 0x00008000;

        /// <summary>
        /// Buffering methods and access values that fill the low two bits and bits 14-15 of a
        /// Windows I/O control code; IoCtrlCode below shows how they combine.
        /// </summary>
        internal const int METHOD_BUFFERED = 0;
        internal const int METHOD_IN_DIRECT = 1;
        internal const int METHOD_OUT_DIRECT = 2;
        internal const int METHOD_NEITHER = 3;
        internal const int FILE_ANY_ACCESS = 0;
        /// <summary>
        /// Special access reuses the any-access value 0, so a code built with either one carries no
        /// access bits.
        /// </summary>
        internal const int FILE_SPECIAL_ACCESS = FILE_ANY_ACCESS;
        internal const int FILE_READ_ACCESS = (0x0001);
        internal const int FILE_WRITE_ACCESS = (0x0002);

        /// <summary>
        /// Specific access rights overlap by value: the same bit means read data on a file but list
        /// directory on a directory, so its meaning depends on the kind of object opened.
        /// </summary>
        internal const int FILE_READ_DATA = (0x0001); // file & pipe
        internal const int FILE_LIST_DIRECTORY = (0x0001); // directory
        internal const int FILE_WRITE_DATA = (0x0002); // file & pipe
        internal const int FILE_ADD_FILE = (0x0002); // directory
        internal const int FILE_APPEND_DATA = (0x0004); // file
        internal const int FILE_ADD_SUBDIRECTORY = (0x0004); // directory
        internal const int FILE_CREATE_PIPE_INSTANCE = (0x0004); // named pipe
        internal const int FILE_READ_EA = (0x0008); // file & directory
        internal const int FILE_WRITE_EA = (0x0010); // file & directory
        internal const int FILE_EXECUTE = (0x0020); // file
        internal const int FILE_TRAVERSE = (0x0020); // directory
        internal const int FILE_DELETE_CHILD = (0x0040); // directory
        internal const int FILE_READ_ATTRIBUTES = (0x0080); // all
        internal const int FILE_WRITE_ATTRIBUTES = (0x0100); // all

        /// <summary>
        /// Device-type numbers used as the high word of an I/O control code. They run from 1 to 36
        /// in sequence, with FILE_DEVICE_UNKNOWN written in hex as 0x22, which is 34.
        /// </summary>
        internal const int FILE_DEVICE_BEEP = 1;
        internal const int FILE_DEVICE_CD_ROM = 2;
        internal const int FILE_DEVICE_CD_ROM_FILE_SYSTEM = 3;
        internal const int FILE_DEVICE_CONTROLLER = 4;
        internal const int FILE_DEVICE_DATALINK = 5;
        internal const int FILE_DEVICE_DFS = 6;
        internal const int FILE_DEVICE_DISK = 7;
        internal const int FILE_DEVICE_DISK_FILE_SYSTEM = 8;
        internal const int FILE_DEVICE_FILE_SYSTEM = 9;
        internal const int FILE_DEVICE_INPORT_PORT = 10;
        internal const int FILE_DEVICE_KEYBOARD = 11;
        internal const int FILE_DEVICE_MAILSLOT = 12;
        internal const int FILE_DEVICE_MIDI_IN = 13;
        internal const int FILE_DEVICE_MIDI_OUT = 14;
        internal const int FILE_DEVICE_MOUSE = 15;
        internal const int FILE_DEVICE_MULTI_UNC_PROVIDER = 16;
        internal const int FILE_DEVICE_NAMED_PIPE = 17;
        internal const int FILE_DEVICE_NETWORK = 18;
        internal const int FILE_DEVICE_NETWORK_BROWSER = 19;
        internal const int FILE_DEVICE_NETWORK_FILE_SYSTEM = 20;
        internal const int FILE_DEVICE_NULL = 21;
        internal const int FILE_DEVICE_PARALLEL_PORT = 22;
        internal const int FILE_DEVICE_PHYSICAL_NETCARD = 23;
        internal const int FILE_DEVICE_PRINTER = 24;
        internal const int FILE_DEVICE_SCANNER = 25;
        internal const int FILE_DEVICE_SERIAL_MOUSE_PORT = 26;
        internal const int FILE_DEVICE_SERIAL_PORT = 27;
        internal const int FILE_DEVICE_SCREEN = 28;
        internal const int FILE_DEVICE_SOUND = 29;
        internal const int FILE_DEVICE_STREAMS = 30;
        internal const int FILE_DEVICE_TAPE = 31;
        internal const int FILE_DEVICE_TAPE_FILE_SYSTEM = 32;
        internal const int FILE_DEVICE_TRANSPORT = 33;
        /// <summary>
        /// 0x22 is the device type carried in every IoCtrlCode value below.
        /// </summary>
        internal const int FILE_DEVICE_UNKNOWN = 0x00000022;
        internal const int FILE_DEVICE_VIDEO = 35;
        internal const int FILE_DEVICE_VIRTUAL_DISK = 36;

        /// <summary>
        /// Interface state bits, combinable with OR.
        /// </summary>
        internal const int SPINT_ACTIVE = 0x00000001;
        internal const int SPINT_DEFAULT = 0x00000002;
        internal const int SPINT_REMOVED = 0x00000004;

        /// <summary>
        /// Device-enumeration filter bits that are OR-ed together; for example, PRESENT |
        /// DEVICEINTERFACE = 0x12 limits the set to present devices that expose an interface.
        /// </summary>
        internal const int DIGCF_DEFAULT = (0x00000001); // only valid with DIGCF_DEVICEINTERFACE
        internal const int DIGCF_PRESENT = (0x00000002);
        internal const int DIGCF_ALLCLASSES = (0x00000004);
        internal const int DIGCF_PROFILE = (0x00000008);
        internal const int DIGCF_DEVICEINTERFACE = (0x00000010);

        /// <summary>
        /// Property indexes, not bits: each value selects one property per query, and the sequence
        /// runs from 0 to 0x21 without gaps, including the entries marked unused.
        /// </summary>
        internal const int SPDRP_DEVICEDESC = (0x00000000); // DeviceDesc (R/W)
        internal const int SPDRP_HARDWAREID = (0x00000001); // HardwareID (R/W)
        internal const int SPDRP_COMPATIBLEIDS = (0x00000002); // CompatibleIDs (R/W)
        internal const int SPDRP_UNUSED0 = (0x00000003); // unused
        internal const int SPDRP_SERVICE = (0x00000004); // Service (R/W)
        internal const int SPDRP_UNUSED1 = (0x00000005); // unused
        internal const int SPDRP_UNUSED2 = (0x00000006); // unused
        internal const int SPDRP_CLASS = (0x00000007); // Class (R--tied to ClassGUID)
        internal const int SPDRP_CLASSGUID = (0x00000008); // ClassGUID (R/W)
        internal const int SPDRP_DRIVER = (0x00000009); // Driver (R/W)
        internal const int SPDRP_CONFIGFLAGS = (0x0000000A); // ConfigFlags (R/W)
        internal const int SPDRP_MFG = (0x0000000B); // Mfg (R/W)
        internal const int SPDRP_FRIENDLYNAME = (0x0000000C); // FriendlyName (R/W)
        internal const int SPDRP_LOCATION_INFORMATION = (0x0000000D); // LocationInformation (R/W)
        internal const int SPDRP_PHYSICAL_DEVICE_OBJECT_NAME = (0x0000000E); // PhysicalDeviceObjectName (R)
        internal const int SPDRP_CAPABILITIES = (0x0000000F); // Capabilities (R)
        internal const int SPDRP_UI_NUMBER = (0x00000010); // UiNumber (R)
        internal const int SPDRP_UPPERFILTERS = (0x00000011); // UpperFilters (R/W)
        internal const int SPDRP_LOWERFILTERS = (0x00000012); // LowerFilters (R/W)
        internal const int SPDRP_BUSTYPEGUID = (0x00000013); // BusTypeGUID (R)
        internal const int SPDRP_LEGACYBUSTYPE = (0x00000014); // LegacyBusType (R)
        internal const int SPDRP_BUSNUMBER = (0x00000015); // BusNumber (R)
        internal const int SPDRP_ENUMERATOR_NAME = (0x00000016); // Enumerator Name (R)
        internal const int SPDRP_SECURITY = (0x00000017); // Security (R/W, binary form)
        internal const int SPDRP_SECURITY_SDS = (0x00000018); // Security (W, SDS form)
        internal const int SPDRP_DEVTYPE = (0x00000019); // Device Type (R/W)
        internal const int SPDRP_EXCLUSIVE = (0x0000001A); // Device is exclusive-access
        internal const int SPDRP_CHARACTERISTICS = (0x0000001B); // Device Characteristics (R/W)
        internal const int SPDRP_ADDRESS = (0x0000001C); // Device Address
        internal const int SPDRP_UI_NUMBER_DESC_FORMAT = (0x0000001D); // UiNumberDescFormat (R/W)
        internal const int SPDRP_DEVICE_POWER_DATA = (0x0000001E); // Device Power Data (R)
        internal const int SPDRP_REMOVAL_POLICY = (0x0000001F); // Removal Policy (R)
        internal const int SPDRP_REMOVAL_POLICY_HW_DEFAULT = (0x00000020); // Hardware Removal Policy (R)
        internal const int SPDRP_REMOVAL_POLICY_OVERRIDE = (0x00000021); // Removal Policy Override (RW)

        /// <summary>
        /// Driver control codes follow the Windows CTL_CODE layout (DeviceType &lt;&lt; 16) |
        /// (Access &lt;&lt; 14) | (Function &lt;&lt; 2) | Method, which is why the underlying type
        /// is a 32-bit uint.
        /// </summary>
        internal enum IoCtrlCode : uint
        {
            /// <summary>
            /// Worked example: 0x222005 splits into device type 0x22 (FILE_DEVICE_UNKNOWN), access
            /// 0 (FILE_ANY_ACCESS), function 0x801 and method 1 (METHOD_IN_DIRECT). Every code here
            /// shares the same type, access and method parts and differs only in its function
            /// number.
            /// </summary>
            GetDriverVersion = 0x222005,
            /// <summary>
            /// Codes step by 4 because the function number starts at bit 2, so 0x222009 is function
            /// 0x802.
            /// </summary>
            GetDorlerexCardInfo = 0x222009,
            ScanHardware = 0x22200D,
            GetHardwareList = 0x222011,
            SetUnitsLedState = 0x222015,
            EnableInterrupt = 0x222019,
            SetInterruptButtonEvent = 0x22201D,
            GetInterruptButtonList = 0x222021,
            GetPlatformId = 0x222025,
            GetModuleLedState = 0x222029,
            SetModuleLedState = 0x22202D,
            GetModuleUtilData = 0x222031,
            SetModuleUtilData = 0x222035,
            ResetModule = 0x222039,
            GetHardwareListExt = 0x22203D,
            GetModuleType = 0x222041,
            /// <summary>
            /// Function numbers are not contiguous: after GetModuleType (0x810) the sequence
            /// resumes at 0x814, so a new code must not be derived by counting entries.
            /// </summary>
            ReadModuleByte = 0x222051,
            WriteModuleByte = 0x222055,
            ReadModuleWord = 0x222059,
            WriteModuleWord = 0x22205D,
            ReadModuleDword = 0x222061,
            WriteModuleDword = 0x222065,
            ReadModuleBufferByte = 0x222079,
            WriteModuleBufferByte = 0x22207D,
            ReadModuleBufferWord = 0x222081,
            ReadModuleBufferDoubleWord = 0x222085,
            WriteModuleBufferWord = 0x222089,
            WriteModuleBufferDoubleWord = 0x22208D,
            /// <summary>
            /// Standard and extended EEPROM reads and writes take consecutive function numbers
            /// 0x828 to 0x82B, with each read directly followed by its write.
            /// </summary>
            ReadModuleStandardEeprom = 0x2220A1,
            WriteModuleStandardEeprom = 0x2220A5,
            ReadModuleExtendedEeprom = 0x2220A9,
            WriteModuleExtendedEeprom = 0x2220AD,
            ReadMultipleModuleStandardEeprom = 0x2220B1,
            WriteMultipleModuleStandardEeprom = 0x2220B5,
            GetDetectedMultipleStandardEeprom = 0x2220B9,
            ReadBytesFromModuleFifo = 0x2220C9,
            WriteBytesToModuleFifo = 0x2220CD,
            ReadStringFromModuleFifo = 0x2220D1,
            GetModuleStatusRegister = 0x2220D5,
            ClearModuleFifoOut = 0x2220D9,
            /// <summary>
            /// The interrupt set-up and teardown codes span functions 0x83C to 0x842.
            /// </summary>
            InitModuleInterruptNotify = 0x2220F1,
            InitModuleInterruptFifo = 0x2220F5,
            DeinitModuleInterrupt = 0x2220F9,
            GetModuleInterruptCount = 0x2220FD,
            GetModuleInterruptData = 0x222101,
            ClearModuleInterruptData = 0x222105,
            InitModuleInterruptStatus = 0x222109,
            ClearDataFifo = 0x222119,
            ReadDataFifo = 0x22211D,
            ReadFastFifo = 0x22212D,
            /// <summary>
            /// 0x222131 is function 0x84C, the highest in this set.
            /// </summary>
            WriteFastFifo = 0x222131
        }
    }
}
