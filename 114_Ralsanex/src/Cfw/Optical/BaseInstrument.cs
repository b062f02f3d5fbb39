/*
 * Abstract base for instruments whose children are processes: the constructor runs
 * CreateAllProcesses once and copies what it adds into allProcesses, which GetInnerChildren
 * returns to the composite base.
 */
using System.Collections.Generic;

namespace Ralsanex.Cfw.Optical
{
	public abstract class BaseInstrument : BaseCompositeComponent, IInstrument
	{
        protected IList<IComponent> allProcesses;

		protected BaseInstrument(IFramework framework)
			: base(framework, null)
		{
            this.allProcesses = new List<IComponent>();

            List<IProcess> processes = new List<IProcess>();
            // This runs inside the base constructor, before any subclass constructor body, so
            // overrides cannot rely on fields set there.
            CreateAllProcesses(processes);

            foreach (IProcess current in processes)
                this.allProcesses.Add(current);
		}

        protected abstract void CreateAllProcesses(List<IProcess> processes);
        public abstract IProcess Initialize { get;}

        public abstract IProcess SelfTest { get; }

        public abstract IProcess Close { get; }

        protected override IList<IComponent> GetInnerChildren()
        {
            return allProcesses;
        }
	}
}
