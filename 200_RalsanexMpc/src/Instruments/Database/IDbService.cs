/*
 * Declares local database access for devices, measures, test configurations and their wavelength
 * rows, reference powers and app settings. Each entity is looked up by ID or by a key such as
 * serial, custom name, OltsKey, label or name. The AddOrUpdate methods take the entity by ref, so
 * an implementation can replace the caller's reference. The interface is IDisposable, so its owner
 * has to dispose it.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Mpc.Instruments.Models;

namespace Ralsanex.Mpc.Instruments.Database
{
    public interface IDbService : IDisposable
    {
        IDevice SelectDeviceByID(int id);
        IDevice SelectDeviceBySerial(string serial);
        IDevice SelectDeviceByCustomName(string customName);
        void AddOrUpdateDevice(ref IDevice device);

        IMeasure SelectMeasureByID(int id);
        IMeasure SelectMeasureByOltsKey(string oltsKey);
        /// <summary>
        /// Measures are grouped by label: SelectAllLabels lists the groups, and the methods here
        /// read or delete one whole group.
        /// </summary>
        IEnumerable<IMeasure> SelectAllMeasuresByLabel(string label);
        IEnumerable<Label> SelectAllLabels();
        void DeleteAllMeasuresByLabel(string label);
        void AddOrUpdateMeasure(ref IMeasure measure);

        ITestCfg SelectTestCfgByID(int id);
        ITestCfg SelectTestCfgByName(string name);
        IEnumerable<ITestCfg> SelectTestCfgNames();
        void AddOrUpdateTestCfg(ref ITestCfg testCfg);
        void AddOrUpdateTestCfgWvl(ref ITestCfgWvl testCfgWvl);
        void DeleteTestCfgByID(int id);
        void DeleteTestCfgWvlByID(int id);

        /// <summary>
        /// Reference powers are read per device ID, which matches IRefPower.DeviceID.
        /// </summary>
        IEnumerable<IRefPower> SelectRefPowersByDevice(int deviceID);
        void AddOrUpdateRefPower(ref IRefPower refPower);

        IEnumerable<IAppSetting> SelectAllAppSettings();
        IAppSetting SelectAppSettingByID(int id);
        IAppSetting SelectAppSettingByName(string name);
        void AddOrUpdateAppSetting(ref IAppSetting appSetting);
    }
}
