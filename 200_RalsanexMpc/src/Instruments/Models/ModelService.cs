/*
 * Builds new model objects for devices, measures, reference powers, test configurations and app
 * settings, and every one gets ID -1. Enum arguments are stored as their int values in the Type,
 * Kind and Mode fields. The class implements six factory interfaces, so the same construction
 * rules apply whichever interface a caller holds.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Mpc.Instruments.Database.Tables;
using Ralsanex.Mpc.Instruments.Optical;

namespace Ralsanex.Mpc.Instruments.Models
{
    /// <summary>
    /// Model factory
    /// </summary>
    internal sealed class ModelService : IModelService, IDeviceFactory, IMeasureFactory, IRefPowerFactory, ITestCfgFactory, IAppSettingFactory
    {
        /// <summary>
        /// Name of the configuration built by CreateDefaultTestCfg.
        /// </summary>
        public const string DefaultTestCfgName = "Default";

        /// <summary>
        /// Format "N" gives 32 lowercase hex digits with no hyphens, and each call gives a new
        /// value.
        /// </summary>
        public string CreateNewOltsKey() {
            return Guid.NewGuid().ToString("N");
        }

        public IDevice CreateDevice(string serial, DetectorKind kind)
        {
            return new Device
            {
                ID          = -1,
                Serial      = serial,
                Type        = (int)kind,
                CustomName  = string.Empty
            };
        }

        /// <summary>
        /// Same shape as CreateDevice, but with serial "Unknown" and kind DetectorKind.Unknown.
        /// </summary>
        public IDevice CreateDefaultDevice()
        {
            return new Device
            {
                ID = -1,
                Serial = "Unknown",
                Type = (int)DetectorKind.Unknown,
                CustomName = string.Empty
            };
        }

        /// <summary>
        /// Readings and limits start as NaN rather than 0, and the timestamp is UTC at creation, so
        /// an unset reading stays distinguishable from a real 0 reading.
        /// </summary>
        public IMeasure CreateDefaultMeasure()
        {
            return new Measure
            {
                ID          = -1,
                OltsKey     = string.Empty,
                DateTime    = DateTime.UtcNow,
                DeviceID    = -1,
                Kind        = (int)DetectorKind.Unknown,
                Mode        = (int)KernosPMMeasureMode.AbsolutePower,
                Wvl         = 0,
                Power       = double.NaN,
                RefPower    = double.NaN,
                MinFail     = double.NaN,
                MaxFail     = double.NaN
            };
        }

        /// <summary>
        /// The mode is absolute power and RefPower is NaN. A fail limit of exactly 0 is stored as
        /// NaN, so minFail 0 and maxFail 15 give MinFail NaN and MaxFail 15. NaN inputs stay NaN
        /// because NaN == 0 is false.
        /// </summary>
        public IMeasure CreatePowerMeasure(DateTime dateTime, int deviceID, DetectorKind kind, int wvl, double power, double minFail, double maxFail)
        {
            return new Measure
            {
                ID          = -1,
                OltsKey     = string.Empty,
                DateTime    = dateTime,
                DeviceID    = deviceID,
                Kind        = (int)kind,
                Mode        = (int)KernosPMMeasureMode.AbsolutePower,
                Wvl         = wvl,
                Power       = power,
                RefPower    = double.NaN,
                MinFail     = minFail == 0 ? double.NaN : minFail,
                MaxFail     = maxFail == 0 ? double.NaN : maxFail
            };
        }

        /// <summary>
        /// Unlike CreatePowerMeasure, the fail limits are stored unchanged, so a limit of 0 stays
        /// 0. The mode is InsertionLoss and refPower is kept.
        /// </summary>
        public IMeasure CreateLossMeasure(DateTime dateTime, int deviceID, DetectorKind kind, int wvl, double power, double refPower, double minFail, double maxFail)
        {
            return new Measure
            {
                ID          = -1,
                OltsKey     = string.Empty,
                DateTime    = dateTime,
                DeviceID    = deviceID,
                Kind        = (int)kind,
                Mode        = (int)KernosPMMeasureMode.InsertionLoss,
                Wvl         = wvl,
                Power       = power,
                RefPower    = refPower,
                MinFail     = minFail,
                MaxFail     = maxFail
            };
        }

        public IRefPower CreateRefPower(int deviceID, int wvl, double value)
        {
            return new RefPower
            {
                ID = -1,
                DeviceID = deviceID,
                Wvl = wvl,
                Value = value
            };
        }

        /// <summary>
        /// Each call creates its own empty Wavelengths list, so adding wavelengths to one
        /// configuration never changes another.
        /// </summary>
        public ITestCfg CreateDefaultTestCfg()
        {
            return new TestCfg
            {
                ID          = -1,
                Name        = DefaultTestCfgName,
                Mode        = (int)KernosPMMeasureMode.Undefined,
                Wavelengths = new List<ITestCfgWvl>()
            };
        }

        public ITestCfg CreateTestCfg(string name, KernosPMMeasureMode mode)
        {
            return new TestCfg
            {
                ID          = -1,
                Name        = name,
                Mode        = (int)mode,
                Wavelengths = new List<ITestCfgWvl>()
            };
        }

        public IAppSetting CreateAppSetting(string name, string value)
            => new AppSetting { ID = -1, Name = name, Value = value };
    }
}
