using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

using Ralsanex.Mpc.Instruments.Database.Tables;
using Ralsanex.Mpc.Instruments.Models;
using Ralsanex.Common.Database;


namespace Ralsanex.Mpc.Instruments.Database
{
    /// <summary>
    /// Owns one SQLite connection for the app's lifetime; every public method assumes Dispose has
    /// not been called, since _db is null afterwards.
    /// </summary>
    class DbService : IDbService, IDisposable
    {
        #region private members

        private readonly string _dbPath;
        private SQLiteConnection _db;

        #endregion

        #region constructors

        /// <summary>
        /// Initial database service.
        /// </summary>
        /// <param name="helperSvc">Databse helper.</param>
        public DbService(IDbHelperService helperSvc)
        {
            // remove database versions of no use
            helperSvc.RemoveDatabase("MpcData.db3");
            // Older database files are deleted rather than migrated, so their data is not carried
            // into the new file.
            helperSvc.RemoveDatabase("MpcDatav1.db3");
            // create and open a new connection
            _dbPath = helperSvc.GetLocalDatabasePath("MpcDatav2.db3");
            // CreateTable only adds missing tables and columns, so running this on every start
            // keeps existing rows.
            _db = helperSvc.CreateDatabaseConnection(_dbPath);
            // create all tables
            _db.CreateTable<Device>();
            // Measure rows are not tied to Device by a key; they are grouped by Label only.
            _db.CreateTable<Measure>();
            _db.CreateTable<TestCfg>();
            // Wavelength rows link to their configuration through CfgID, which is not enforced by
            // SQLite, so deletes must clear them by hand.
            _db.CreateTable<TestCfgWvl>();
            _db.CreateTable<RefPower>();
            _db.CreateTable<AppSetting>();
        }

        #endregion

        #region IDisposable support

        /// <summary>
        /// Dispose database connection.
        /// </summary>
        public void Dispose()
        {
            if (_db != null)
            {
                _db.Close();
                _db.Dispose();
                _db = null;
            }
            GC.SuppressFinalize(this);
        }

        #endregion

        #region IDbService region

        #region device

        /// <summary>
        /// Select a device by its database ID.
        /// </summary>
        /// <param name="id">Device database ID.</param>
        /// <returns>Instrument model device metadata.</returns>
        public IDevice SelectDeviceByID(int id)
        {
            return _db.Find<Device>(id);
        }

        /// <summary>
        /// Select a device by its serial number.
        /// </summary>
        /// <param name="serial">Device serial number.</param>
        /// <returns>Instrument model device metadata.</returns>
        public IDevice SelectDeviceBySerial(string serial)
        {
            return _db.Table<Device>().FirstOrDefault(d => d.Serial == serial);
        }

        /// <summary>
        /// Select a device by its custom low-level name.
        /// </summary>
        /// <param name="customName">Device low-level custom name.</param>
        /// <returns>Instrument model device metadata.</returns>
        public IDevice SelectDeviceByCustomName(string customName)
        {
            return _db.Table<Device>().FirstOrDefault(d => d.CustomName == customName);
        }

        /// <summary>
        /// Add or update a device.
        /// </summary>
        /// <param name="device">Device to be acted on.</param>
        public void AddOrUpdateDevice(ref IDevice device)
        {
            Device dev = device as Device;
            // A new object has ID 0, which AutoIncrement never assigns, so Find returns null and
            // the row is inserted; Insert then writes the new key back into dev.ID.
            if (_db.Find<Device>(dev.ID) != null) // update
                _db.Update(dev);
            else // insert
                _db.Insert(dev);
        }

        #endregion

        #region measure

        /// <summary>
        /// Select a measure by database ID.
        /// </summary>
        /// <param name="id">Measure database ID.</param>
        /// <returns>Measure model.</returns>
        public IMeasure SelectMeasureByID(int id)
        {
            return _db.Find<Measure>(id);
        }

