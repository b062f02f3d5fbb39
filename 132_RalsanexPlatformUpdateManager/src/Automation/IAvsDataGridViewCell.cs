using System;

namespace Ralsanex.Platform.UpdateManager.Automation
{
    /// <summary>
    /// A cell of an automated data grid: its value and the type of that value.
    /// </summary>
    public interface IAvsDataGridViewCell
    {
        object Value
        {
            get;
            set;
        }

        Type ValueType
        {
            get;
        }
    }
}
