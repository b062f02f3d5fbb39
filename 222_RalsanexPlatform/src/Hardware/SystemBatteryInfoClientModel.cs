namespace Ralsanex.Platform.Hardware
{
    using Ralsanex.Platform.Hardware.Wcf;

    /// <summary>
    /// Model of information for the current state of the system battery.
    /// </summary>
    internal class SystemBatteryInfoClientModel : ISystemBatteryInfo
    {
        /// <summary>
        /// Copies every field once; the model is a snapshot and does not follow later changes in
        /// the service.
        /// </summary>
        public SystemBatteryInfoClientModel (SystemBatteryInfoWcf sytemBatteryInfoWcfModel)
        {
            this.ACOnline = sytemBatteryInfoWcfModel.ACOnline;
            this.BatteryCharging = sytemBatteryInfoWcfModel.BatteryCharging;
            this.BatteryLife = sytemBatteryInfoWcfModel.BatteryLife;
            this.BatteryLifetime = sytemBatteryInfoWcfModel.BatteryLifetime;
            this.Current = sytemBatteryInfoWcfModel.Current;
            this.FullyCharged = sytemBatteryInfoWcfModel.FullyCharged;
            this.NumberOfBatteries = sytemBatteryInfoWcfModel.NumberOfBatteries;
        }

        /// <summary>
        /// Gets a value indicating if the module is connected to an AC power source.
        /// </summary>
        public bool ACOnline
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating if the battery is currently charging.
        /// </summary>
        public bool BatteryCharging
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the percentage of battery life remaining in the form of a whole number ranging from 0 to 100.
        /// </summary>
        public int BatteryLife
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the approximate amount of time in seconds remaining on the battery if the OS is able to estimate.
        /// </summary>
        public int BatteryLifetime
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the current consumption of the batteries.
        /// </summary>
        public int Current
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating if the batteries are fully charged.
        /// </summary>
        public bool FullyCharged
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the quantity of batteries.
        /// </summary>
        public int NumberOfBatteries
        {
            get;
            private set;
        }
    }
}