        /// <summary>
        /// Select a measure by its statistics key from the Toolkit.
        /// </summary>
        /// <param name="oltsKey">Measure statistics key from the Toolkit.</param>
        /// <returns>Measure model.</returns>
        public IMeasure SelectMeasureByOltsKey(string oltsKey)
        {
            return _db.Table<Measure>().FirstOrDefault(m => m.OltsKey == oltsKey);
        }

        /// <summary>
        /// Select all measures by their label.
        /// </summary>
        /// <param name="label">Measure label.</param>
        /// <returns>Measure models enumeration.</returns>
        public IEnumerable<IMeasure> SelectAllMeasuresByLabel(string label)
        {
            // Newest first; the query runs lazily each time the result is enumerated.
            return _db.Table<Measure>().Where(m => m.Label == label).OrderByDescending(m => m.DateTime);
        }

        /// <summary>
        /// Select all measurement labels.
        /// </summary>
        /// <returns>Labels enumeration.</returns>
        public IEnumerable<Label> SelectAllLabels()
        {
            // The alias maps the column onto Label.Name; a null label comes back as one entry with
            // a null Name.
            return _db.Query<Label>("SELECT DISTINCT Label as Name from Measure ORDER BY Label");
        }

        /// <summary>
        /// Delete all measures of the specified instrument.
        /// </summary>
        /// <param name="label">Measure label.</param>
        public void DeleteAllMeasuresByLabel(string label)
        {
            // select all measures of the instrument to be deleted
            var measures = SelectAllMeasuresByLabel(label);
            // delete those measures
            if (measures != null)
            {
                // Enumerating runs the query here, before any row is deleted, so the deletes do
                // not disturb the result being read.
                foreach (var measure in measures)
                {
                    _db.Delete<Measure>(measure.ID);
                }
            }
        }

        /// <summary>
        /// Add or update a measure.
        /// </summary>
        /// <param name="measure">Measure to be acted on.</param>
        public void AddOrUpdateMeasure(ref IMeasure measure)
        {
            Measure msr = measure as Measure;
            if (_db.Find<Measure>(msr.ID) != null) // update
                _db.Update(msr);
            else // insert
                _db.Insert(msr);
        }

        #endregion

        #region test cfg 

        /// <summary>
        /// Select a test configuration by database ID.
        /// </summary>
        /// <param name="id">Test configuration database ID.</param>
        /// <returns>Test configuration model.</returns>
        public ITestCfg SelectTestCfgByID(int id)
        {
            var cfg = _db.Find<TestCfg>(id);
            // Wavelengths are stored in their own table, so they must be loaded after the
            // configuration; a missing configuration stays null.
            FillTestCfgWavelengths(cfg);
            return cfg;
        }

        /// <summary>
        /// Select a test configuration by its name.
        /// </summary>
        /// <param name="name">Test configuration name.</param>
        /// <returns>Test configuration model.</returns>
        public ITestCfg SelectTestCfgByName(string name)
        {
            var cfg = _db.Table<TestCfg>().FirstOrDefault(c => c.Name == name);
            FillTestCfgWavelengths(cfg);
            return cfg;
        }

        /// <summary>
        /// Select all test configuration names.
        /// </summary>
        /// <returns>Test configuration models enumeration, with name only.</returns>
        public IEnumerable<ITestCfg> SelectTestCfgNames()
        {
            // Wavelengths are not loaded here, so Wavelengths is null on these results.
            return _db.Table<TestCfg>().OrderBy(c => c.Name);
        }

