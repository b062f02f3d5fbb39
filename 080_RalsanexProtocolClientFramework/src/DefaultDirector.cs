/*
 * Fallback director that pairs one model publisher with one unit presentation and runs their
 * lifecycles together. Set-up goes publisher then presentation, and teardown goes presentation
 * then publisher. It holds no sub-units, so both sub-unit calls do nothing.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	internal sealed class DefaultDirector
		: IDefaultDirector
	{
		private readonly IModelPublisher m_modelPublisher;
		private readonly IUnitPresentation m_unitPresentation;

		public DefaultDirector(OrganizationID defaultDirectorID, IModelPublisher defaultDirectorModelPublisher, IUnitPresentation defaultDirectorUnitPresentation)
		{
			Guard.ThrowIfParamNull(defaultDirectorID, "defaultDirectorID");
			Guard.ThrowIfParamNull(defaultDirectorModelPublisher, "defaultDirectorModelPublisher");
			Guard.ThrowIfParamNull(defaultDirectorUnitPresentation, "defaultDirectorUnitPresentation");

			m_modelPublisher = defaultDirectorModelPublisher;
			m_unitPresentation = defaultDirectorUnitPresentation;
		}

		#region IInitializable Members

		public void Initialize()
		{
			((IInitializable) m_modelPublisher).Initialize();
			((IInitializable) m_unitPresentation).Initialize();
		}

		public void Uninitialize()
		{
			((IInitializable)m_unitPresentation).Uninitialize();
			((IInitializable) m_modelPublisher).Uninitialize();
		}

		#endregion

		#region IActivable Members

		public void Activate()
		{
			((IActivable)m_modelPublisher).Activate();
			((IActivable)m_unitPresentation).Activate();
			
			// Raised only after both parts have activated.
			IsActivated = true;
		}

		public void Deactivate()
		{
			// Cleared before the parts are deactivated, unlike ClientUnit, which clears its flag
			// after its teardown steps.
			IsActivated = false;

			((IActivable)m_unitPresentation).Deactivate();
			((IActivable)m_modelPublisher).Deactivate();
		}

		public bool IsActivated { get; private set; }

		#endregion

		#region IClientUnitController Members

		/// <summary>
		/// Nothing to do, because this class holds no sub-units.
		/// </summary>
		public void InitializeSubUnits()
		{
		}

		public void UninitializeSubUnits()
		{
		}

		#endregion
	}
}
