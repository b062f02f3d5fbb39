namespace Ralsanex.Protocol.Application.Core
{
	using Ralsanex.Kernos.Framework.Core;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Instrument.DatabaseTypes;

	/// <summary>
	/// 	Provide a concrete implementation of the IDbReportGenerationModelCtrl.
	/// </summary>
	public sealed class DbReportGenerationModelCtrl : DbObjectController<IDbReportGenerationModel, DbReportGenerationModel>, IDbReportGenerationModelCtrl
	{
		#region Constructor

		/// <summary>
		/// 	Initializes a new instance of the <see cref="DbReportGenerationModelCtrl" /> class.
		/// </summary>
		/// <param name = "dbObjectID">The ID of the DbObject.</param>
		/// <param name = "binaryFormatter">The binary formatter.</param>
		/// <param name = "persistencyDescription">Describe the DbObject.</param>
		/// <param name = "clientDbManager">The client database manager.</param>
		public DbReportGenerationModelCtrl(IDbObjectID dbObjectID, IDbObjectBinaryFormatter<DbReportGenerationModel> binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager)
			: base(dbObjectID, binaryFormatter, persistencyDescription, clientDbManager)
		{
		}
		#endregion
		
		#region IDbReportGenerationModelCtrl Members
        
		/// <summary>
		/// 	See interface comments.
		/// </summary>
		public void GenerateReport()
		{
			// Report generation can only start from the editable state.
			Guard.ThrowIfFalse(Model.State == ObjectState.Editable, new System.ApplicationException("Model is not currently editable !!"));
			// A request already in progress is rejected rather than queued.
			Guard.ThrowIfTrue(Model.GenerateReport.Value, new System.ApplicationException("Already in process of generating the report !!"));

			// Observers first see the model read-only with the flag set, marking generation as in
			// progress.
			SwitchStatesToReadonly();
			Model.GenerateReport.Value = true;
			RaiseObjectChanged();
			
			// Both changes are raised one after the other within this call, so observers see a
			// true then false pulse and must act on the first notification.
			SwitchStatesToEditable();
			Model.GenerateReport.Value = false;
			RaiseObjectChanged();
		}
		#endregion
		
		private void SwitchStatesToEditable()
		{
			Model.GenerateReport.State = DataState.Editable;
			Model.State                = ObjectState.Editable;
		}
		
		private void SwitchStatesToReadonly()
		{
			Model.GenerateReport.State = DataState.Readonly;
			Model.State                = ObjectState.Readonly;
		}
		
		#region DbObjectController<IDbReportGenerationModel,DbReportGenerationModel> Members
		
		/// <summary>
		/// 	See base class for details.
		/// </summary>
		/// <remarks>
		/// 	Tasks:
		///     - initialize all attributes to their default value.
		/// </remarks>
		protected override void InitializeModelToDefault()
		{
			// Resets to editable with no generation pending.
			SwitchStatesToEditable();
			Model.GenerateReport.Value = false;
		}
		#endregion
	}
}