        /// <summary>
        /// Add or update a test configuration.
        /// </summary>
        /// <param name="testCfg">Test configuration to be acted on.</param>
        public void AddOrUpdateTestCfg(ref ITestCfg testCfg)
        {
            var cfg = testCfg as TestCfg;
            if (_db.Find<TestCfg>(cfg.ID) != null) // update
            {
                _db.Update(cfg);
                // Snapshot of the stored wavelengths; entries still left after the loop are rows
                // no longer in the configuration.
                var oldWvls = GetTestCfgWavelengthsList(cfg.ID);
                if (cfg.Wavelengths != null)
                {
                    for (int i = 0; i < cfg.Wavelengths.Count; i++)
                    {
                        var wvl = cfg.Wavelengths[i] as TestCfgWvl;
                        wvl.CfgID = cfg.ID; // ensure reference is in place
                        // Rows are matched by wavelength value, not by ID, so a caller's edited
                        // object keeps the existing row key.
                        var old = oldWvls.FirstOrDefault(w => w.Wvl == wvl.Wvl);
                        if (old != null)
                        {
                            // keep id and update
                            wvl.ID = old.ID;
                            _db.Update(wvl);
                            // remove from wavelengths to be discarded
                            oldWvls.Remove(old);
                        }
                        else
                        {
                            // new wavelength to be inserted
                            _db.Insert(wvl);
                        }
                    }
                }
                // delete unused wavelengths
                foreach (var old in oldWvls)
                {
                    // A null Wavelengths list deletes every stored wavelength of this
                    // configuration.
                    DeleteTestCfgWvlByID(old.ID);
                }
            }
            else // insert
            {
                // Insert fills cfg.ID, which the wavelength rows below need as their CfgID.
                _db.Insert(cfg);
                if (cfg.Wavelengths != null)
                {
                    foreach (TestCfgWvl wvl in cfg.Wavelengths)
                    {
                        wvl.CfgID = cfg.ID; // ensure reference is in place
                        _db.Insert(wvl);
                    }
                }
            }
        }

        /// <summary>
        /// Add or update a wavelength test configuration.
        /// </summary>
        /// <param name="testCfgWvl">Test configuration wavelength to be acted on.</param>
        public void AddOrUpdateTestCfgWvl(ref ITestCfgWvl testCfgWvl)
        {
            var cfgWvl = testCfgWvl as TestCfgWvl;
            // Only one row per configuration and wavelength is kept: a new entry replaces the
            // existing one rather than adding a duplicate.
            if (_db.Find<TestCfgWvl>(cfgWvl.ID) != null) // update
                _db.Update(cfgWvl);
            else
            {
                // search for same wavelength to be replaced
                TestCfgWvl sameCfgWvl = FindSameTestCfgWavelength(cfgWvl) as TestCfgWvl;
                if (sameCfgWvl != null)
                {
                    // remove so it is not with multiple wavelengths
                    _db.Delete(sameCfgWvl);
                }
                // insert
                _db.Insert(cfgWvl);
            }
        }

        /// <summary>
        /// Delete a test configuration.
        /// </summary>
        /// <param name="id">Test configuration database ID.</param>
        public void DeleteTestCfgByID(int id)
        {
            // Child wavelength rows are removed first so none are left pointing at a deleted
            // configuration.
            var cfgs = GetTestCfgWavelengthsList(id);
            foreach (var cfg in cfgs)
            {
                DeleteTestCfgWvlByID(cfg.ID);
            }
            _db.Delete<TestCfg>(id);
        }

        /// <summary>
        /// Delete a test configuration wavelength.
        /// </summary>
        /// <param name="id">Test configuration wavelength database ID.</param>
        public void DeleteTestCfgWvlByID(int id)
        {
            _db.Delete<TestCfgWvl>(id);
        }

        #endregion

        #region reference power

        /// <summary>
        /// Select all reference powers of the specified device.
        /// </summary>
        /// <param name="deviceID">Device database ID.</param>
        /// <returns>References power models enumeration.</returns>
        public IEnumerable<IRefPower> SelectRefPowersByDevice(int deviceID)
        {
            // Lazy query; each enumeration reads the table again.
            return _db.Table<RefPower>().Where(p => p.DeviceID == deviceID);
        }

