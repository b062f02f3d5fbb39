/*
 * Defines the shared vocabulary of the IP service protocol: the kinds of message, numbered
 * exception categories grouped into ranges by area, and the callback type a server invokes for
 * each accepted connection.
 */
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace Ralsanex.Kernos.Licensing.IpServiceCommunication
{
    /// <summary>
    /// Members carry no explicit values, so each takes its declaration position starting at zero,
    /// and inserting one shifts every later value.
    /// </summary>
    public enum MessageType
    {
        Subscribe,
        Unsubscribe,
        Quit,
        ApplyOptionsKey,
        GetOptions,
        GetOptionsResult,
        RefreshOptionsCache,
        SuccessResult,
        ExceptionResult,
        UpdatedOptionsNotification,
        GetTrialInformation,
        GetTrialInformationResult,
        StartTrial,
        SetTrial,
        GetPlatformId,
        GetPlatformIdResult
    }

    public enum MessageDataExceptionType
    {
        // Software Options
        SoftwareOptionsInvalidKey                   = 0,
        SoftwareOptionsInvalidSerialNumber          = 1,
        SoftwareOptionsUnknownOptions               = 2,

        // Licensing
        LicensingDocumentCorrupted                  = 1000,
        LicensingSystemVersionNotSupported          = 1001,
        LicensingPlatformNotSupported               = 1002,
        LicensingStorage                            = 1003,
        LicensingUnknownDocumentType                = 1004,
        LicensingUnknownKey                         = 1005,
        LicensingExecutionUnauthorized              = 1006,
        LicensingInvalidKey                         = 1007,
        LicensingInvalidSerialNumber                = 1008,
        
        
        // system exceptions
        SystemArgumentException                     = 50000,
        SystemNotImplementedException               = 50001,

        Unknown                                     = 100000 // this is assumed to later in the sequence than all other exception types
    }

    /// <summary>
    /// TcpServer calls this once per accepted client and accepts another only while it returns
    /// true; the endpoint is disposed as soon as the handler returns.
    /// </summary>
    public delegate bool NewConnectionHandler(Endpoint endpoint);
}
