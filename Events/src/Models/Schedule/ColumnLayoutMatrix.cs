/*
 * Turns a built ColumnLayout into a lookup table. Each column gets an array indexed by position
 * that holds the Index of the row covering that position, or -1 where no row does.
 * FromColumnLayout sizes the table, fills it column by column from rows in start order, and keeps
 * a reference to the layout.
 */
using System;
using System.Linq;

namespace Events.Models.Schedule
{
    /// <summary>
    /// Class used to build the positions of columns and rows start- and end points.
    /// </summary>
    public sealed class ColumnLayoutMatrix
    {
        private ColumnLayout _layout;

        /// <summary>
        /// Every cell starts at -1. The fill overwrites only cells that some row covers or
        /// precedes.
        /// </summary>
        public ColumnLayoutMatrix(int columnsNumber, int maxRowNumber)
        {
            ColumnsNumber = columnsNumber;
            MaxRowNumber = maxRowNumber;

            Columns = new int[columnsNumber][];
            for (var i = 0; i < columnsNumber; i++)
            {
                Columns[i] = new int[maxRowNumber];
                for (var j = 0; j < maxRowNumber; j++)
                {
                    Columns[i][j] = -1;
                }
            }
        }

        public int[][] Columns { get; private set; }

        public int ColumnsNumber { get; private set; }

        public int MaxRowNumber { get; private set; }

        /// <summary>
        /// Fetches the position for a column by row.
        /// </summary>
        /// <returns>
        /// The position for column by row.
        /// -1, if invalid.
        /// </returns>
        /// <param name='column'>
        /// column.
        /// </param>
        /// <param name='row'>
        /// Row.
        /// </param>
        public int GetPositionForColumnByRow(int column, int row)
        {
            // An out-of-range column index throws. Only a row beyond the array's length returns
            // -1; a negative row throws.
            var p = Columns[column];

            return row >= p.Length ? -1 : (int)p[row];
        }

		/// <summary>
		/// Builds the matrix from the column layout.
		/// </summary>
		/// <returns>The column layout matrix.</returns>
		/// <param name="columnLayout">Column layout.</param>
		public static ColumnLayoutMatrix FromColumnLayout(ColumnLayout columnLayout)
		{
			// Positions run from 0 to MaxEndPosition, hence the +1. The table is empty only when
			// MaxEndPosition is 0 and no column holds a row, so a single row ending at 0 still
			// gets one cell.
			var rows = columnLayout.MaxEndPosition != 0
				|| Enumerable.Range(0, columnLayout.ColumnsCount).Any(c => columnLayout.ColumnAtPosition(c).RowsCount > 0)
				? columnLayout.MaxEndPosition + 1 : 0;
			var matrix = new ColumnLayoutMatrix(columnLayout.ColumnsCount, rows);
			matrix.populateFromColumnLayout(columnLayout);
			matrix._layout = columnLayout;

			return matrix;
		}

		/// <summary>
		/// Populates from column layout.
		/// </summary>
		/// <param name="columnLayout">Column layout.</param>
        private void populateFromColumnLayout(ColumnLayout columnLayout)
        {
			for (var colIndex = 0; colIndex < columnLayout.ColumnsCount; colIndex++)
            {
				var column = columnLayout.ColumnAtPosition(colIndex);
                var currentRow = column.RowsCount;
                for (var ind = 0; ind < currentRow; ind++)
                {
                    var row = column.RowAtIndex(ind);

                    // The first row claims every position from 0 through its end, including
                    // positions before its start. The gap between a row's end and the next row's
                    // start goes to the next row. Positions after the last row stay -1. Example:
                    // rows with Index 0 (positions 2 to 4) and Index 3 (positions 7 to 9) in one
                    // column give 0 at positions 0 to 4 and 3 at positions 5 to 9.
                    if (ind == 0)
                    {
                        for (var i = 0; i <= row.EndPosition; i++)
                        {
                            Columns[colIndex][i] = row.Index;
                        }

                        if (ind < currentRow - 1)
                        {
                            var nextRow = column.RowAtIndex(ind + 1);
                            for (var i = row.EndPosition + 1; i < nextRow.StartPosition; i++)
                            {
                                Columns[colIndex][i] = nextRow.Index;
                            }
                        }
                    }
                    else
                    {
                        // When rows overlap, the later row in start order overwrites the shared
                        // positions.
                        for (var i = row.StartPosition; i <= row.EndPosition; i++)
                        {
                            Columns[colIndex][i] = row.Index;
                        }

                        if (ind < currentRow - 1)
                        {
                            var nextRow = column.RowAtIndex(ind + 1);
                            for (var i = row.EndPosition + 1; i < nextRow.StartPosition; i++)
                            {
                                Columns[colIndex][i] = (short)nextRow.Index;
                            }
                        }
                    }
                }
            }
        }
    }
}
