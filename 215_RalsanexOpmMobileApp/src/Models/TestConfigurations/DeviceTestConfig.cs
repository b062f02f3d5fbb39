/*
 * Abstract base for a test configuration shown against a connected device, holding three bindable
 * flags: stored on device, applied on device and applicable on device. Changing either of the
 * first two recomputes the third through the subclass's UpdateIsApplicableOnDevice. Each subclass
 * therefore owns the applicability rule, while change notification comes from BindableObject.
 */
using System;
using System.Threading.Tasks;

using Ralsanex.Common.Models;
using Ralsanex.Opm.TestConfigurations;

namespace Ralsanex.Opm.MobileApp.Models.TestConfigurations
{
    public abstract class DeviceTestConfig : BindableObject, IDeviceTestConfig
    {
        protected DeviceTestConfig(Boolean isStoredOnDevice = false)
        {
            IsStoredOnDevice = isStoredOnDevice;
            IsAppliedOnDevice = false;
        }

        public Boolean IsStoredOnDevice
        {
            get { return Get<Boolean>(); }
            set
            {
                // Recompute only when Set returns true, so assigning the same value again does not
                // rerun the subclass rule.
                if (Set(value))
                {
                    UpdateIsApplicableOnDevice();
                }
            }
        }

        public Boolean IsAppliedOnDevice
        {
            get { return Get<Boolean>(); }
            set
            {
                if (Set(value))
                {
                    UpdateIsApplicableOnDevice();
                }
            }
        }
        
        public Boolean IsApplicableOnDevice
        {
            get { return Get<Boolean>(); }
            protected set { Set(value); }
        }

        public abstract ITestConfig TestConfig { get; }

        protected abstract void UpdateIsApplicableOnDevice();

        public abstract Task ApplyTestConfig();
        
        public abstract Task Delete();
    }
}
