/*
 * SQLite row holding one wavelength's loss and power limits within a test configuration, linked to
 * it by CfgID. Each of the four limits has an enable bit packed into the Flags int column. The
 * Enabled properties read and set those bits through IsFlagEnabled and UpdateFlags. The
 * WhenEnabled properties return the limit when its bit is set and NaN when it isn't. Only ID
 * through Flags are stored; the other properties are computed.
 */
using System;
using SQLite;
using Ralsanex.Mpc.Instruments.Models;

namespace Ralsanex.Mpc.Instruments.Database.Tables
{
    [Table("TestCfgWvl")]
    public class TestCfgWvl : ITestCfgWvl
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public int CfgID { get; set; }
        /// <summary>
        /// When a configuration is updated, DbService matches existing rows to incoming ones by
        /// this value, so it should be unique within one CfgID.
        /// </summary>
        public int Wvl { get; set; }
        public double MinLoss { get; set; }
        public double MaxLoss { get; set; }
        public double MinPower { get; set; }
        public double MaxPower { get; set; }
        /// <summary>
        /// Holds the TestCfgWvlFlags bits as an int so SQLite can store it; the Enabled properties
        /// below read and change single bits.
        /// </summary>
        public int Flags { get; set; }
        //
        // IgnoreAttr properties 'flagged getter and setter'
        //
        [Ignore]
        public bool MinLossEnabled 
        {
            get => IsFlagEnabled(TestCfgWvlFlags.MinLossEnabled);
            set => UpdateFlags(value, TestCfgWvlFlags.MinLossEnabled);
        }

        [Ignore]
        public bool MaxLossEnabled
        {
            get => IsFlagEnabled(TestCfgWvlFlags.MaxLossEnabled);
            set => UpdateFlags(value, TestCfgWvlFlags.MaxLossEnabled);
        }

        [Ignore]
        public bool MinPowerEnabled
        {
            get => IsFlagEnabled(TestCfgWvlFlags.MinPowerEnabled);
            set => UpdateFlags(value, TestCfgWvlFlags.MinPowerEnabled);
        }

        [Ignore]
        public bool MaxPowerEnabled
        {
            get => IsFlagEnabled(TestCfgWvlFlags.MaxPowerEnabled);
            set => UpdateFlags(value, TestCfgWvlFlags.MaxPowerEnabled);
        }

        //
        // IgnoreAttr properties 'when enabled only'
        //
        [Ignore]
        public double MinLossWhenEnabled
        {
            // NaN is used instead of zero, which could be a real limit; any comparison with NaN is
            // false, so callers must test for it explicitly.
            get => (!MinLossEnabled) ? double.NaN : MinLoss;
        }

        [Ignore]
        public double MaxLossWhenEnabled
        {
            get => (!MaxLossEnabled) ? double.NaN : MaxLoss;
        }

        [Ignore]
        public double MinPowerWhenEnabled
        {
            get => (!MinPowerEnabled) ? double.NaN : MinPower;
        }

        [Ignore]
        public double MaxPowerWhenEnabled
        {
            get => (!MaxPowerEnabled) ? double.NaN : MaxPower;
        }

        //
        // Internal methods
        //
        private void UpdateFlags(bool enabled, TestCfgWvlFlags flags)
        {
            // OR sets the given bits, and AND with the complement clears them; other bits are
            // kept, and setting a bit that is already set changes nothing.
            var typedFlags = (TestCfgWvlFlags)Flags;
            if (enabled)
            {
                typedFlags |= flags;
            }
            else
            {
                typedFlags &= ~flags;
            }
            Flags = (int)typedFlags;
        }

        private bool IsFlagEnabled(TestCfgWvlFlags flags) 
        { 
            // True if any of the given bits is set, so a combined mask would return true when only
            // one of its bits is on.
            return (Flags & (int)flags) != 0; 
        }
    }
}
