/*
 * Stream persistency options for Kafka: a server list, SSL CA, key and certificate locations with
 * a password, an authentication key, and an auto-polling switch with a PollForSync function;
 * copyable through ICopy of its own type.
 */
using System.Collections.Generic;
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IKafkaPersistencyOptions : IStreamPersistencyOptions, ICopy<IKafkaPersistencyOptions>
    {
        List<string> KafkaServers { get; set; }
        string SSLCaLocation { get; set; }
        string SSLKeyLocation { get; set; }
        string SSLCertificateLocation { get; set; }
        string SSLPassword { get; set; }
        bool EnableAutoPolling { get; set; }
        string AuthenticationKey { get; set; }
        Func<bool> PollForSync { get; set; }
        
    }
}
