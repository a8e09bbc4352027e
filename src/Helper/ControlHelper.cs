/*
 * Gives a DataGridView a fixed look: whole-row selection, no user-added or user-deleted rows,
 * centred text, wrapped cells and rows that grow to fit.
 */
using System.Windows.Forms;

namespace Lornenix.Helper
{
    public static class ControlHelper
    {
        /// <summary>
        /// 初始化DataGridView
        /// </summary>
        public static void InitialGrid(this DataGridView dataGridView, bool isReadOnly = true)
        {
            //隐藏最左列，自动列宽，滚动条，禁止新行和删除行
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridView.ScrollBars = ScrollBars.Both;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            // The default is read-only; pass false to let users edit cells.
            dataGridView.ReadOnly = isReadOnly; // 不允许修改
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect; //点击选定整行
            // AutoSizeRowsMode, set further down, resizes rows to their wrapped content, so this
            // height is not final.
            dataGridView.RowTemplate.Height = 22;
            // The last assignment wins, so columns fill the grid width rather than sizing to
            // displayed cells.
            dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            //自动换行
            dataGridView.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            //自动调整行高
            dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        }
    }
}
