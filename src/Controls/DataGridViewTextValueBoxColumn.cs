using System.Windows.Forms;
using WhizzEdit.Data.Types;

namespace WhizzEdit.Controls
{
    /// <summary>
    /// Implements a TextValue box column for grids
    /// </summary>
    public class DataGridViewTextValueBoxColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewTextValueBoxColumn()
        {
            // Cells show and edit TextValue values, and wrapping is on so multi-line texts show in
            // full.
            CellTemplate = new DataGridViewTextValueBoxCell();
            DefaultCellStyle.WrapMode = DataGridViewTriState.True;
        }
    }
}
