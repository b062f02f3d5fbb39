/*
 * Controller for a padding-settings database object that holds two valid lists of T50Padding
 * values, one for 16-byte entries and one for 64-byte entries. On factory default it gives both
 * lists the same two choices and marks the lists and the object Editable. The two setters then
 * each change one list's current value, raising an object-changed notification only when the value
 * differs. Both setters refuse to run once the controller is disposed.
 */
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;

using System;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	#region DbTraceLabelPaddingSettingsCtrl

	internal class DbTraceLabelPaddingSettingsCtrl : DbObjectController<IDbTracesLabelsPaddingSettings, DbTracesLabelsPaddingSettings>, IDbTracesLabelsPaddingSettingsCtrl
    {
        #region Constructor

		public DbTraceLabelPaddingSettingsCtrl(IDbObjectID modelObjectID, IDbObjectBinaryFormatter<DbTracesLabelsPaddingSettings> binaryFormatter, IDbObjectTextFormatter<DbTracesLabelsPaddingSettings> textFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, IDbPersistableModelManager persistableModelManager, IDbSaveAndLoadModelManager saveAndLoadModelManager)
			: base(modelObjectID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager, saveAndLoadModelManager)
		{}

		/// <summary>
		/// Both lists are filled before the object is marked Editable, so a factory default
		/// object always offers both padding choices.
		/// </summary>
		protected override void InitializeModelToDefault()
		{
			FillT50PaddingList(Model.PaddingFor16Bytes);
			FillT50PaddingList(Model.PaddingFor64Bytes);

			Model.State = ObjectState.Editable;
		}

		/// <summary>
		/// Shared by both padding lists, so both offer the same choices in the same order: Null
		/// first, then Space.
		/// </summary>
		private static void FillT50PaddingList(DbDataValidList<T50Padding> list)
		{
			list.AvailableList.Add(T50Padding.Null);
			list.AvailableList.Add(T50Padding.Space);
			list.State = DataState.Editable;
		}

		#endregion

		#region public methods

		public void SetCurrentPaddingFor16Bytes(T50Padding t50Padding)
		{
			// The guard throws an ApplicationException before anything is written, so the model of
			// a disposed controller is never changed through this setter.
			Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Trying to modify a disposed object !"));
            // The comparison comes first so that setting the value already held raises no
            // ObjectChanged. For example, setting Space while Space is current does nothing.
            if (Model.PaddingFor16Bytes.Value != t50Padding)
			{
				Model.PaddingFor16Bytes.Value = t50Padding;
				RaiseObjectChanged();
			}
		}

		/// <summary>
		/// Follows the same rules as the 16-byte setter but works on the 64-byte list. Changing one
		/// value never touches the other.
		/// </summary>
		public void SetCurrentPaddingFor64Bytes(T50Padding t50Padding)
		{
			Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Trying to modify a disposed object !"));
			if (Model.PaddingFor64Bytes.Value != t50Padding)
			{
				Model.PaddingFor64Bytes.Value = t50Padding;
				RaiseObjectChanged();
			}
		}

		#endregion
    }

	#endregion
}