        /// <summary>
        /// Add or update a reference power configuration.
        /// </summary>
        /// <param name="refPower">Reference powe configuration to be acted on.</param>
        public void AddOrUpdateRefPower(ref IRefPower refPower)
        {
            RefPower typedRef = refPower as RefPower;
            if (_db.Find<RefPower>(typedRef.ID) != null) // update
                _db.Update(typedRef);
            else // insert
                _db.Insert(typedRef);
        }

        #endregion

        #region kersight application settings

        /// <summary>
        /// Get all application settings.
        /// </summary>
        /// <returns>Enumeration of application settings.</returns>
        public IEnumerable<IAppSetting> SelectAllAppSettings()
        {
            return _db.Table<AppSetting>();
        }

        /// <summary>
        /// Get an application setting by ID.
        /// </summary>
        /// <param name="id">Application setting ID.</param>
        /// <returns>Application setting if found.</returns>
        public IAppSetting SelectAppSettingByID(int id)
        {
            return _db.Find<AppSetting>(id);
        }

        /// <summary>
        /// Get an application setting by name.
        /// </summary>
        /// <param name="name">Application setting name</param>
        /// <returns>Application setting if found.</returns>
        public IAppSetting SelectAppSettingByName(string name)
        {
            return _db.Table<AppSetting>().FirstOrDefault(s => s.Name == name);
        }

        /// <summary>
        /// Add or update a application setting.
        /// </summary>
        /// <param name="appSetting">Application setting to be acted on.</param>
        public void AddOrUpdateAppSetting(ref IAppSetting appSetting)
        {
            // Settings are unique by Name: a new setting with an existing name replaces the stored
            // row and gets a new ID.
            var appSettingData = appSetting as AppSetting;
            // if has ID update is simple
            if (_db.Find<AppSetting>(appSettingData.ID) != null)
            {
                _db.Update(appSettingData);
                return;
            }
            // other case search for setting to be updated
            var sameAppSetting = SelectAppSettingByName(appSettingData.Name);
            if (sameAppSetting != null)
            {
                // Only the first row with this name is removed; the new row is then the one later
                // lookups find first.
                _db.Delete<AppSetting>(sameAppSetting.ID);
            }
            // insert
            _db.Insert(appSettingData);
        }

        #endregion
        #region private helpers
        /// <summary>
        /// Fill a TestCfg object field lists.
        /// </summary>
        /// <param name="testCfg">TestCfg object to be acted on.</param>
        private void FillTestCfgWavelengths(TestCfg testCfg)
        {
            if (testCfg != null)
            {
                testCfg.Wavelengths = new List<ITestCfgWvl>();
                // Order of wavelengths follows the table, not the wavelength value.
                var wvls = _db.Table<TestCfgWvl>().Where(w => w.CfgID == testCfg.ID);
                foreach (var wvl in wvls)
                {
                    testCfg.Wavelengths.Add(wvl);
                }
            }
        }

        /// <summary>
        /// Get all test configuration wavelengths of the specified test configuration ID.
        /// </summary>
        /// <param name="testCfgID">Test configuration ID.</param>
        /// <returns>List os test configuration wavelengths</returns>
        private List<TestCfgWvl> GetTestCfgWavelengthsList(int testCfgID)
        {
            return _db.Table<TestCfgWvl>().Where(w => w.CfgID == testCfgID).ToList();
        }

        /// <summary>
        /// Find a test configuration wavelength with same CfgID and Wvl.
        /// </summary>
        /// <param name="testCfgWvl">Test configuration wavelength to be acted on.</param>
        /// <returns></returns>
        private ITestCfgWvl FindSameTestCfgWavelength(TestCfgWvl testCfgWvl)
        {
            ITestCfgWvl cfgWvl = null;
            if (testCfgWvl != null)
            {
                cfgWvl = _db.Table<TestCfgWvl>()
                    .FirstOrDefault(w => w.CfgID == testCfgWvl.CfgID && w.Wvl == testCfgWvl.Wvl);
            }
            return cfgWvl;
        }
        #endregion

        #endregion
    }
}
