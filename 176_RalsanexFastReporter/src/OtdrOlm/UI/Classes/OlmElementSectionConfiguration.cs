/*
 * Holds one process-wide list of grid columns that starts empty and is shared by every caller.
 */
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using Ralsanex.FastReporter.OtdrOlm.UI.User_Control;

namespace Ralsanex.FastReporter.OtdrOlm.UI.Classes
{
    public static class OlmElementSectionConfiguration 
    {
        #region Static Properties
                         
        /// <summary>
        /// readonly fixes only the reference, so any code can still add, remove or reorder the
        /// columns.
        /// </summary>
        public static readonly List<Column> ColumnsInOrder = new List<Column>();
                                  
        #endregion
    }
}
