using System.Threading.Tasks;
using Ralsanex.Opm.AppSettings;
using Ralsanex.Opm.AppSettings.Repositories;

namespace Ralsanex.Opm.Devices.Connection
{
    public class DeviceRepository : IDeviceRepository
    {
        private const string LastConnectedDeviceId = "LastConnectedDevice";
        private readonly IAppSettingRepository _appSettingRepository;

        public DeviceRepository(IAppSettingRepository appSettingRepository)
        {
            _appSettingRepository = appSettingRepository;
        }

        public async Task<DeviceInfo> GetLastConnectedDevice()
            => (await _appSettingRepository.GetById<DeviceInfo>(LastConnectedDeviceId, null)).Value;

        public Task SaveLastConnectedDevice(DeviceInfo deviceInfo)
            => _appSettingRepository.Save(new AppSetting<DeviceInfo> { Id = LastConnectedDeviceId, Value = deviceInfo });
    }
}
