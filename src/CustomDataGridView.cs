using System.Windows.Forms;

namespace UCBroadcastMessageTool
{
    public class CustomDataGridView : DataGridView
    {
        /// <summary>
        /// Makes the columns fill the grid's width.
        /// </summary>
        public void ForceResize()
        {
            foreach (DataGridViewColumn column in Columns)
            {
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
        }
    }
}
