using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Interface Definition for MuxGrid
    /// </summary>
    public interface IMuxGrid
    {
        #region Properties

        /// <summary>
        /// Gets xBreak Out Control
        /// </summary>
        Control Control { get; }

        /// <summary>
        /// Gets and Sets the BoundsRectangle. Default is {0,0,100,100}
        /// </summary>
        Rectangle Bounds { get; set; }

        /// <summary>
        /// Gets and Sets the max number of Rows. Default is 20
        /// </summary>
        int MaxRows { get; set; }

        /// <summary>
        /// Gets and Sets the max number of Columns. Default is 20
        /// </summary>
        int MaxColumns { get; set; }

        /// <summary>
        /// Gets the list of nodes describing the selected path
        /// </summary>
        MuxGridNodeList SelectedPath{ get; }

        /// <summary>
        /// Slanted has two directions, either bottom left to top right, 
        /// this is the behavior default behavior 
        /// or bottom right to top left
        /// </summary>
        EMuxGridDirection Direction { get; set; }

        /// <summary>
        /// Single can only accept one single source to a single destination.  
        /// Any newly defined source path terminator or destination path terminator
        /// will automatically un-select the previous defined source path terminator and
        /// destination path terminator
        /// </summary>
        EMuxGridMode Mode { get; set; }

        /// <summary>
        /// Gets or sets the default node size.  Default is 60, 20.
        /// </summary>
        Size NodeSize { get; set; }

        /// <summary>
        /// Gets or sets the default node margin.
        /// </summary>
        Margins NodeMargin { get; set; }

        #endregion
        
        #region Public Methods

        /// <summary>
        /// Adds a node to the given position in the grid
        /// </summary>
        /// <param name="node">The Node to be placed</param>
        /// <param name="row">Zero based vertical position of where to place the node</param>
        /// <param name="column">Zero based horizontal position of where to place the node</param>
        void AddNode( IMuxGridNode node, int row, int column );

        /// <summary>
        /// Queries the existence of the node in the Mux Grid
        /// </summary>
        /// <param name="node">The node in question</param>
        /// <returns>True if the node is contained in the grid</returns>
        bool ContainsNode(IMuxGridNode node);

        /// <summary>
        /// Removes the node from the Grid
        /// </summary>
        /// <param name="node">Node to be removed</param>
        /// <returns>True if the node is in the grid has been removed</returns>
        bool RemoveNode( IMuxGridNode node );

        /// <summary>
        /// Removes all nodes from the Grid
        /// </summary>
        void ClearNodes();

        /// <summary>
        /// Defines the path (Point to Point) that the user is allowed to select
        /// For example, SDS1 can not map to SDS8 in some cases, therefore you will
        /// need to specify the available paths between nodes.  Anything that is not
        /// defined as an available path will either be grayed out or made invisible
        /// </summary>
        /// <param name="source">The Source point of the link</param>
        /// <param name="destination">The destination point of the link</param>
        void AddAvailablePath(IMuxGridNode source, IMuxGridNode destination);

        /// <summary>
        /// Queries the existence of an available between nodes
        /// </summary>
        /// <param name="source">Source node of the path in question</param>
        /// <param name="destination">Destination node of the path in question</param>
        /// <returns>True indicates the existance of the path</returns>
        bool ContainsAvailablePath(IMuxGridNode source, IMuxGridNode destination);

        /// <summary>
        /// Removes the available path link between the source and destination points
        /// </summary>
        /// <param name="source">Source node of the path in question</param>
        /// <param name="destination">Destination node of the path in question</param>
        void RemoveAvailablePath(IMuxGridNode source, IMuxGridNode destination);

        #endregion

        #region Events
        
        /// <summary>
        /// Occurs when all selected nodes are no longer selected
        /// the selection is all carryover from the previous selection
        /// plus the current selection.
        /// </summary>
        event EventHandler SelectedPathChanged;
        #endregion
    }
}
