/*
 * Base for simulated GATT services: each subclass fills the shared characteristic list in Init,
 * and lookups are answered from that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ralsanex.Opm.Simulators;
using Plugin.BLE.Abstractions.Contracts;

namespace Ralsanex.Ppm.Simulators
{
    internal abstract class SimulatorService : IService
    {
		protected readonly List<SimulatorCharacteristic> _chars = new List<SimulatorCharacteristic>();

		/// <summary>
		/// Init runs inside this constructor, before the derived constructor body. Derived fields
		/// assigned there, such as a serializer, are still unset during registration, though field
		/// initializers have already run.
		/// </summary>
		protected SimulatorService(SimulatorDevice sim)
        {
            Device = sim;
            Init();
        }
        protected abstract void Init();

        public virtual Guid Id { get; }
        public virtual string Name { get; }
        public bool IsPrimary => false;
        public IDevice Device { get; }

        public void Dispose()
        {
        }

        /// <summary>
        /// First throws when no characteristic has the given id.
        /// </summary>
        public virtual Task<ICharacteristic> GetCharacteristicAsync(Guid id)
        {
            return Task.FromResult((ICharacteristic) _chars.First(x => x.Id == id));
        }
        public virtual Task<IReadOnlyList<ICharacteristic>> GetCharacteristicsAsync()
        {
            return Task.FromResult((IReadOnlyList<ICharacteristic>) _chars.Cast<ICharacteristic>().ToList());
        }
    }
}
