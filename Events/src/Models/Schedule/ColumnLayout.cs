/*
 * Describes a schedule grid of numbered columns and rows, where each row covers positions
 * StartPosition through EndPosition and may span several columns. It is built through the nested
 * Builder. AddRow creates a row and makes it current, SpanColumns attaches that current row to
 * columns, and ColumnName labels a column. Columns are created on demand up to the highest index
 * used. Build sorts each column's rows by start position and then derives the LayoutMatrix, which
 * depends on that order. Rows and columns link both ways: each column keeps a list of its rows,
 * and each row keeps a set of its column indices.
 */
using System.Collections.Generic;

namespace Events.Models.Schedule
{
    public sealed class ColumnLayout
    {
        private List<Column> _columns = new List<Column>();

        private List<Row> _rows = new List<Row>();

        public ColumnLayout()
        {
        }

        public int ColumnsCount
        {
            get
            {
                return _columns.Count;
            }
        }

        /// <summary>
        /// The largest EndPosition of any added row. It starts at 0, so rows ending below 0 never
        /// raise it. The matrix sizes itself from this value.
        /// </summary>
        public int MaxEndPosition { get; private set; }

        public int RowsCount
        {
            get
            {
                return _rows.Count;
            }
        }

        public Column ColumnAtPosition(int index)
        {
            return _columns[index];
        }

        public Row RowAtPosition(int index)
        {
            return _rows[index];
        }

        /// <summary>
        /// Null until Builder.Build runs.
        /// </summary>
        public ColumnLayoutMatrix LayoutMatrix { get; private set; }

        private void BuildLayoutMatrix()
        {
            LayoutMatrix = ColumnLayoutMatrix.FromColumnLayout(this);
        }

        /// <summary>
        /// Appends columns until the requested index exists, giving each one its list position as
        /// Index. On an empty layout, index 3 creates columns 0 to 3 and leaves columns 0 to 2
        /// without rows.
        /// </summary>
        private void EnsureColumnsCapacity(int columnIndex)
        {
            if (_columns.Count > columnIndex)
            {
                return;
            }

            for (var i = _columns.Count; i <= columnIndex; i++)
            {
                _columns.Add(new Column(i));
            }
        }

        public sealed class Column
        {
            private List<Row> _rows = new List<Row>();

            public Column(int index)
            {
                this.Index = index;
            }

            /// <summary>
            /// Also records this column's index in the row's set, so the row knows which columns it
            /// spans.
            /// </summary>
            public void AddRow(Row row)
            {
                _rows.Add(row);
                row.Columns.Add(Index);
            }

            public Row RowAtIndex(int index)
            {
                return _rows[index];
            }

            public List<Row> Rows
            {
                get
                {
                    return _rows;
                }
            }

            public int Index { get; private set; }

            public string Name { get; set; }

            public int RowsCount
            {
                get
                {
                    return _rows.Count;
                }
            }
        }

        public sealed class Row
        {
            public Row(ColumnLayout layout, int startPosition, int endPosition, int index, int type)
            {
                Layout = layout;
                StartPosition = startPosition;
                EndPosition = endPosition;
                Index = index;
                Type = type;

                Columns = new SortedSet<int>();
            }

            public int StartPosition { get; private set; }

            public int EndPosition { get; private set; }

            public int Index { get; private set; }

            public int Type { get; private set; }

            public ColumnLayout Layout { get; private set; }

            /// <summary>
            /// A sorted set, so adding the same column index twice keeps one entry, and indices
            /// come back in ascending order.
            /// </summary>
            public ISet<int> Columns
            {
                get; private set;
            }
        }

        public sealed class Builder
        {
            private ColumnLayout _layout = new ColumnLayout();

            /// <summary>
            /// Starts at -1 so the first AddRow pre-increments it to 0. Row indices therefore
            /// follow the order in which rows are added.
            /// </summary>
            private int _currentRowIndex = -1;

            private Row _currentRow;

            public Builder()
            {
            }

            public Builder AddRow(int rowStartPosition, int rowEndPosition, int rowType)
            {
                _currentRow = new Row(_layout, rowStartPosition, rowEndPosition, ++_currentRowIndex, rowType);
                _layout._rows.Add(_currentRow);

                if (_layout.MaxEndPosition < _currentRow.EndPosition)
                {
                    _layout.MaxEndPosition = _currentRow.EndPosition;
                }

                return this;
            }

            /// <summary>
            /// Applies to the row from the most recent AddRow, so it must follow at least one
            /// AddRow call. Each column index is created first if it does not yet exist.
            /// </summary>
            public Builder SpanColumns(params int[] columnIndices)
            {
                foreach (var ind in columnIndices)
                {
                    _layout.EnsureColumnsCapacity(ind);
                    _currentRow.Columns.Add(ind);
                    _layout._columns[ind].AddRow(_currentRow);
                }

                return this;
            }

            public Builder ColumnName(int columnIndex, string columnName)
            {
                _layout.EnsureColumnsCapacity(columnIndex);
                _layout._columns[columnIndex].Name = columnName;
                return this;
            }

            /// <summary>
            /// Rows must be sorted by StartPosition before BuildLayoutMatrix runs, because the fill
            /// assumes rows arrive in start order. Returns the builder's own layout instance, not a
            /// copy.
            /// </summary>
            public ColumnLayout Build()
            {
                _layout._columns.Sort((x, y) => x.Index.CompareTo(y.Index));
                foreach (var col in _layout._columns)
                {
                    col.Rows.Sort((x, y) => x.StartPosition.CompareTo(y.StartPosition));
                }

                _layout.BuildLayoutMatrix();

                return _layout;
            }
        }
    }
}
