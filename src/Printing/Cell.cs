/*
 * Holds a label place's row and column, fixed when the cell is built, and a flag that decides
 * whether it prints.
 */
using System.Runtime.InteropServices;

namespace BizDraw.Printing
{
    /// <summary>
    /// One label place on a sheet. Only selected cells are printed.
    /// </summary>
    [ComVisible(true)]
    public class Cell
    {
        private int _row;
        private int _column;
        /// <summary>
        /// Cells start selected, so a new sheet prints every place until some are cleared.
        /// </summary>
        private bool _selected = true;

        /// <summary>
        /// Row and column cannot change after construction, and their range is not checked.
        /// </summary>
        public Cell(int row, int column)
        {
            _row = row;
            _column = column;
        }

        public int Row
        {
            get { return _row; }
        }

        public int Column
        {
            get { return _column; }
        }

        public bool Selected
        {
            get { return _selected; }
            set { _selected = value; }
        }
    }
}
