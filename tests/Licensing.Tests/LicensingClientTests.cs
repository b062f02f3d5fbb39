using System;
using Ralsanex.Kernos.Licensing;
using Ralsanex.Kernos.Licensing.Data;
using Ralsanex.Kernos.Licensing.Extensions;
using Ralsanex.Kernos.Licensing.Trial;
using Ralsanex.Kernos.SoftwareOptions;
using Xunit;

namespace Licensing.Tests
{
    /// <summary>
    /// The clients' jobs against the licensing service stand-in, which refuses them all.
    /// </summary>
    [Collection("Licensing service")]
    public class LicensingClientTests
    {
        [Fact]
        public void TrialGetStartAndSetAreRefusedByTheService()
        {
            using (ITrial trial = TrialFactory.GetTrialManager())
            {
                Assert.Throws<ExecutionUnauthorizedException>(() => trial.GetTrialInformation(3));
                Assert.Throws<ExecutionUnauthorizedException>(() => trial.StartTrial(3, TimeSpan.FromDays(30)));
                Assert.Throws<ExecutionUnauthorizedException>(() => trial.SetTrial(new LicensingDocument()));
            }
        }

        [Fact]
        public void OptionManagerIsRefusedItsSubscription()
        {
            // The option client subscribes to notifications before any read or key, so the refusal comes first.
            Assert.Throws<ExecutionUnauthorizedException>(() => ManagementFactory.GetManager());
        }

        [Fact]
        public void TrialRenewalIsRefusedAtThePlatformIdentification()
        {
            ITrialExtensions renewal = ExtensionsFactory.GetTrialExtensions();
            Assert.Throws<ExecutionUnauthorizedException>(() => renewal.GetTrial(3, "user", "password"));
        }
    }
}
