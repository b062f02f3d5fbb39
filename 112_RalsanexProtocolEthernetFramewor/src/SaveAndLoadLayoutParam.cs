using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// Database implementation for the save and load layout parameters.
    /// </summary>
    internal class SaveAndLoadLayoutParam : ISaveAndLoadLayoutParam, ILayoutParameterProvider
    {
        #region Constructor

        /// <summary>
        /// Constructor for the SaveAndLoadLayoutParam.
        /// </summary>
        /// <param name="saveAndLoadButtonAction">Action which is launched when the save and load button is clicked.</param>
        public SaveAndLoadLayoutParam(SaveAndLoadButtonAction saveAndLoadButtonAction)
        {
            // Null is rejected only here; the public setter still accepts null afterwards.
            Guard.ThrowIfParamNull(saveAndLoadButtonAction, "saveAndLoadButtonAction");
            SaveAndLoadAction = saveAndLoadButtonAction;
        }

        #endregion

        #region ISaveAndLoadLayoutParam

        /// <summary>
        /// Action which is launched when the save and load button is clicked.
        /// </summary>
        public SaveAndLoadButtonAction SaveAndLoadAction { get; set; }

        #endregion
    }
}
