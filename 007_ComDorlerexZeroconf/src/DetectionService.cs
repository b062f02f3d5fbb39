/*
 * Finds network services through the Zeroconf resolver and converts each resolved host into the
 * program's own Host and Service objects. The first Detect overload keeps scanning until every
 * expected IP address has answered or the clamped retry count runs out. The second Detect overload
 * passes its retry settings straight to the resolver. DetectAllServices browses domains first and
 * then resolves them. Every path builds its results through CreateHost, which calls CreateService
 * for each service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zeroconf;

namespace Com.Dorlerex.Zeroconf
{
    public class DetectionService
    {
        /// <summary>
        /// Detects services for which we know the expected IP addresses.
        /// </summary>
        /// <param name="serviceName">The Zerconf service name we are looking for (e.g., "_zpsfirst._tcp.local.)</param>
        /// <param name="expectedIpAddresses">The expected IP addresses of the instances which provide this service</param>
        /// <param name="retriesOnLoss">number of times to retry if expected instances don't yet show in the scan. 
        /// Retry cannot be less than 1 and not more than 5</param>
        /// <returns>The list of services hosts</returns>
        public static async Task<IList<Host>> Detect(string serviceName, List<string> expectedIpAddresses, 
            TimeSpan scanTime, int retriesOnLoss = 1)
        {
            #region parameters verifications
            
            if (expectedIpAddresses == null)
            {
                throw new ArgumentNullException("expectedIpAddresses");
            }

            if (retriesOnLoss < 1)
            {
                retriesOnLoss = 1;
            }
            else if (retriesOnLoss > 5)
            {
                retriesOnLoss = 5;
            }
            #endregion
            
            // Distinct stops ToDictionary from throwing on repeated addresses; a null value marks
            // an address not yet seen.
            var detected = expectedIpAddresses.Distinct()
                .ToDictionary(s => s, ap => (IZeroconfHost) null);
            int loops = 0;
            // The bound is inclusive, so the loop can scan retriesOnLoss + 1 times; after clamping
            // that is 2 to 6 scans, for example 2 when retriesOnLoss is 1.
            for (int i = 0; i <= retriesOnLoss; i++)
            {
                loops++;
                var found = await ZeroconfResolver.ResolveAsync(serviceName, scanTime, retryDelayMilliseconds: 2000);
                foreach (var zeroconfHost in found)
                {
                    // The indexer also adds hosts whose address was not expected, so they appear
                    // in the result too; a later scan replaces an earlier entry for the same
                    // address.
                    detected[zeroconfHost.IPAddress] = zeroconfHost;
                }

                // Stops early once no entry is null, which includes every expected address.
                if (detected.Values.All(v => v != null))
                {
                    break;
                }

            }
            
            var res =  new List<Host>();
            foreach (var keyValuePair in detected)
            {
                // Expected addresses that never answered are skipped, so the result can be shorter
                // than the expected list.
                if (keyValuePair.Value != null)
                {
                    res.Add(CreateHost(keyValuePair.Value));
                }
            }

            return res;
        }

        public static async Task<IList<Host>> DetectAllServices()
        {
            // The keys of the browse results become the service names, which are resolved together
            // with the resolver's default timing.
            var serviceNames = 
                (await ZeroconfResolver.ResolveAsync(
                    (await ZeroconfResolver.BrowseDomainsAsync()).Select(g => g.Key))).Select(z => CreateHost(z));

            return serviceNames.ToList();
        }
        
        public static async Task<IList<Host>> Detect(string serviceName, TimeSpan scanTime = default, int retries = 2, int retryDelaymsec = 2000)
        {
            return (await ZeroconfResolver.ResolveAsync(serviceName, scanTime,  retries, retryDelaymsec))
                    .Select(r => CreateHost(r)).ToList();
        }

        private static Host CreateHost(IZeroconfHost host)
        {
            return new Host()
            {
                Name = host.DisplayName,
                IpAddresses = host.IPAddresses != null ? new List<string>(host.IPAddresses) : null,
                Services = host.Services.Select(s => CreateService(s.Value)).ToList()
            };
        }

        private static Service CreateService(IService service)
        {
            var res = new Service(service.Name, service.Port);
            // Properties holds several dictionaries, and every key/value pair from each of them is
            // passed to SetValue in order.
            foreach (var dictionary in service.Properties)
            {
                foreach (var valuePair in dictionary)
                {
                    res.SetValue(valuePair.Key, valuePair.Value);
                }
            }

            return res;
        }
    }
}
