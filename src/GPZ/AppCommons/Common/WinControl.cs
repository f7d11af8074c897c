/*
 * Static helpers that give DataGridViews a common look and build their columns in code. Every
 * column adder goes through AddColumn, which names and binds the column, makes it read-only and
 * adds it, then applies Frozen. AddCheckBoxColumn makes its column editable again afterwards. The
 * paging fields are static and shared by every grid in the process. getPageContent_Min turns a
 * record count into a page count and a status text. CopyToClipboard copies one cell's text and
 * shows a brief tooltip.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using GPZ.TService.AppCode.Rule;

namespace GPZ.AppCommons.Common
{
    /// <summary>
    /// 表格控件公共方法（列、样式、分页）
    /// </summary>
    public class WinControl
    {
        #region 分页
        /// <summary>
        /// 当前页（从1开始）
        /// </summary>
        public static int page = 1;
        /// <summary>
        /// 记录总数
        /// </summary>
        public static int recordCount = 0;

        /// <summary>
        /// 分页信息：按 BusinessRule.PAGESIZE 计算页数（通过 page 和 FunctionParam.pageCount 返回），
        /// 返回如“1/3页 共45条”
        /// </summary>
        public static string getPageContent_Min(int count, ref double pages)
        {
            // The division is done in double so partial pages round up. For example, 45 records at
            // a page size of 20 gives 2.25, so 3 pages, and with page 1 the text is "1/3页 共45条".
            // Zero records gives 0 pages.
            pages = Math.Ceiling(count / (double)BusinessRule.PAGESIZE);
            FunctionParam.pageCount = pages;
            return string.Format("{0}/{1}页 共{2}条", page, pages, count);
        }
        #endregion

        #region 样式
        public static void SetDataGridViewStyle(DataGridView dgv)
        {
            // Display-only grid: no add or delete, and single full-row selection, so clicking a
            // cell selects its whole record.
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.MultiSelect = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.BackgroundColor = Color.White;
            dgv.BorderStyle = BorderStyle.None;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.AliceBlue;
        }

        public static void SetDataGridViewStyle_(DataGridView dgv)
        {
            SetDataGridViewStyle(dgv);
        }

        /// <summary>
        /// 不可排序的表格（列标题点击不排序）
        /// </summary>
        public static void SetDataGridViewStyle_nosort(DataGridView dgv)
        {
            SetDataGridViewStyle(dgv);
            // The handler fires only for columns added after this call. Columns already present
            // keep their sort mode.
            dgv.ColumnAdded += (s, e) => e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        /// <summary>
        /// 可多选的表格
        /// </summary>
        public static void SetDataGridViewStyle_Multi(DataGridView dgv)
        {
            SetDataGridViewStyle(dgv);
            // Set after SetDataGridViewStyle, because that call turns MultiSelect off.
            dgv.MultiSelect = true;
        }

        /// <summary>
        /// 按列标题排序：文本列自动排序，其余不排序
        /// </summary>
        public static void SetDataGridViewColumnSortMode(DataGridView dgv)
        {
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // Columns already NotSortable stay that way, which keeps
                // SetDataGridViewStyle_nosort in effect. Of the rest, only text columns become
                // Automatic, so image and check-box columns never sort.
                if (col.SortMode != DataGridViewColumnSortMode.NotSortable)
                {
                    col.SortMode = col is DataGridViewTextBoxColumn ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                }
            }
        }
        #endregion

        #region 列
        public static void AddTextBoxColumn(string name, DataGridView dgv, string header, string dataProperty, int width, bool visible)
        {
            // The shorter overloads pass frozen as false and, unless given, MiddleCenter
            // alignment. Only the last overload can freeze a column.
            AddTextBoxColumn(name, dgv, header, dataProperty, width, visible, false, DataGridViewAutoSizeColumnMode.NotSet, DataGridViewContentAlignment.MiddleCenter);
        }

        public static void AddTextBoxColumn(string name, DataGridView dgv, string header, string dataProperty, int width, bool visible, DataGridViewAutoSizeColumnMode mode)
        {
            AddTextBoxColumn(name, dgv, header, dataProperty, width, visible, false, mode, DataGridViewContentAlignment.MiddleCenter);
        }

        public static void AddTextBoxColumn(string name, DataGridView dgv, string header, string dataProperty, int width, bool visible, DataGridViewAutoSizeColumnMode mode, DataGridViewContentAlignment align)
        {
            AddTextBoxColumn(name, dgv, header, dataProperty, width, visible, false, mode, align);
        }

        /// <summary>
        /// 加文本列（只读）；frozen 为真时冻结在左侧
        /// </summary>
        public static void AddTextBoxColumn(string name, DataGridView dgv, string header, string dataProperty, int width, bool visible, bool frozen, DataGridViewAutoSizeColumnMode mode, DataGridViewContentAlignment align)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.DefaultCellStyle.Alignment = align;
            // 加入表格前设定：Mono 中先按表格的 Fill 加入的列，改为 None 后仍占满整个宽度
            col.AutoSizeMode = mode;
            AddColumn(col, name, dgv, header, dataProperty, width, visible, frozen);
        }

        public static void AddImageColumn(string name, DataGridView dgv, string header, string dataProperty, Image image, int width, bool visible)
        {
            AddImageColumn(name, dgv, header, dataProperty, image, width, visible, false);
        }

        /// <summary>
        /// 加图片列（只读），没有数据的行显示 image
        /// </summary>
        public static void AddImageColumn(string name, DataGridView dgv, string header, string dataProperty, Image image, int width, bool visible, bool frozen)
        {
            DataGridViewImageColumn col = new DataGridViewImageColumn();
            col.Image = image;
            col.DefaultCellStyle.NullValue = image;
            AddColumn(col, name, dgv, header, dataProperty, width, visible, frozen);
        }

        /// <summary>
        /// 加勾选列（可勾选）
        /// </summary>
        public static void AddCheckBoxColumn(string name, DataGridView dgv, string header, string dataProperty, int width, bool visible, bool frozen)
        {
            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
            AddColumn(col, name, dgv, header, dataProperty, width, visible, frozen);
            // Set after AddColumn because AddColumn makes every column read-only. In the other
            // order the box could not be ticked.
            col.ReadOnly = false;
        }

        /// <summary>
        /// 为 0/1 列 source 加 bool 列 name，供勾选列绑定（Mono 的勾选列不认 TrueValue，0/1 列总显示为不选）
        /// </summary>
        public static void AddBoolColumn(DataTable dt, string name, string source)
        {
            dt.Columns.Add(name, typeof(bool));
            foreach (DataRow row in dt.Rows)
            {
                // Only the exact text "1" becomes true. "0", DBNull, empty and any other value
                // become false.
                row[name] = row[source].ToString().Equals("1");
            }
        }

        /// <summary>
        /// 列名与绑定字段都取 dataProperty；dataProperty 为空时取 name
        /// </summary>
        static void AddColumn(DataGridViewColumn col, string name, DataGridView dgv, string header, string dataProperty, int width, bool visible, bool frozen)
        {
            // For example, name "x" with dataProperty "title" gives a column named and bound to
            // title, so later lookups must use title. A null dataProperty throws here.
            col.Name = col.DataPropertyName = dataProperty.Length > 0 ? dataProperty : name;
            col.HeaderText = header;
            col.Visible = visible;
            col.ReadOnly = true;
            // Zero or a negative width keeps the column's default width.
            if (width > 0)
            {
                col.Width = width;
            }
            dgv.Columns.Add(col);
            col.Frozen = frozen;
        }
        #endregion

        #region 复制
        /// <summary>
        /// 复制单元格内容到剪贴板，并提示
        /// </summary>
        public static void CopyToClipboard(DataGridView dgv, int rowIndex, int columnIndex, ToolTip tip)
        {
            // Header clicks (index -1) and rows past the end return without doing anything.
            if (rowIndex < 0 || columnIndex < 0 || rowIndex >= dgv.Rows.Count)
            {
                return;
            }
            object value = dgv.Rows[rowIndex].Cells[columnIndex].Value;
            string text = value == null ? string.Empty : value.ToString();
            // Null and empty cells copy nothing, because Clipboard.SetText rejects an empty
            // string.
            if (text.Length > 0)
            {
                Clipboard.SetText(text);
                // The tooltip appears at the mouse position, converted to grid coordinates, and
                // hides after 1500 ms.
                tip.Show("已复制：" + text, dgv, dgv.PointToClient(Cursor.Position), 1500);
            }
        }
        #endregion
    }
}
