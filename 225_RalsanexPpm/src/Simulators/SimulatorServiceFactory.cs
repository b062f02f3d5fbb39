/*
 * Creates the simulator's GATT services for a device. Every service receives the analyzer and
 * serializer the factory was built with, and the device-information service receives neither. Each
 * call builds a new instance, but the measurement and settings simulators keep their data in
 * static fields, so instances for any device share it.
 */
using Ralsanex.Opm.Simulators;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.Serialization;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Ppm.Simulators
{
	internal class SimulatorServiceFactory : ISimulatorServiceFactory
	{
		private readonly IPpmTestAnalyzer _testAnalyzer;
		private readonly IPpmBinarySerializer _serializer;

		public SimulatorServiceFactory(IPpmTestAnalyzer testAnalyzer, IPpmBinarySerializer serializer)
		{
			_testAnalyzer = testAnalyzer;
			_serializer = serializer;
		}

		public IService CreateDeviceInformationService(SimulatorDevice device)
		{
			return new SimulatorDeviceInformationService(device);
		}
		/// <summary>
		/// Only the live-measurement service is given the test analyzer.
		/// </summary>
		public IService CreateLiveMeasurementService(SimulatorDevice device)
		{
			return new SimulatorLiveMeasurementService(device, _testAnalyzer, _serializer);
		}
		public IService CreateMeasurementService(SimulatorDevice device)
		{
			return new SimulatorMeasurementService(device, _serializer);
		}
		public IService CreateSettingsService(SimulatorDevice device)
		{
			return new SimulatorSettingsService(device, _serializer);
		}
		public IService CreateTestConfigService(SimulatorDevice device)
		{
			return new SimulatorTestConfigService(device, _serializer);
		}
	}
}
