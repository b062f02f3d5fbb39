using System; 

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
	/// <summary>
	/// Represents a position on a grid.
	/// </summary>
	public sealed class GridPosition
	{
		/// <summary>
		/// the row. 
		/// </summary>
		private readonly int m_row; 
		
		/// <summary>
		/// the column. 
		/// </summary>
		private readonly int m_column;

		/// <summary>
		/// the number of rows. 
		/// </summary>
		private readonly int m_numberOfRows; 

		/// <summary>
		/// the number of columns. 
		/// </summary>
		private readonly int m_numberOfColumns; 

		/// <summary>
		/// Creates a GridPosition instance.
		/// </summary>
		/// <param name="row">the row.</param>
		/// <param name="column">the column. </param>
		public GridPosition(int row, int column) : this(row, column, 1, 1)
		{

		}

		/// <summary>
		/// Creates a GridPosition instance.
		/// </summary>
		/// <param name="row">the row.</param>
		/// <param name="column">the column. </param>
		/// <param name="numberOfRows">the number of rows. </param>
		/// <param name="numberOfColumns">the number of columns. </param>
		public GridPosition(int row, int column, int numberOfRows, int numberOfColumns)
		{
			this.m_row = row;
			this.m_column = column;
			this.m_numberOfRows = numberOfRows; 
			this.m_numberOfColumns = numberOfColumns; 
			// Validation runs only after all four fields are assigned, because it reads the stored
			// fields rather than the parameters. The fields are readonly, so a position that
			// passes here stays valid for its whole life.
			this.Validate();
		}


		/// <summary>
		/// Gets the row. 
		/// </summary>
		public int Row
		{
			get { return this.m_row; }
		}

		/// <summary>
		/// Gets the column. 
		/// </summary>
		public int Column
		{
			get { return this.m_column; }
		}

		/// <summary>
		/// Gets the number of rows. 
		/// </summary>
		public int NumberOfRows
		{
			get { return this.m_numberOfRows; }
		}

		/// <summary>
		/// Gets the number of columns.
		/// </summary>
		public int NumberOfColumns
		{
			get { return this.m_numberOfColumns; }
		}


		/// <summary>
		/// Validates the position.
		/// </summary>
		private void Validate()
		{
			// Zero is an accepted row or column, so positions are zero-based; only negatives are
			// rejected.
			Guard.ThrowIfTrue((this.m_column < 0     ||
							   this.m_row    < 0), 
							   new ArgumentOutOfRangeException("Invalid row or column."));

			// A span must cover at least one cell, so the two-argument constructor's 1 by 1 is the
			// smallest allowed. No upper bound is checked, for example against the grid's size.
			Guard.ThrowIfTrue((this.m_numberOfColumns < 1     ||
							   this.m_numberOfRows    < 1), 
							   new ArgumentOutOfRangeException("Invalid number of rows or number of columns."));
		}
	}
}
