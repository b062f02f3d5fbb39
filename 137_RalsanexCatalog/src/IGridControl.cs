using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// IGridControl
    /// </summary>
    public interface IGridControl
    {
        /// <summary>
        /// Rows
        /// </summary>
        List<GridRowDefinition> Rows { get; }
        /// <summary>
        /// Columns
        /// </summary>
        List<GridColumnDefinition> Columns { get; }
        /// <summary>
        /// Cells
        /// </summary>
        List<GridCell> Cells { get; }
        
        /// <summary>
        /// Validate
        /// </summary>
        void Validate();
        /// <summary>
        /// Get Boundaries
        /// </summary>
        Object GetBoundaries(GridCell cell);
        /// <summary>
        /// Set Layout Controller
        /// </summary>
        /// <param name="layout"></param>
        void SetLayoutController(Object layout);
    }
}
