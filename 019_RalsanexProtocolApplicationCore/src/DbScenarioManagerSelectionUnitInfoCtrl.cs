/*
 * Controls the scenario manager's selection unit info model. When the model is initialized to
 * defaults, it fills the image, test application category and priority index from the constructor
 * parameters. Everything else is left to DbSelectionUnitInfoBaseCtrl. The parameter object is
 * passed to the base class and also kept here for default initialization.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;


using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.Application.Core
{
  public class DbScenarioManagerSelectionUnitInfoCtrl : DbSelectionUnitInfoBaseCtrl<DbScenarioManagerSelectionUnitInfo>,
                                                        IDbScenarioManagerSelectionUnitInfoProcessor
  {
    public DbScenarioManagerSelectionUnitInfoCtrl(IDbObjectID dbObjectID, IDbObjectBinaryFormatter<DbScenarioManagerSelectionUnitInfo> binaryFormatter,
                                                  IDbScenarioManagerSelectionUnitInfoCtrlParams selectionUnitInfoCtrlParams, IDbObjectPersistencyDescription persistencyDescription, 
                                                  IClientDbManager clientDbManager)
      :
      base(dbObjectID,
           binaryFormatter,
           selectionUnitInfoCtrlParams,
           persistencyDescription,
           clientDbManager)
    {
      // Kept because OnInitializeModelToDefault reads it, which can happen after construction.
      m_selectionUnitInfoCtrlParams = selectionUnitInfoCtrlParams;
    }

    /// <summary>
    /// Marks each field Readonly before assigning it, so the model reads as holding defaults
    /// rather than unset data.
    /// </summary>
    protected override void OnInitializeModelToDefault()
    {
      Model.Image.State = DataState.Readonly;
      Model.TestApplicationCategory.State = DataState.Readonly;
      Model.PriorityIndex.State = DataState.Readonly;

      // Values are read from the parameters on each default initialization, so they follow
      // whatever the parameter object holds at that time.
      Model.Image.Value = m_selectionUnitInfoCtrlParams.Image;
      Model.TestApplicationCategory.Value = m_selectionUnitInfoCtrlParams.TestApplicationCategory;
      Model.PriorityIndex.Value = m_selectionUnitInfoCtrlParams.PriorityIndex;
    }

    /// <summary>
    /// The same object the base class receives as its control parameters.
    /// </summary>
    readonly IDbScenarioManagerSelectionUnitInfoCtrlParams m_selectionUnitInfoCtrlParams;
  }
}
