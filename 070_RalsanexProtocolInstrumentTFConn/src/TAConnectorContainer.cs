/*
 * Groups the test applications of one connector setup, taking its direction from the supplied test
 * feature. The constructor registers each single application and each element of the lane arrays
 * with the base container through AddApplication. The properties then fetch the active application
 * back by the static name each type defines, and cast it to the expected type. Two registrations
 * share the TAElectricalConnectorRx type, so they are told apart only by their main and auxiliary
 * names. Lane properties return a new list on each read, so changes made to that list do not
 * affect the container.
 */
using System.Linq;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Instrument.TFConnector
{
	/// <summary>
	/// Adds typed accessors over the name-keyed lookups of TestAppContainer.
	/// </summary>
	internal class TAConnectorContainer : TestAppContainer, ITAConnectorContainer
	{
		/// <summary>
		/// testFeature is used only for its Direction, which is passed to the base container.
		/// </summary>
		public TAConnectorContainer(TAOpticalConnectorTx opticalConnectorTx,
			TAOpticalConnectorRx opticalConnectorRx,
			TAElectricalConnectorTx electricalConnectorTx,
			TAElectricalConnectorRx electricalConnectorRx,
			TAElectricalConnectorRx electricalConnectorAuxiliaryRx,
			TAOpticLaneTx[] opticLanesTx,
			TAOpticLaneRx[] opticLanesRx,
			TAOpticLaneControllerTx opticLaneControllerTx,
			TAOpticLaneControllerRx opticLaneControllerRx,
			TAAuiLaneTx[] auiLanesTx,
			TAAuiLaneRx[] auiLanesRx,
			TAAuiLaneControllerTx auiLaneControllerTx,
			TAAuiLaneControllerRx auiLaneControllerRx,
			TACfp cfp,
			TAMdioControl mdio,
			TAMultiLaneOpticSetup multiLaneOpticSetup, ITestFeature testFeature)
			: base(testFeature.Direction)
		{
			AddApplication(opticalConnectorTx);
			AddApplication(opticalConnectorRx);
			AddApplication(electricalConnectorTx);
			AddApplication(electricalConnectorRx);
			// This is the same type as the main Rx application, so it only stays distinct from it
			// because it was built with the auxiliary name.
			AddApplication(electricalConnectorAuxiliaryRx);
			AddApplication(cfp);
			AddApplication(mdio);
			AddApplication(multiLaneOpticSetup);

			// Each lane in the array is registered one by one, an empty array adds nothing, and a
			// null array throws in foreach.
			foreach (TAOpticLaneRx p_taLaneRx in opticLanesRx)
			{
				AddApplication(p_taLaneRx);
			}
			foreach (TAOpticLaneTx p_taLaneTx in opticLanesTx)
			{
				AddApplication(p_taLaneTx);
			}
			AddApplication(opticLaneControllerTx);
			AddApplication(opticLaneControllerRx);

			foreach (TAAuiLaneRx p_taLaneRx in auiLanesRx)
			{
				AddApplication(p_taLaneRx);
			}
			foreach (TAAuiLaneTx p_taLaneTx in auiLanesTx)
			{
				AddApplication(p_taLaneTx);
			}
			AddApplication(auiLaneControllerTx);
			AddApplication(auiLaneControllerRx);

		}

		public TAOpticalConnectorTx OpticalConnectorTx
		{
			// If the active application under this name has another type, the cast throws an
			// InvalidCastException, and a null result passes through as null.
			get { return (TAOpticalConnectorTx)GetActiveApplication(TAOpticalConnectorTx.Name); }
		}
		public TAOpticalConnectorRx OpticalConnectorRx
		{
			get { return (TAOpticalConnectorRx)GetActiveApplication(TAOpticalConnectorRx.Name); }
		}
		public TAElectricalConnectorTx ElectricalConnectorTx
		{
			get { return (TAElectricalConnectorTx)GetActiveApplication(TAElectricalConnectorTx.Name); }
		}
		public TAElectricalConnectorRx ElectricalConnectorRx
		{
			// MainName and AuxiliaryName choose between the two Rx instances that were registered
			// above.
			get { return (TAElectricalConnectorRx)GetActiveApplication(TAElectricalConnectorRx.MainName); }
		}
		public TAElectricalConnectorRx ElectricalConnectorAuxiliaryRx
		{
			get { return (TAElectricalConnectorRx)GetActiveApplication(TAElectricalConnectorRx.AuxiliaryName); }
		}

      public TACfp Cfp
      {
          get { return (TACfp)GetActiveApplication(TACfp.Name); }
      }
      public TAMdioControl Mdio
		{
          get { return (TAMdioControl)GetActiveApplication(TAMdioControl.Name); }
		}
          public TAMultiLaneOpticSetup MultiLaneOpticSetup
		{
			get { return (TAMultiLaneOpticSetup)GetActiveApplication(TAMultiLaneOpticSetup.Name); }
		}
		public System.Collections.Generic.List<TAOpticLaneTx> OpticLanesTx
		{
			// Cast<T> runs while the list is being filled, so a wrong-typed entry throws here, and
			// each read builds a separate copy.
			get { return new System.Collections.Generic.List<TAOpticLaneTx>(GetActiveApplications(TAOpticLaneTx.Name).Cast<TAOpticLaneTx>()); }
		}
		public System.Collections.Generic.List<TAOpticLaneRx> OpticLanesRx
		{
			get { return new System.Collections.Generic.List<TAOpticLaneRx>(GetActiveApplications(TAOpticLaneRx.Name).Cast<TAOpticLaneRx>()); }
		}
		public TAOpticLaneControllerTx OpticLaneControllerTx
		{
			get { return (TAOpticLaneControllerTx)GetActiveApplication(TAOpticLaneControllerTx.Name); }
		}
		public TAOpticLaneControllerRx OpticLaneControllerRx
		{
			get { return (TAOpticLaneControllerRx)GetActiveApplication(TAOpticLaneControllerRx.Name); }
		}
		public System.Collections.Generic.List<TAAuiLaneTx> AuiLanesTx
		{
			get { return new System.Collections.Generic.List<TAAuiLaneTx>(GetActiveApplications(TAAuiLaneTx.Name).Cast<TAAuiLaneTx>()); }
		}
		public System.Collections.Generic.List<TAAuiLaneRx> AuiLanesRx
		{
			get { return new System.Collections.Generic.List<TAAuiLaneRx>(GetActiveApplications(TAAuiLaneRx.Name).Cast<TAAuiLaneRx>()); }
		}
		public TAAuiLaneControllerTx AuiLaneControllerTx
		{
			get { return (TAAuiLaneControllerTx)GetActiveApplication(TAAuiLaneControllerTx.Name); }
		}
		public TAAuiLaneControllerRx AuiLaneControllerRx
		{
			get { return (TAAuiLaneControllerRx)GetActiveApplication(TAAuiLaneControllerRx.Name); }
		}
	}
}
