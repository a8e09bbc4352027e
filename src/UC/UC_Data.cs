/*
 * Runs the data screen: a record grid bound to N2703Helper.n2703Datas on the left, and on the
 * right a paged detail grid bound to N2703Helper.n2703DataDetails plus a ZedGraph chart with flow
 * on the left axis and pressure on the right. Selecting a record goes through
 * DataGridViewData_CurrentCellChanged and LoadDataAsync, which rebuild the chart point lists and
 * then call RefreshGridData to load a page of detail rows. Starting a test in BtnAdd_Click sends a
 * command to the instrument and disables the record and paging controls. Readings then arrive one
 * at a time through RefreshChart, which is registered on N2703Helper, and a null reading ends the
 * test. The two point lists are shared with the chart curves, so every path clears or fills them
 * and then calls ResetScale.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Lornenix.Helper;
using Lornenix.Model;
using DataTable = System.Data.DataTable;
using Lornenix.SQL;
using ZedGraph;

namespace Lornenix.UC
{
    /// <summary>
    /// 数据界面
    /// </summary>
    public partial class UC_Data : DockContent
    {
        #region 字段
        /// <summary>
        /// totalPage, currentPage and pageSize are rewritten by RefreshGridData from the paging
        /// controls, so these starting values only matter before the first refresh. currentPage
        /// also sets the row numbers painted in the detail grid.
        /// </summary>
        private int totalPage = 1;//设定总页码
        private int currentPage = 1;//设置当前页码
        private int pageSize = 50;
        /// <summary>
        /// Total detail rows of the current record, taken from the paged query's return value.
        /// </summary>
        private int totalNum;
        /// <summary>
        /// These lists are handed to the two curves in InitialData and are never replaced, only
        /// cleared and appended to. Whatever they hold is what the chart draws after the next
        /// ResetScale.
        /// </summary>
        PointPairList pointPairsFlow = new PointPairList();
        PointPairList pointPairsPress = new PointPairList();
        /// <summary>
        /// Pressure column header. RefreshGrid recomputes it from the units present in the detail
        /// rows.
        /// </summary>
        private string m_PressTitle = "Press";
        #endregion
        #region 构造
        public UC_Data()
        {
            InitializeComponent();
            DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            // DoubleBuffered is not public on the control, so it is set through reflection to
            // reduce flicker while readings are redrawn live.
            typeof(ZedGraphControl).GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(zedGraphControl1, true, null);
            this.Load += UC_Data_Load;
            this.Enter += UC_Data_Enter;
            // Lets a language change made elsewhere in the program re-run InitialLangs on this
            // screen.
            N2703Helper.Action_RefreshDataLanguage = InitialLangs;
        }
        #endregion
        #region 方法
        /// <summary>
        /// 进入页面初始化参数
        /// </summary>
        private void UC_Data_Enter(object sender, EventArgs e)
        {
            // Texts are reapplied each time the screen is entered, so a language switched while it
            // was in the background shows up here.
            this.InitialLangs();
        }
        /// <summary>
        /// 语言初始化
        /// </summary>
        private void InitialLangs()
        {
            // Only tab, button and label texts are reapplied here. The grid headers and the X and
            // Y axis titles are set once in InitialData and keep the language they had then.
            TabText = N2703Helper.GetLangsText(LangsEnum.Data);
            btnQuery.Text = N2703Helper.GetLangsText(LangsEnum.Query);
            btnAdd.Text = N2703Helper.GetLangsText(LangsEnum.Add);
            btnDel.Text = N2703Helper.GetLangsText(LangsEnum.Del);
            tabData.Text = N2703Helper.GetLangsText(LangsEnum.Data);
            tabChart.Text = N2703Helper.GetLangsText(LangsEnum.Chart);
            btnFirst.Text = N2703Helper.GetLangsText(LangsEnum.First);
            btnPrevious.Text = N2703Helper.GetLangsText(LangsEnum.Previous);
            btnNext.Text = N2703Helper.GetLangsText(LangsEnum.Next);
            btnLast.Text = N2703Helper.GetLangsText(LangsEnum.Last);
            lblPageSize.Text = N2703Helper.GetLangsText(LangsEnum.pageSize) + " :";
            lblCurrentPage.Text = N2703Helper.GetLangsText(LangsEnum.CurrentPage) + " :";
            btnJump.Text = N2703Helper.GetLangsText(LangsEnum.Jump);
            lblTotalPage.Text = N2703Helper.GetLangsText(LangsEnum.TotalPages) + " :";
            btnExport.Text = N2703Helper.GetLangsText(LangsEnum.Export);
        }
        private void UC_Data_Load(object sender, EventArgs e)
        {
            Initial();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void Initial()
        {
            // The order matters. InitialEvent sets the page-size selection, which fires a refresh,
            // and that refresh needs the columns and chart built by InitialData.
            InitialLangs();
            InitialData();
            InitialEvent();
        }
        /// <summary>
        /// 绑定数据
        /// </summary>
        private void InitialData()
        {
            // Record columns are added in this order on purpose. Export and paging read the ID as
            // Cells[0] and the name as Cells[1], so inserting a column ahead of them changes what
            // those handlers read.
            this.dataGridViewData.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = "ID",
                Name = "Col_ID",
                DataPropertyName = "ID",
            });
            this.dataGridViewData.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = N2703Helper.GetLangsText(LangsEnum.Name),
                Name = "Col_Name",
                DataPropertyName = "Name",
            });
            this.dataGridViewData.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = N2703Helper.GetLangsText(LangsEnum.CreateTime),
                Name = "Col_CreateTime",
                DataPropertyName = "CreateTime",
            });
            ControlHelper.InitialGrid(dataGridViewData, true);
            // The grid shows the shared record list directly. BtnDel_Click and LoadDataAsync index
            // that list by grid row index, so both must stay in the same order.
            dataGridViewData.DataSource = N2703Helper.n2703Datas;
            dataGridViewData.Columns["Col_ID"].Visible = false;
            dataGridViewData.RowHeadersWidth = 50;
            //根据内容自适应高度
            dataGridViewData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dataGridViewData.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

            // Detail columns bind to the reading properties. Only time, flow and pressure stay
            // visible; ID, NID, Unit and backup are hidden but still bound.
            this.dataGridViewDetail.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = "ID",
                Name = "Col_ID",
                DataPropertyName = "ID",
            });
            this.dataGridViewDetail.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = "NID",
                Name = "Col_NID",
                DataPropertyName = "NID",
            });
            this.dataGridViewDetail.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = N2703Helper.GetLangsText(LangsEnum.Time) + "(min)",
                Name = "Col_Time",
                DataPropertyName = "Time",
            });
            this.dataGridViewDetail.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = N2703Helper.GetLangsText(LangsEnum.FlowRate) + "(mL/min)",
                Name = "Col_Flow",
                DataPropertyName = "Flow",
            });
            // m_PressTitle still holds its plain default here. RefreshGrid, called at the end of
            // this block, replaces the header with one that includes the unit.
            this.dataGridViewDetail.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = m_PressTitle,
                Name = "Col_Press",
                DataPropertyName = "Press",
            });
            this.dataGridViewDetail.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = N2703Helper.GetLangsText(LangsEnum.Unit),
                Name = "Col_Unit",
                DataPropertyName = "Unit",
            });
            this.dataGridViewDetail.Columns.Add(new DataGridViewTextBoxColumn
            {
                HeaderText = N2703Helper.GetLangsText(LangsEnum.About),
                Name = "Col_backup",
                DataPropertyName = "backup",
            });
            ControlHelper.InitialGrid(dataGridViewDetail, true);
            dataGridViewDetail.DataSource = N2703Helper.n2703DataDetails;
            dataGridViewDetail.Columns["Col_ID"].Visible = false;
            dataGridViewDetail.Columns["Col_NID"].Visible = false;
            dataGridViewDetail.Columns["Col_Unit"].Visible = false;
            dataGridViewDetail.Columns["Col_backup"].Visible = false;
            dataGridViewDetail.RowHeadersWidth = 60;
            RefreshGrid();

            // Flow is drawn against the left Y axis in blue and pressure against the right Y2 axis
            // in red, each axis coloured to match its curve.
            GraphPane pane = zedGraphControl1.GraphPane;
            zedGraphControl1.GraphPane.Chart.Fill.Color = Color.White;

            // Set the title
            pane.Title.IsVisible = false;
            pane.Title.Text = "";

            // Set the XAxis title
            pane.XAxis.Title.Text = N2703Helper.GetLangsText(LangsEnum.Time) + "(min)";
            pane.XAxis.Title.FontSpec.Family = "Arial";
            pane.XAxis.Title.FontSpec.Size = 10.5f;
            pane.XAxis.Title.FontSpec.IsBold = false;
            pane.Title.IsVisible = true;
            pane.XAxis.Title.IsVisible = true;//设置X标题是否可见
            pane.YAxis.Title.IsVisible = true;//设置Y标题是否可见
            pane.IsFontsScaled = false;//关闭字体自适应
            // Set the scale font and color
            pane.XAxis.Scale.FontSpec.Size = 12;//设置坐标轴坐标尺寸的大小
            pane.XAxis.Scale.FontSpec.IsBold = false;
            pane.YAxis.Scale.FontSpec.Size = 12;//设置左侧坐标尺寸的大小
            pane.YAxis.Scale.FontSpec.IsBold = false;//取消此行会加粗
            pane.YAxis.MajorGrid.IsZeroLine = false;//设置纵坐标中心不画粗线
            pane.YAxis.Scale.FontSpec.FontColor = Color.Black;
            pane.YAxis.Title.FontSpec.FontColor = Color.Black;
            // X axis ticks are set to minor steps of 1 and major steps of 5, in minutes.
            pane.XAxis.Scale.MinorStep = 1;
            pane.XAxis.Scale.MajorStep = 5;

            // The pressure unit name is read from N2703Helper when the chart is built.
            // RefreshChart rebuilds the Y2 title on the first reading of each test.
            var unitName = $"({N2703Helper.GetUnitName()})";
            // 单Y 轴
            pane.YAxis.Title.Text = N2703Helper.GetLangsText(LangsEnum.FlowRate) + "(mL/min)";
            pane.YAxis.Title.FontSpec.Family = "Arial";
            pane.YAxis.Title.FontSpec.Size = 10.5f;
            pane.YAxis.Color = Color.Blue;//设置左坐标轴的文字颜色
            pane.YAxis.Title.FontSpec.IsBold = false;
            pane.YAxis.IsVisible = true;
            pane.YAxis.MajorTic.IsOpposite = false;//去处左坐标轴突出部位(是否在图表内部划出线)
            pane.YAxis.MinorTic.IsOpposite = false;//去处左坐标轴突出部位(是否在图表内部划出线)
            pane.YAxis.MajorGrid.IsZeroLine = false;//设置纵坐标中心不画粗线
            pane.YAxis.Scale.Align = AlignP.Outside;//刻度外侧
            pane.YAxis.MajorTic.IsInside = false;//不设置满X轴刻度线突出在图表内部（设置为不会投出表外）
            pane.YAxis.MinorTic.IsInside = false;/*设置满X轴刻度线突出在图表内部（设置为不会突出表外）*/
            // Turning MagAuto off and using a 0.00 format keeps axis labels as plain two-decimal
            // numbers instead of scaled values with a magnitude factor.
            pane.YAxis.Scale.MagAuto = false;
            pane.YAxis.Scale.Format = "0.00";

            //设置显示右边Y轴
            pane.Y2Axis.IsVisible = true;
            pane.Y2Axis.MajorTic.IsInside = false;//设置满Y轴刻度线突出在图表内部（设置为不会投出表外）
            pane.Y2Axis.MinorTic.IsInside = false;//设置满Y轴刻度线突出在图表内部（设置为不会突出表外）
            pane.Y2Axis.Scale.MagAuto = false;
            pane.Y2Axis.Scale.Format = "0.00";
            // Set the Y2 axis title
            pane.Y2Axis.Title.Text = N2703Helper.GetLangsText(LangsEnum.Pressure) + unitName;
            pane.Y2Axis.Title.FontSpec.Family = "Arial";
            pane.Y2Axis.Title.FontSpec.Size = 10.5f;
            pane.Y2Axis.Color = Color.Red;//设置右坐标轴的文字颜色
            pane.Y2Axis.Title.FontSpec.IsBold = false;
            pane.Y2Axis.MajorGrid.IsZeroLine = false;//设置纵坐标中心不画粗线
            // Generate a blue curve without symbols, and "FlowRate" in the legend
            LineItem myCurve =
                pane.AddCurve(N2703Helper.GetLangsText(LangsEnum.FlowRate),pointPairsFlow , Color.Blue,
                                SymbolType.None);
            myCurve.Line.Width = 1.2f;

            // Generate a red curve without symbols, and "Pressure" in the legend
            LineItem myCurve2 =
                pane.AddCurve(N2703Helper.GetLangsText(LangsEnum.Pressure),
                                pointPairsPress, Color.Red, SymbolType.None);
            myCurve2.Line.Width = 1.2f;
            // Only the pressure curve moves to Y2. Without this line both curves would share the
            // flow scale.
            myCurve2.IsY2Axis = true;

            // Fill the chart background with white
            pane.Chart.Fill = new Fill(Color.White,
                  Color.White, 0f);
            //图例
            pane.Legend.Border.IsVisible = false;
            pane.Legend.FontSpec.Size = 9f;
            pane.Legend.FontSpec.IsBold = false;
            // Tell ZedGraph to refigure the axes since the data have changed
            zedGraphControl1.IsShowHScrollBar = true;
            zedGraphControl1.IsShowVScrollBar = true;
            zedGraphControl1.IsAutoScrollRange = true;

            zedGraphControl1.GraphPane.YAxis.Title.IsOmitMag = false;
            zedGraphControl1.GraphPane.YAxis.Scale.IsUseTenPower = false;
            // Scale is restored and recomputed once here, so the empty chart starts with automatic
            // axes.
            zedGraphControl1.RestoreScale(pane);
            zedGraphControl1.AxisChange();
            zedGraphControl1.Invalidate();//刷新控件
        }
        /// <summary>
        /// 绑定事件
        /// </summary>
        private void InitialEvent()
        {
            btnAdd.Click += BtnAdd_Click;
            btnDel.Click += BtnDel_Click;
            btnFirst.Click += BtnFirst_Click;
            btnQuery.Click += BtnQuery_Click;
            btnPrevious.Click += BtnPrevious_Click;
            btnNext.Click += BtnNext_Click;
            btnLast.Click += BtnLast_Click;
            // The page text must be set before the page-size selection below fires its refresh,
            // because RefreshGridData parses this text.
            this.txtCurrentPage.Text = "1";
            btnJump.Click += BtnJump_Click;
            txtCurrentPage.KeyPress += TxtCurrentPage_KeyPress;
            cmbPageSize.KeyPress += TxtCurrentPage_KeyPress;
            cmbPageSize.SelectedIndexChanged += CmbPageSize_SelectedIndexChanged;
            dataGridViewData.CurrentCellChanged += DataGridViewData_CurrentCellChanged;
            dataGridViewDetail.CellFormatting += DataGridViewDetail_CellFormatting;
            dataGridViewDetail.RowPostPaint += DataGridViewDetail_RowPostPaint;
            dataGridViewData.RowPostPaint += DataGridViewData_RowPostPaint;
            zedGraphControl1.MouseMove += ZedGraphControl1_MouseMove;
            // Registers this screen as the receiver of live readings. RefreshChart treats a
            // non-null object as one reading and null as the end of the test.
            N2703Helper.Action_RefreshChart = RefreshChart;
            // Index 1 selects 30 rows per page and fires CmbPageSize_SelectedIndexChanged, which
            // performs the first detail load.
            cmbPageSize.SelectedIndex = 1;
            btnExport.Click += BtnExport_Click;
        }
        /// <summary>
        /// 刷新表格
        /// </summary>
        private void RefreshGrid()
        {
            // The header unit is chosen from all loaded rows: any Unit 0 gives psig, otherwise any
            // Unit 2 gives psia, otherwise in.Hg. A list mixing 0 and 2 is therefore labelled
            // psig, and an empty list in.Hg. DataGridViewDetail_CellFormatting uses the same
            // 0/2/other mapping for Unit cells.
            m_PressTitle = N2703Helper.n2703DataDetails.Any(t => t.Unit == 0) ? N2703Helper.GetLangsText(LangsEnum.Pressure) + "(psig)" : N2703Helper.n2703DataDetails.Any(t => t.Unit == 2) ? N2703Helper.GetLangsText(LangsEnum.Pressure) + "(psia)" : N2703Helper.GetLangsText(LangsEnum.Pressure) + "(in.Hg)";
            // The header change and repaint go through N2703Helper.UpdateUI, as every UI update
            // reached from RefreshChart or LoadDataAsync does.
            N2703Helper.UpdateUI(this, () =>
            {
                dataGridViewDetail.Columns["Col_Press"].HeaderCell.Value = m_PressTitle;
                dataGridViewDetail.Refresh();
            });
        }
        /// <summary>
        /// 导出记录到CSV
        /// </summary>
        private void BtnExport_Click(object sender, EventArgs e)
        {
            // Export reads every detail row of the selected record, not just the page shown.
            // Cells[0] is the hidden ID; with no current row, Convert.ToInt32 receives null and
            // yields 0.
            var dataList = N2703DB.GetAllN2703DataDetail(Convert.ToInt32(dataGridViewData.CurrentRow?.Cells[0].Value));
            if (dataList == null || dataList.Count == 0)
            {
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoData));
                return;
            }
            // The record name is offered as the file name, and the dialog's csv default extension
            // is added when none is typed.
            saveFileDialog1.FileName= dataGridViewData.CurrentRow?.Cells[1].Value.ToString();
            if (saveFileDialog1.ShowDialog()==DialogResult.OK)
            {
                // SaveCSV returns a pair whose Key is the success flag and whose Value is the
                // failure text shown to the user.
                var result = CSVHelper.SaveCSV(dataList, saveFileDialog1.FileName);
                if (result.Key)
                {
                    FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.ExportSuccess));
                }
                else
                {
                    FormMsg.ShowMsg($"{N2703Helper.GetLangsText(LangsEnum.ExportFailed)}:{result.Value}");
                }
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        private void BtnQuery_Click(object sender, EventArgs e)
        {
            // The query's return value is not used. SetDefaultData then reselects from whatever
            // the bound record grid now shows.
            N2703DB.GetAllN2703Data(txtQuery.Text.Trim());
            SetDefaultData();
        }
        /// <summary>
        /// 重绘左侧记录ID
        /// </summary>
        private void DataGridViewData_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Row headers show a 1-based running number centred by measuring its text. It is the
            // row's position, not the record ID.
            string rowIndex = (e.RowIndex + 1).ToString();
            SizeF size = e.Graphics.MeasureString(rowIndex, dataGridViewData.Font);
            float x = e.RowBounds.Left + dataGridViewData.RowHeadersWidth / 2 - size.Width / 2;
            float y = e.RowBounds.Top + (e.RowBounds.Height) / 2 - size.Height / 2;
            e.Graphics.DrawString(rowIndex, dataGridViewData.Font, Brushes.Black, new PointF(x, y));
        }
        /// <summary>
        /// 重绘左侧记录ID
        /// </summary>
        private void DataGridViewDetail_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Detail numbers continue across pages. With pageSize 50, the first row on page 3 is 0
            // + 1 + 2 * 50 = 101.
            string rowIndex = (e.RowIndex + 1+(currentPage-1)* pageSize).ToString();
            SizeF size = e.Graphics.MeasureString(rowIndex, dataGridViewDetail.Font);
            float x = e.RowBounds.Left + dataGridViewDetail.RowHeadersWidth / 2 - size.Width / 2;
            float y = e.RowBounds.Top + (e.RowBounds.Height) / 2 - size.Height / 2;
            e.Graphics.DrawString(rowIndex, dataGridViewDetail.Font, Brushes.Black, new PointF(x, y));
        }
        /// <summary>
        /// 页容量发生变化时
        /// </summary>
        private void CmbPageSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the page size reloads the current record at the page typed in the box.
            // pageSize itself is read from the combo inside RefreshGridData.
            RefreshGridData(Convert.ToInt32(dataGridViewData.CurrentRow?.Cells[0].Value));
        }
        /// <summary>
        /// 页码只能输入数字
        /// </summary>
        private void TxtCurrentPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            //总共有两个判断. 第一个判断只能输入数字,第二个只能输入一个小数点  ,可以输入回半格  ,  
            if ((e.KeyChar < '0' || e.KeyChar > '9'))
            {
                // Digits, backspace (char 8) and '.' get through. Any other key is swallowed by
                // setting Handled.
                if (e.KeyChar != 8 && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
            }
            if (e.KeyChar == '.')
            {
                // Both the page box and the page-size combo are ToolStrip items, so the cast gives
                // their current text. An empty box cannot start with '.'.
                if (((ToolStripItem)sender).Text.Length <= 0)       //不让第一个字符为.  
                {
                    e.Handled = true;
                    return;
                }
                float f;
                bool result = false;
                // A dot is refused when the text parses now but would stop parsing with the dot
                // added, which allows only one dot: '12' may become '12.', but '1.2' cannot become
                // '1.2.'. A page such as 1.5 can still reach RefreshGridData, where int.TryParse
                // rejects it and the page-value error is shown.
                result = float.TryParse(((ToolStripItem)sender).Text, out f);
                if ((!float.TryParse(((ToolStripItem)sender).Text + e.KeyChar.ToString(), out f)))
                {
                    if (result)
                    {
                        e.Handled = true;
                        return;
                    }
                    e.Handled = false;
                }
            }
        }
        /// <summary>
        /// 跳转
        /// </summary>
        private void BtnJump_Click(object sender, EventArgs e)
        {
            // Jump reloads at whatever page is typed; the only check is the parse in
            // RefreshGridData.
            RefreshGridData(Convert.ToInt32(dataGridViewData.CurrentRow?.Cells[0].Value));
        }
        /// <summary>
        /// 跳转他末一页
        /// </summary>
        private void BtnLast_Click(object sender, EventArgs e)
        {
            // totalPage is the value computed by the most recent RefreshGridData call; it is 0 for
            // a record without rows, which stays on page 1.
            currentPage = Math.Max(totalPage, 1);
            txtCurrentPage.Text = currentPage.ToString();
            RefreshGridData(Convert.ToInt32(dataGridViewData.CurrentRow?.Cells[0].Value));
        }
        /// <summary>
        /// 下一页
        /// </summary>
        private void BtnNext_Click(object sender, EventArgs e)
        {
            // The page is clamped at totalPage, so clicking Next on the last page reloads that
            // same page; a record without rows has no pages and stays on page 1.
            currentPage++;
            if (currentPage >= totalPage)
            {
                currentPage = Math.Max(totalPage, 1);
            }
            txtCurrentPage.Text = currentPage.ToString();
            RefreshGridData(Convert.ToInt32(dataGridViewData.CurrentRow?.Cells[0].Value));
        }
        /// <summary>
        /// 上一页
        /// </summary>
        private void BtnPrevious_Click(object sender, EventArgs e)
        {
            //设置上一页  
            if (currentPage == 1)
            {
                // Page 1 is the lower bound; nothing is reloaded when already there.
                return;
            }
            currentPage--;
            txtCurrentPage.Text = currentPage.ToString();
            RefreshGridData(Convert.ToInt32(dataGridViewData.CurrentRow?.Cells[0].Value));
        }
        /// <summary>
        /// 跳转到首页
        /// </summary>
        private void BtnFirst_Click(object sender, EventArgs e)
        {
            currentPage = 1;
            txtCurrentPage.Text = currentPage.ToString();
            RefreshGridData(Convert.ToInt32(dataGridViewData.CurrentRow?.Cells[0].Value));
        }
        private void ZedGraphControl1_MouseMove(object sender, MouseEventArgs e)
        {
            // Runs on every mouse move over the chart and rebuilds the tooltip text from scratch
            // each time.
            GraphPane pane = zedGraphControl1.GraphPane;

            // 创建一个字符串构建器来保存所有曲线上的点位信息
            StringBuilder toolTipText = new StringBuilder();
            // One drawing surface per move, released when the handler returns.
            using Graphics graphics = zedGraphControl1.CreateGraphics();

            // 遍历所有曲线
            foreach (CurveItem curve in pane.CurveList)
            {
                // 检查鼠标是否在曲线附近
                if (pane.FindNearestObject(new PointF(e.X, e.Y), graphics, out object nearestObject, out int nearestPointIndex))
                {
                    // FindNearestObject gives a single nearest object for the cursor, so at most
                    // the matching curve adds a line. When the cursor is near neither curve the
                    // text stays empty, which clears the tooltip.
                    if (nearestObject == curve && nearestPointIndex >= 0)
                    {
                        double x = curve.Points[nearestPointIndex].X;
                        double y = curve.Points[nearestPointIndex].Y;

                        // 将曲线名称和点位信息添加到字符串构建器中
                        toolTipText.AppendLine($"{curve.Label.Text}: X: {x:0.00}, Y: {y:0.00}");
                    }
                }
            }

            // 显示ToolTip
            toolTip1.SetToolTip(zedGraphControl1, toolTipText.ToString());
        }

        private void DataGridViewDetail_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The column index is looked up by name on every call, so the mapping follows the Unit
            // column wherever it sits.
            int columnIndex = dataGridViewDetail.Columns["Col_Unit"].Index;

            if (e.ColumnIndex == columnIndex && e.Value != null)
            {
                // Unit cells hold an int code: 0 shows psig, 2 shows psia, and anything else shows
                // in.Hg. FormattingApplied stops the grid from formatting the raw number
                // afterwards.
                var num = (int)e.Value;
                e.Value = num == 0 ? "psig" : num == 2 ? "psia" : "in.Hg";
                e.FormattingApplied = true;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void BtnDel_Click(object sender, EventArgs e)
        {
            var row = dataGridViewData.CurrentRow;
            if (row == null)
            {
                //没有选择数据
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.PleaseSelect));
                return;
            }
            // The row index is used directly as the index into N2703Helper.n2703Datas. This holds
            // while the grid shows that bound list in its own order.
            var data = N2703Helper.n2703Datas[row.Index];
            if (FormMsg.ShowMsgDialog(N2703Helper.GetLangsText(LangsEnum.DeleteAll)) == DialogResult.OK)
            {
                // The list is re-queried only when the delete succeeds, but SetDefaultData runs
                // either way and moves the selection to the first row.
                if (N2703DB.DeleteN2703Data(data.ID))
                {
                    N2703DB.GetAllN2703Data("");
                }
                SetDefaultData();
            }
        }
        /// <summary>
        /// 设置默认数据
        /// </summary>
        private void SetDefaultData()
        {
            // Setting CurrentCell can also raise CurrentCellChanged, which starts LoadDataAsync
            // for that row. The explicit RefreshGridData below loads the detail page either way.
            if (dataGridViewData.Rows.Count > 0)
            {
                dataGridViewData.Focus();
                dataGridViewData.CurrentCell = dataGridViewData.Rows[0].Cells["Col_Name"];
                RefreshGridData(Convert.ToInt32(dataGridViewData.Rows[0].Cells["Col_ID"].Value));
            }
            else
            {
                // -1 takes the clearing branch of RefreshGridData, which empties the details and
                // the chart.
                RefreshGridData(-1);
            }
        }
        /// <summary>
        /// 当前元素发生变化时
        /// </summary>
        private async void DataGridViewData_CurrentCellChanged(object sender, EventArgs e)
        {
            // A newly selected record always starts on page 1. The async void signature is what
            // the event handler needs, and errors inside the load are caught and logged there.
            txtCurrentPage.Text = "1";
            await LoadDataAsync();
        }
        private async Task LoadDataAsync()
        {
            // The background task hands its whole body to N2703Helper.UpdateUI with this control.
            // The row lookup, the database read and the label and chart updates all happen inside
            // that action.
            await Task.Factory.StartNew(() =>
            {
                // Starts at -1, so if no row is current or an error occurs, the finally block
                // clears the details instead of loading a record.
                int currentID = -1;
                N2703Helper.UpdateUI(this, () =>
                {
                    try
                    {
                        // Y is -1 when the grid has no current cell, for example after the record
                        // list becomes empty.
                        if (dataGridViewData.CurrentCellAddress.Y >= 0)
                        {
                            var row = dataGridViewData.CurrentRow;
                            if (row == null)
                            {
                                //没有选择数据
                                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.PleaseSelect));
                                return;
                            }
                            var data = N2703Helper.n2703Datas[row.Index];
                            currentID = data.ID;
                            // All detail rows of the record are read here to build the full
                            // curves, regardless of which page the grid shows.
                            var list = N2703DB.GetAllN2703DataDetail(data.ID);
                            pointPairsFlow.Clear();
                            pointPairsPress.Clear();
                            if (list != null && list.Count > 0)
                            {
                                list.ForEach(t =>
                                {
                                    // Rows with backup text carry the leak result and are not
                                    // plotted; only rows with empty backup become chart points.
                                    // When several rows carry text, the last one processed sets
                                    // the label.
                                    if (!string.IsNullOrEmpty(t.backup))
                                    {
                                        //最后1组为检漏结果
                                        try
                                        {
                                            // With more than three '&' separators the fourth field
                                            // is shown, otherwise the second: 'a&b&c&d&e' shows d
                                            // and 'a&b' shows b. Text with no '&' makes index 1
                                            // fail, and the catch then shows the raw text.
                                            if (t.backup.Count(k => k == '&') > 3)
                                            {
                                                lblLeakResult.Text = t.backup.Split('&')[3];
                                            }
                                            else
                                            {
                                                lblLeakResult.Text = t.backup.Split('&')[1];
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            AppLog.Error(ex);
                                            lblLeakResult.Text = t.backup;
                                        }
                                    }
                                    else
                                    {
                                        pointPairsFlow.Add(new PointPair() { Y = t.Flow, X = t.Time });
                                        pointPairsPress.Add(new PointPair() { Y = t.Press, X = t.Time });
                                    }
                                });
                                //轴设置
                                var pane = zedGraphControl1.GraphPane;
                                // The X range spans every row's Time, result rows included. With a
                                // single row the maximum is fixed at 10, so the range is not zero
                                // width.
                                pane.XAxis.Scale.Min = list.Min(t => t.Time);
                                pane.XAxis.Scale.Max = list.Count == 1 ? 10 : list.Max(t => t.Time);
                            }
                            // Rescaling runs even when the record has no rows, so the cleared
                            // curves are redrawn.
                            ResetScale(zedGraphControl1);
                        }

                    }
                    catch (Exception ex)
                    {
                        AppLog.Error(ex);
                    }
                    finally
                    {
                        // This also runs after the early return for a missing row. It loads the
                        // detail page for the selected ID, or clears the details while the ID is
                        // still -1.
                        RefreshGridData(currentID);

                    }
                });
            });
        }
        /// <summary>
        /// 根据指定ID
        /// </summary>
        private void RefreshGridData(int? ID)
        {
            // Null, zero and negative IDs are treated as no selection.
            if (ID != null && ID > 0)
            {
                // Resetting this flag makes the next live reading in RefreshChart rebuild the
                // pressure titles.
                N2703Helper.isNotRefresh = false;
                // The key filter on both boxes lets digits, backspace and dots through, and either
                // box can be emptied, so both are parsed; a failed parse leaves 0 in the field, and
                // only positive numbers load a page.
                if (int.TryParse(cmbPageSize.Text, out pageSize) && pageSize > 0 && int.TryParse(txtCurrentPage.Text, out currentPage) && currentPage > 0)
                {
                    // The skip is (page - 1) * pageSize, so page 3 at 50 per page skips 100 rows.
                    // The return value is used as the record's total detail count.
                    totalNum = N2703DB.GetAllN2703DataDetailNew(ID, (currentPage - 1) * pageSize, pageSize);
                    // Pages round up: 125 rows at 50 per page give ceil(2.5) = 3 pages, and no
                    // rows give 0.
                    totalPage = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(totalNum) / pageSize));
                    lblAllCount.Text = totalPage.ToString();
                    RefreshGrid();
                }
                else
                {
                    FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.CurrentPageValueError));
                }
            }
            else
            {
                // Clearing branch: empties the shared detail list and resets its bindings so the
                // grid drops its rows, then empties both curves.
                N2703Helper.n2703DataDetails.Clear();
                N2703Helper.n2703DataDetails.ResetBindings();
                pointPairsFlow.Clear();
                pointPairsPress.Clear();
                ResetScale(zedGraphControl1);
            }
        }
        /// <summary>
        /// 设置曲线轴范围为最大值
        /// </summary>
        /// <param name="zgc"></param>
        private void ResetScale(ZedGraphControl zgc)
        {
            // Invalidate only queues a repaint, so the AxisChange and RestoreScale that follow
            // still take effect before the control is drawn.
            zgc.Invalidate();//刷新控件
            zgc.AxisChange();
            zgc.RestoreScale(zgc.GraphPane);
        }
        /// <summary>
        /// 刷新图表
        /// </summary>
        private void RefreshChart(N2703DataDetail obj)
        {
            // All work is passed to N2703Helper.UpdateUI with this control, as the other UI
            // updates in this file are.
            N2703Helper.UpdateUI(this, () =>
            {
                if (obj != null)
                {
                    // Each reading is appended to both curves, to Temp_n2703DataDetails and to the
                    // shown detail list. The grid then scrolls to its last row so the newest
                    // reading stays in view.
                    pointPairsFlow.Add(new PointPair() { Y = obj.Flow, X = obj.Time });
                    pointPairsPress.Add(new PointPair() { Y = obj.Press, X = obj.Time });

                    // Tell ZedGraph to refigure the axes since the data have changed
                    N2703Helper.Temp_n2703DataDetails.Add(obj);
                    ResetScale(zedGraphControl1);
                    N2703Helper.n2703DataDetails.Add(obj);
                    dataGridViewDetail.FirstDisplayedScrollingRowIndex = dataGridViewDetail.Rows.Count - 1;
                    // isNotRefresh is false after BtnAdd_Click and after each RefreshGridData. The
                    // unit-dependent titles are therefore rebuilt once, and the flag then blocks
                    // repeats for later readings.
                    if (!N2703Helper.isNotRefresh)
                    {
                        var unitName = $"({N2703Helper.GetUnitName()})";
                        zedGraphControl1.GraphPane.Y2Axis.Title.Text = N2703Helper.GetLangsText(LangsEnum.Pressure) + unitName;
                        zedGraphControl1.GraphPane.YAxis.Scale.Format = "0.00";
                        zedGraphControl1.GraphPane.Y2Axis.Scale.Format = "0.00";
                        RefreshGrid();
                        N2703Helper.isNotRefresh = true;
                    }
                }
                else
                {
                    //全部完成
                    splitContainer1.Panel1.Enabled = toolStrip2.Enabled = true;
                    // End of test: once the record panel and paging toolbar are enabled again, the
                    // detail page of the test's record is reloaded using N2703Helper.CurrentID.
                    RefreshGridData(N2703Helper.CurrentID);
                    // The X range is fitted to the plotted flow points. With no points the
                    // previous range is kept.
                    if (pointPairsFlow != null && pointPairsFlow.Count > 0)
                    {
                        //轴设置
                        zedGraphControl1.GraphPane.XAxis.Scale.Min = pointPairsFlow.Min(t => t.X);
                        zedGraphControl1.GraphPane.XAxis.Scale.Max = pointPairsFlow.Max(t => t.X);
                        zedGraphControl1.GraphPane.YAxis.Scale.Format = "0.00";
                        zedGraphControl1.GraphPane.Y2Axis.Scale.Format = "0.00";
                    }

                    ResetScale(zedGraphControl1);
                    try
                    {
                        // LeakCheckResult, cleared in BtnAdd_Click, shows its leak-check field as
                        // LoadDataAsync does: the fourth with more than three '&', else the second.
                        // Without any '&' the index fails, and the catch shows the whole string.
                        if (!string.IsNullOrEmpty(N2703Helper.LeakCheckResult))
                        {
                            lblLeakResult.Text = N2703Helper.LeakCheckResult.Split('&')[N2703Helper.LeakCheckResult.Count(k => k == '&') > 3 ? 3 : 1];
                        }
                    }
                    catch (Exception ex)
                    {
                        AppLog.Error(ex);
                        lblLeakResult.Text = N2703Helper.LeakCheckResult;
                    }
                }
            });
        }
        /// <summary>
        /// 新建
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // A test can start only while N2703Helper reports a connected device.
            if (!N2703Helper.isConnection)
            {
                //提示无设备连接
                FormMsg.ShowMsg(N2703Helper.GetLangsText(LangsEnum.NoDevice));
                return;
            }
            // The previous result is cleared first, so the end-of-test branch of RefreshChart
            // shows nothing unless a new result is set.
            N2703Helper.LeakCheckResult = string.Empty;
            var frmInputName = new FormInputName();

            if (frmInputName.ShowDialog() == DialogResult.OK)
            {
                // A record is created only after the name dialog returns OK.
                var isSuccess = N2703DB.AddN2703Data(new N2703Data()
                {
                    Name = frmInputName.name,
                    CreateTime = DateTime.Now,
                });
                if (isSuccess)
                {
                    // The main window's callback receives false once the record exists, so a
                    // cancelled name dialog leaves the main buttons enabled.
                    N2703Helper.Action_RefreshMainBtn?.Invoke(false);
                    //获取ID //插入成功后要全局查询一次记录
                    N2703DB.GetAllN2703Data("");
                    // The new ID is found by name after a full re-query. With duplicate names the
                    // first match is taken, and an unmatched name leaves CurrentID null, which
                    // RefreshGridData treats as no record.
                    N2703Helper.CurrentID = N2703Helper.n2703Datas.FirstOrDefault(t => t.Name == frmInputName.name)?.ID;
                    //发送D指令
                    UDPHelper.UDPClient.Single.SendMsg("D000" + Environment.NewLine);
                    N2703Helper._SendStatus = N2703Helper.SendStatus.SendD;
                    // State for incoming readings is reset here: reading is enabled, the refresh
                    // and interval flags are cleared, the count is set to 0, and the previous
                    // test's buffered details and points are emptied.
                    N2703Helper.readFlag = true;
                    N2703Helper.isNotRefresh = N2703Helper.isGetInterval = false;
                    N2703Helper.SetRcount(0);
                    N2703Helper.Temp_n2703DataDetails.Clear();
                    pointPairsFlow.Clear();
                    pointPairsPress.Clear();
                    // Selecting the new row raises CurrentCellChanged and loads it. The record
                    // panel and paging toolbar then stay disabled until RefreshChart receives
                    // null, and the chart tab is shown for the live curves.
                    ResetCurrentIndex(frmInputName.name);
                    splitContainer1.Panel1.Enabled = toolStrip2.Enabled = false;
                    tabControl1.SelectedTab = tabChart;
                }
            }
        }
        /// <summary>
        /// 重置当前选中记录
        /// </summary>
        private void ResetCurrentIndex(string Name)
        {
            // The first record with this name is used. When none exists, IndexOf is given null and
            // returns -1 as long as the list holds no null entries, so the selection is left
            // unchanged.
            var data = N2703Helper.n2703Datas.FirstOrDefault(t => t.Name == Name);
            var index = N2703Helper.n2703Datas.IndexOf(data);
            if (index != -1)
            {
                // The row index equals the list index only while the grid shows the bound list in
                // its own order.
                dataGridViewData.Focus();
                dataGridViewData.CurrentCell = dataGridViewData.Rows[index].Cells["Col_Name"];
            }
        }
        #endregion
    }
}
