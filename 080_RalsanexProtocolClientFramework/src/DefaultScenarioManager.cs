/*
 * Wraps one model publisher and one unit presentation and drives both through a shared lifecycle:
 * initialize, activate, deactivate, uninitialize. Start-up steps touch the publisher first and the
 * presentation second, and shutdown steps run in the reverse order. It has no sub-units, so the
 * sub-unit calls do nothing.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	/// <summary>
	/// 
	/// </summary>
	internal sealed class DefaultScenarioManager : IDefaultScenarioManager
	{
		//
		#region Constructor(s)

		/// <summary>
		/// 
		/// </summary>
		public DefaultScenarioManager (OrganizationID defaultScenarioManagerID, IModelPublisher defaultScenarioManagerModelPublisher, IUnitPresentation defaultScenarioManagerUnitPresentation)
		{
			Guard.ThrowIfParamNull (defaultScenarioManagerID, "defaultScenarioManagerID");
			Guard.ThrowIfParamNull (defaultScenarioManagerModelPublisher, "defaultScenarioManagerModelPublisher");
			Guard.ThrowIfParamNull (defaultScenarioManagerUnitPresentation, "defaultScenarioManagerUnitPresentation");

			m_modelPublisher = defaultScenarioManagerModelPublisher;
			m_unitPresentation = defaultScenarioManagerUnitPresentation;
		}

		#endregion


		//
		#region IDefaultScenarioManager Implementation(s)

		/// <summary>
		/// 
		/// </summary>
		public void Initialize ()
		{
			m_modelPublisher.Initialize ();
			m_unitPresentation.Initialize ();
		}

		/// <summary>
		/// 
		/// </summary>
		public void Uninitialize ()
		{
			// Reverse of Initialize: the presentation is torn down before the publisher, which was
			// set up first.
			m_unitPresentation.Uninitialize ();
			m_modelPublisher.Uninitialize ();
		}

		/// <summary>
		/// 
		/// </summary>
		public void Activate ()
		{
			m_modelPublisher.Activate ();
			m_unitPresentation.Activate ();

			// Set only after both Activate calls return, so an exception in either one leaves
			// IsActivated false.
			IsActivated = true;
		}

		/// <summary>
		/// 
		/// </summary>
		public void Deactivate ()
		{
			// Cleared before either Deactivate call, so IsActivated already reads false while the
			// two parts are being deactivated.
			IsActivated = false;

			m_unitPresentation.Deactivate ();
			m_modelPublisher.Deactivate ();
		}

		/// <summary>
		/// 
		/// </summary>
		public bool IsActivated
		{
			get;
			private set;
		}

		/// <summary>
		/// 
		/// </summary>
		public void InitializeSubUnits ()
		{
			// Default ScenarioManagers don't have sub controllers.
		}

		/// <summary>
		/// 
		/// </summary>
		public void UninitializeSubUnits ()
		{
			// Default ScenarioManagers don't have sub controllers.
		}

		#endregion


		//
		#region Private Fields

		private readonly IModelPublisher m_modelPublisher;
		private readonly IUnitPresentation m_unitPresentation;

		#endregion
	}
}
