/*
 * Builds a home dashboard control. Half a second after construction a one-shot timer fills the
 * shared tab list, the follow-up counts, the sales figures and the current-month customer list,
 * then shows a login notice dialog if none has been shown yet. Follow-up counts come from
 * CFService.GetCounts with date-range conditions. Sales figures come from
 * SalerecordService.getSalerecordStatic, each call preceded by setting its static vwhere filter.
 * The single grid dgvSeeNow is refilled by the notice link and by two customer links; _selectTap
 * remembers which one last filled it, and the double-click handler reads it to decide whether to
 * open the edit dialog and which list to reload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Text;

using Com.KHSYS.Forms.Customer;
using Com.KHSYS.AppCode.NewSys;
using Com.KHSYS.AppCode.Customer;
using Com.KHSYS.AppCode.Login;
using Com.KHSYS.AppCode.Notice;
using Com.KHSYS.AppCode.Salerecord;
using Com.KHSYS.AppCode.SeeCustomer;
using Com.KHSYS.AppCode.SysParam;
using GPZ.AppCommons.Common;

using RaldeRa.AppCode.SysParam;

using System.Runtime.CompilerServices;

namespace RaldeRa.Forms.Index
{
    /// <summary>
    /// The control docks pnlIndex to fill itself and keeps panel22, which holds every label and the
    /// grid, centred inside pnlIndex.
    /// </summary>
    public class UCKHBasePage : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Name of the link label that last loaded dgvSeeNow. It starts empty, so double-clicks do
        /// nothing until label4 or label_SeeNowMore has loaded a list; the timer tick sets it to
        /// label4 through label4_Click.
        /// </summary>
        private string _selectTap = string.Empty;
        /// <summary>
        /// Static, so it is shared by every instance: once any instance has shown the login notice,
        /// later instances skip it.
        /// </summary>
        public static bool isShowNotice = false;
        #region 窗体加载事件

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UCKHBasePage()
        {
            // Must run before the timer lines below, because InitializeComponent creates tmrInit
            // and wires its Tick handler.
            this.InitializeComponent();
            //定时器
            tmrInit.Enabled = true;
            // Loading is deferred to tmrInit_Tick, which runs from the message loop 500 ms later,
            // after the constructor has returned.
            tmrInit.Interval = 500;
        }

        #endregion

        #region 模块切换

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UCIndex_SizeChanged(object sender, System.EventArgs e)
        {
            int left = 0;
            int top = 0;
            // Centres panel22 in pnlIndex with integer division: at the designer sizes 1113×646
            // and 980×629, left = 133/2 = 66 and top = 17/2 = 8. If pnlIndex is smaller than
            // panel22, the offsets go negative and panel22 is clipped.
            left = (this.pnlIndex.Width - this.panel22.Width) / 2;
            top = (this.pnlIndex.Height - this.panel22.Height) / 2;
            this.panel22.Location = new Point(left, top);
         }

        /// <summary>
        /// 切换模块
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LnkModel_Click(object sender, System.EventArgs e)
        {
            // The cast requires a Label sender; all seven icon labels wired to this handler in
            // InitializeComponent are Labels.
            Label lnk = (Label)sender;
            // The label's own Name is passed as both arguments, so renaming one of these labels
            // changes the value TsBtn receives.
            UCCHomePage.mainfrm.TsBtn(lnk.Name,lnk.Name);
        }



        #endregion

        /// <summary>
        /// 查询今日回访量,昨日回访量,未来一个月, 逾期回访及全部回访量
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FindCount()
        {
            // Each condition starts with AND so that it can be appended to the query GetCounts
            // builds. Each one compares lxtime against date-only text with strict bounds, so a
            // value equal to a bound is not counted.
            string cond = "";

            
            //今日回访量
            CFService cfSer = new CFService();
            // Today: after today's date and before tomorrow's date.
            cond = @"AND lxtime > '" + DateTime.Today.ToString("yyyy-MM-dd")  + "' AND lxtime < '" + DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + "'";

            // Results go to lblMonthYJ (today), lblYJ (yesterday), lblMonthFK (next month),
            // lblYestTodayCount (past month) and lbl_jrsl (no filter). Keep this mapping in mind
            // when moving a figure.
            this.lblMonthYJ.Text = cfSer.GetCounts(cond) + "项";
            
            //昨日回访量
            cond = " AND lxtime > '" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")
                 + "' AND lxtime < '" + DateTime.Now.ToString("yyyy-MM-dd") + "'";

            // Yesterday: Now is formatted to the date only, so using Now instead of Today does not
            // change the bounds.
            this.lblYJ.Text = cfSer.GetCounts(cond) + "项";

            //未来一个月回访量
            cond = "AND lxtime > '" + DateTime.Now.ToString("yyyy-MM-dd")
                     + "' AND lxtime < '" + DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd") + "'";
            
            // Next month runs from today to the same day next month. AddMonths clamps the day, so
            // from the 31st it ends on the last day of a shorter month.
            this.lblMonthFK.Text = cfSer.GetCounts(cond) + "项";

            //逾期回访

            cond = "AND lxtime > '" + DateTime.Today.AddMonths(-1).ToString("yyyy-MM-dd")
                    + "' AND lxtime < '" + DateTime.Now.ToString("yyyy-MM-dd") + "'";

            // Past month runs from the same day last month up to today, excluding today's date
            // itself.
            this.lblYestTodayCount.Text = cfSer.GetCounts(cond) + "项";

            cond = "";
            // An empty condition adds no filter, so this is GetCounts' overall count, suffixed 人
            // instead of 项.
            this.lbl_jrsl.Text = cfSer.GetCounts(cond) + "人";
            
            cfSer = null;
        }

        #region 首页面板布局

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void PanelSalerecord_SizeChanged(object sender, System.EventArgs e)
        {
            SetGroupLocation();


        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void SetGroupLocation()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StatisticsAllData()
        {
            // One SalerecordService serves four queries. Each query is selected by the static
            // SalerecordService.vwhere set just before the call, and only the first row of each
            // result is read. An exception in any block skips the blocks after it and leaves their
            // labels unchanged.
            SalerecordService salerecordService = new SalerecordService();
            try
            {
                string jkSum = "";
                //总
                DataTable dt;
                // Memberid is inserted verbatim inside IN ( ), so its text must already be a list
                // the query accepts.
                SalerecordService.vwhere = string.Format(" LoanMan IN ({0})", GPZ.AppCommons.FunctionParam.userEntity.Memberid);

                dt = salerecordService.getSalerecordStatic();
                if (dt != null && dt.Rows.Count > 0)
                {
                    string fkSum = ChkMoney(dt.Rows[0]["cashPlus"].ToString());
                    jkSum = ChkMoney(dt.Rows[0]["fk"].ToString());
                    // Columns sl and dqCount are shown with 笔 (a count) and yjSum with 万元 (an
                    // amount).
                    lblDq.Text = ChkMoney(dt.Rows[0]["sl"].ToString()) + "笔";
                    lblMonthDQ.Text = ChkMoney(dt.Rows[0]["yjSum"].ToString()) + "万元";
                    string dqcs = ChkMoney(dt.Rows[0]["dqCount"].ToString());
                    lblDqcs.Text = dqcs + "笔";
                    // ChkMoney can return "---". double.Parse throws on that text, which ends the
                    // method through the catch, so the later blocks are not filled.
                    if (double.Parse(dqcs) > 0)
                    {
                        // Colour is only ever set to red here and never set back.
                        lblDqcs.ForeColor = System.Drawing.Color.Red;
                    }
                }
                //今日
                SalerecordService.vwhere = string.Format(" credate >= '{0}' AND credate < '{1}'",
                    DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"));
                // Today's range is credate from today's date inclusive to tomorrow's date
                // exclusive. sl goes to lblJkSum, fk to lblCountSum and cashPlus to lbl_cb.
                dt = salerecordService.getSalerecordStatic();
                if (dt != null && dt.Rows.Count > 0)
                {
                    string jksum = ChkMoney(dt.Rows[0]["fk"].ToString());

                    string sl = ChkMoney(dt.Rows[0]["sl"].ToString());
                    lblJkSum.Text = sl + "笔";
                    lblCountSum.Text = jksum + "万元";
                    string LHJSum = ChkMoney(dt.Rows[0]["cashPlus"].ToString());
                    lbl_cb.Text = LHJSum + "万元";
                    // lbl_cb turns red when today's cashPlus is above zero, with the same "---"
                    // parse rule as above.
                    if (double.Parse(LHJSum) > 0)
                    {
                        lbl_cb.ForeColor = System.Drawing.Color.Red;
                    }
                }

                //今日业绩统计
                SalerecordService.vwhere = string.Format(" credate >= '{0}' AND credate < '{1}'",
                    DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"));
                // This block maps sl to lblLastMonthDqcs, yjSum to lblMonthJKSum and dqCount to
                // lblMonthFKSum, using the range set just above.
                dt = salerecordService.getSalerecordStatic();
                if (dt != null && dt.Rows.Count > 0)
                {
                    string fkSUM = ChkMoney(dt.Rows[0]["cashPlus"].ToString());
                    string jkSUM = ChkMoney(dt.Rows[0]["fk"].ToString());
                    lblLastMonthDqcs.Text = ChkMoney(dt.Rows[0]["sl"].ToString()) + "笔";
                    lblMonthJKSum.Text = ChkMoney(dt.Rows[0]["yjSum"].ToString()) + "万元";

                    string dqcs = ChkMoney(dt.Rows[0]["dqCount"].ToString());
                    lblMonthFKSum.Text = dqcs + "笔";
                    if (double.Parse(dqcs) > 0)
                    {
                        lblMonthFKSum.ForeColor = System.Drawing.Color.Red;
                    }
                }

                //近一个月业绩统计
                SalerecordService.vwhere = string.Format(" credate >= '{0}' AND credate < '{1}'",
                    DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
                // Range is from the same day last month inclusive to today's date exclusive, so
                // today's records are left out. sl goes to lblYestTodayYE, yjSum to LblTodayYe and
                // dqCount to lblFkSum.
                dt = salerecordService.getSalerecordStatic();
                if (dt != null && dt.Rows.Count > 0)
                {
                    string fkSUM = ChkMoney(dt.Rows[0]["cashPlus"].ToString());                    
                    string jkSUM = ChkMoney(dt.Rows[0]["fk"].ToString());
                    lblYestTodayYE.Text = ChkMoney(dt.Rows[0]["sl"].ToString()) + "笔";
                    LblTodayYe.Text = ChkMoney(dt.Rows[0]["yjSum"].ToString()) + "万元";

                    string dqcs = ChkMoney(dt.Rows[0]["dqCount"].ToString());
                    lblFkSum.Text = dqcs + "笔";
                    if (double.Parse(dqcs) > 0)
                    {
                        lblFkSum.ForeColor = System.Drawing.Color.Red;
                    }
                }

            }
            catch
            {
            }
            finally
            {
                salerecordService = null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ChkMoney(string mmCount)
        {
            // Every figure on the page passes through here: the raw cell text goes to
            // QCommon.CheckMoney, and an empty result becomes "---" so a label never shows a bare
            // unit suffix. Callers that parse the result must allow for "---".
            string fkSum = GPZ.AppCommons.Common.QCommon.CheckMoney(mmCount);
            if (fkSum.Length <= 0)
            {
                fkSum = "---";
            }
            return fkSum;
        }

        #endregion

        #region 最新公告事件

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void label_NoticeMore_Click(object sender, EventArgs e)
        {
            // Recording this name makes the double-click handler ignore rows in the notice list.
            _selectTap = label_NoticeMore.Name;
            GetNoticeList(dgvSeeNow);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetNoticeList(DataGridView dgv)
        {
            // Rebuilds the grid from scratch: it clears the columns, binds the notices, adds two
            // columns, then writes a bracketed type tag into each row's bt cell based on the row's
            // lx field.
            NoticeService noticeService = new NoticeService();
            dgv.Columns.Clear();
            // With AutoGenerateColumns off, only the columns added below appear, even though the
            // data source is set first.
            dgv.AutoGenerateColumns = false;
            // Only released notices (IsRelease = 1) whose ReleaseDate is at or before the current
            // minute are listed.
            NoticeService.vwhere = " AND IsRelease = 1 AND ReleaseDate<='"+DateTime.Now.ToString("yyyy-MM-dd HH:mm")+"' ";
            dgv.DataSource = noticeService.GetNoticeList(NoticeService.vwhere);

            ColumnService columnService = new ColumnService();

            WinControl.SetDataGridViewStyle_Multi(dgv);
            dgv.BorderStyle = BorderStyle.None;
            // Rows are 50 px high and cells wrap, so long text spreads over several lines instead
            // of being cut off.
            dgv.RowTemplate.Height = 50;
            dgv.RowHeadersVisible = false;
            dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True; //换行拉伸
            WinControl.AddTextBoxColumn("No", dgv, "编号", "dh", 60,true, DataGridViewAutoSizeColumnMode.None);
            WinControl.AddTextBoxColumn("Title", dgv, "标题", "bt", 220,true, false, DataGridViewAutoSizeColumnMode.Fill, DataGridViewContentAlignment.MiddleLeft);

            if (dgv != null && dgv.Rows.Count > 0)
            {

                string bt;
                int intRoutine = 0, intFNotice = 0, intNotice = 0, intStock=0, intBugFix=0, intOther=0;

                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // The cast requires GetNoticeList to return data whose rows bind as
                    // DataRowView, such as a DataTable, with an lx column.
                    string lx = ((DataRowView)dgv.Rows[i].DataBoundItem)["lx"].ToString();
                    switch (lx)
                    {
                        case "日常": 
                            intRoutine += 1;
                            bt = "【日常】";                            
                            break;
                        case "通知":
                            intFNotice += 1;
                            bt = "【通知】";  
                            break;
                        case "公告":
                            intNotice += 1;
                            bt = "【公告】";
                            break;
                        case "库存":
                            intStock += 1;
                            bt = "【库存】";
                            break;
                        case "Bug修正":
                            intBugFix += 1;
                            bt = "【Bug修正】";
                            break;
                        default:
                            // A type outside the five named ones is tagged as a system update when
                            // its lowercase form contains "update". For example, "SysUpdate"
                            // becomes "sysupdate", which matches, so it gets 【系统更新】. Any other
                            // type gets 【其它】.
                            if (lx.ToLower().IndexOf(@"update") >= 0)
                            {
                                intBugFix += 1;
                                bt = "【系统更新】";
                            }
                            else
                            {
                                intOther += 1;
                                bt = "【其它】";
                            }
                            break;
                    }
                    // The "bt" key must match the name given to the second column added above.
                    dgv.Rows[i].Cells["bt"].Value = bt;
                }
            }

        }

        #endregion

        #region 更多本月待回访客户
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void label4_Click(object sender, EventArgs e)
        {
            _selectTap = label4.Name;
            // The default branch of GetCFList builds its own date filter, so this condition does
            // not shape the list shown.
            SeeService.condition = "-1";
            GetCFList(dgvSeeNow, SeeService.condition, "label4");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void label_SeeNowMore_Click(object sender, EventArgs e)
        {
            _selectTap = label_SeeNowMore.Name;
            // CONVERT style 120 renders lxtime as yyyy-mm-dd hh:mi:ss, so a LIKE on the current
            // year-month prefix matches any contact time in this month.
            SeeService.condition = string.Format(" and CONVERT(varchar(20),lxtime,120) like '{0}%'", DateTime.Now.ToString("yyyy-MM"));
            GetCFList(dgvSeeNow, SeeService.condition, "label_SeeNowMore");
        }
         
       
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GetCFList(DataGridView dgv, string condition,string lableName)
        {
            
            dgv.Columns.Clear();
            dgv.AutoGenerateColumns = false;
            // The old binding is dropped before a branch assigns the new source, so a failed
            // branch leaves the grid empty rather than showing stale rows.
            dgv.DataSource = null;
            
            string xm = string.Empty;
            // The branch is chosen by exact string, so callers must pass "label_SeeNowMore"
            // literally; any other value loads the full-month list.
            switch (lableName)
            {
                case "label_SeeNowMore": //更多
                    xm = "开户人姓名";
                    NoticeService noticeService = new NoticeService();
                    // Passes the condition, the current user name, and today's start and today
                    // 23:59:59 as text.
                    dgv.DataSource = noticeService.GetNotice_TodaySee(condition, GPZ.AppCommons.FunctionParam.UserName,DateTime.Now.ToString("yyyy-MM-dd"),DateTime.Now.ToString("yyyy-MM-dd 23:59:59"));
                    noticeService = null;
                    break;
                default: //全部
                    xm = "名字";
                    CFService cFService = new CFService();
                    // These bounds are text comparisons. "yyyy-MM" is a prefix of every style-120
                    // value in the month and so sorts before all of them, which makes the range
                    // run from the first of this month through the end of today.
                    dgv.DataSource = cFService.GetCFList("DESC", string.Format(" and Convert(varchar,lxTime,120)>='{0}' AND Convert(varchar,lxTime,120)<='{1}'",
                        DateTime.Now.ToString("yyyy-MM"), DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59"));
                    cFService = null;
                    break;
            }
            
            WinControl.SetDataGridViewStyle(dgv);
            // Header text comes from the branch (开户人姓名 or 名字); the data field is xm either way.
            WinControl.AddTextBoxColumn("颜色类型", dgv, xm, "xm", 200, true, DataGridViewAutoSizeColumnMode.None);
            WinControl.AddTextBoxColumn("颜色类型", dgv, "联系时间", "lxr", 100, true, DataGridViewAutoSizeColumnMode.None);
            WinControl.AddTextBoxColumn("颜色类型", dgv, "联系方式", "lx", 100, true, DataGridViewAutoSizeColumnMode.None);
            // An unnamed Fill column takes up the remaining width.
            WinControl.AddTextBoxColumn("", dgv, "", "", 200, true, DataGridViewAutoSizeColumnMode.Fill);
            // Width-0 columns added with false keep lxtime, state and ly in the grid without
            // displaying them.
            WinControl.AddTextBoxColumn("颜色类型", dgv, "联系时间", "lxtime", 0, false);
            WinControl.AddTextBoxColumn("颜色类型", dgv, "联系状态", "state", 0, false);
            WinControl.AddTextBoxColumn("颜色类型", dgv, "了解途径", "ly", 0, false);

            WinControl.SetDataGridViewColumnSortMode(dgv);

            dgv.BorderStyle = BorderStyle.None;            
        }



        #endregion

        #region 待回访客户 行号
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DgvPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender; //获取发生事件的控件
            SolidBrush brush = new SolidBrush(dgv.RowHeadersDefaultCellStyle.ForeColor);
            // Draws the 1-based row number, so RowIndex 0 shows "1". It is placed 10 px right and
            // 4 px down from the row's top-left corner, using the header fore colour and the
            // default cell font; the brush is disposed after each row.
            e.Graphics.DrawString((e.RowIndex + 1).ToString(System.Globalization.CultureInfo.CurrentUICulture), dgv.DefaultCellStyle.Font, brush, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
            brush.Dispose();
        }

        #endregion

        #region 双击弹出窗口

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void DgvSeeNowCellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks are handled only after label4 (全部) or label_SeeNowMore (更多) filled
            // the grid with customers. Lists from other links, such as the notices, ignore them.
            if (this._selectTap.Equals("label4") || this._selectTap.Equals("label_SeeNowMore"))
            {
                DataGridView dgv = (DataGridView)sender;
                // Double-clicking the column header gives RowIndex −1, which is skipped.
                if (e.RowIndex >= 0)
                {
                    // Both customer sources must supply Tid, seeid and khname columns, or these
                    // lookups throw.
                    string tid = ((DataRowView)dgv.Rows[e.RowIndex].DataBoundItem).Row["Tid"].ToString();
                    // seeid is stored in both NewService.seeid and CFService.cf_seeid; together
                    // with cf_tid and mainName, these static fields pass the row's identity to the
                    // dialog.
                    NewService.seeid = CFService.cf_seeid = ((DataRowView)dgv.Rows[e.RowIndex].DataBoundItem).Row["seeid"].ToString() ;
                    NewService.mainName = ((DataRowView)dgv.Rows[e.RowIndex].DataBoundItem).Row["khname"].ToString();
                    CFService.cf_tid = tid;
                    FormShow frmShow = new FormShow();
                    // act is static and is set after the dialog object exists but before
                    // ShowDialog.
                    FormShow.act = "edit";
                    // On OK the same list is reloaded through its click handler, which also resets
                    // _selectTap to the same name.
                    if (frmShow.ShowDialog() == DialogResult.OK)
                    {
                        //分去更新不同的gdv

                        if (this._selectTap.Equals("label4"))
                        {   //全部
                            label4_Click(sender, e);
                        }
                        else
                        {   //更多
                            label_SeeNowMore_Click(sender, e);
                        }

                    }
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here.
                    frmShow.Dispose();
                }
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void QueryTeamMemberID()
        {
            // Builds the list only while UCCustomer.table_items is empty, so it runs once per
            // process once a value is stored. table_items must not be null here.
            if (UCCustomer.table_items.Length <= 0)
            {
                WNService wnService = new WNService();

                DataTable dtTabsItems = wnService.Search_WNGroup();

                if (dtTabsItems != null && dtTabsItems.Rows.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    // Rows are joined in reverse order: rows A, B, C give "C,B,A".
                    for (int i = dtTabsItems.Rows.Count - 1; i >= 0; i--)
                    {
                        string tabTitle = dtTabsItems.Rows[i]["paramgroup"].ToString();
                        if (sb.Length > 0)
                        {
                            sb.Append(","+tabTitle);
                        }
                        else
                        {
                            sb.Append(tabTitle);
                        }
                    }

                    // cusTabShow and ShowOrHide receive the same joined string. With no rows, both
                    // keep their previous values.
                    GPZ.AppCommons.FunctionParam.cusTabShow = GPZ.AppCommons.FunctionParam.ShowOrHide = sb.ToString();
                    dtTabsItems.Dispose();

                }


                // Base tab names that are always present; each group found below appends its own
                // fixed names.
                string addString = "未处理,待放款更新,已拒贷,贷记卡面签,收入证明面签,自雇人士面签,公积金面签,非面签,从未面签";
                // Contains tests a substring of the whole joined string, so a group name
                // containing another also matches; for example, "TabGroup80" would satisfy the
                // TabGroup8 test.
                if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("四大行"))
                {
                    addString = addString + ",五大行,农商行,邮储行";
                }
                if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("信托证券"))
                {
                    addString = addString + ",车位贷,中航信托,东莞信托,信托,太平洋,三顺,粤信,鹏信,百瑞信托,证券,华南,易鑫车贷";
                }
                if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("微贷金融"))
                {
                    addString = addString + ",安粤,东兴,福客多,粤财,微屋,挚泰金融,厚西资管,万融普惠,深投控,兴泰,长城国润,松湖众富,飞来峰,文银,微汇贷,长城国兴";
                }
                if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("大中小型民营银行"))
                {
                    addString = addString + ",深圳前海微众银行,平安普惠金融,挚泰,国美金融,易鑫征信,民生易贷,恒昌商务邹,前海微财,中企,互金小贷,广银联,企付天下,东亚前海,前海富邦银行,龙钢商业保理,小诺钱包,钱大掌柜贷,一路发";
                    addString = addString + ",易鑫养车贷,眼明科技贷,中企商城商家贷,煜武易通达,善诺征信,中金信托,熠德展嘉,小诺易贷,微众房抵贷,平安租赁保理,医易联,鑫顺隆,建设通,中企星联";
                }
                if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("外资银行"))
                {
                    addString = addString + ",花旗,渣打,汇丰,三菱";
                }

                if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("其余股份制商业银行"))
                {
                    addString = addString + ",广发,招商,兴业,华夏,浦发,光大,农村合作银行,民生,三农,村镇银行,新鸿基,农村商业银行,金融机构";
                }

                if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("其他银行"))
                {
                    addString = addString + ",工银安盛,东海国际,中银消费,恒丰,中信,招联,浙商,解押证明"; 
                }

                if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("TabGroup8"))
                {
                    addString = addString + ",TabGroup8";
                }

                if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("TabGroup9"))
                {
                    addString = addString + ",TabGroup9";
                }

                if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("TabGroup10"))
                {
                    addString = addString + ",TabGroup10";
                }

               
                string[] strSplit = GPZ.AppCommons.FunctionParam.cusTabShow.Split(',');

                if (strSplit.Length > 0)
                {
                    for (int i = 0; i < strSplit.Length; i++)
                    {
                        // Any entry containing 自定义银行 is appended unchanged.
                        if (strSplit[i].Contains("自定义银行"))
                        {
                            addString = addString + "," + strSplit[i];
                        }

                        else if ("省心贷,粤享贷,新快贷,分词发,关系贷,提款_经营按揭_未知行".Contains(strSplit[i]))
                        {
                            addString = addString + "," + "__" + strSplit[i];
                        }
                    }
                }

                UCCustomer.table_items = addString;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tmrInit_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first makes the tick run once. The steps run in order: tab list,
            // counts, sales figures, then the customer list through label4_Click, which sets
            // _selectTap.
            tmrInit.Enabled = false;
            QueryTeamMemberID();
            FindCount();
            StatisticsAllData();
            label4_Click(sender, e);
            // The flag is set before ShowDialog, which blocks until the user closes the notice.
            if (!isShowNotice)
            {
                isShowNotice = true;
                RaldeRa.Forms.notice.FormLoginNotice frmnotice = new RaldeRa.Forms.notice.FormLoginNotice();
                frmnotice.ShowDialog();
                frmnotice.Dispose();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UCIndex_Load(object sender, EventArgs e)
        {
           
            
           
        }


        #region 组件设计器生成的代码
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

     

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // components owns tmrInit and toolTip1, so both are disposed with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCKHBasePage));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlIndex = new System.Windows.Forms.Panel();
            this.panel22 = new System.Windows.Forms.Panel();
            this.label_NoticeMore = new System.Windows.Forms.Label();
            this.label_SeeNowMore = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dgvSeeNow = new System.Windows.Forms.DataGridView();
            this.lbl_cb = new System.Windows.Forms.Label();
            this.lblCountSum = new System.Windows.Forms.Label();
            this.lblJkSum = new System.Windows.Forms.Label();
            this.lblFkSum = new System.Windows.Forms.Label();
            this.LblTodayYe = new System.Windows.Forms.Label();
            this.lblYestTodayYE = new System.Windows.Forms.Label();
            this.lblMonthFKSum = new System.Windows.Forms.Label();
            this.lblMonthJKSum = new System.Windows.Forms.Label();
            this.lblLastMonthDqcs = new System.Windows.Forms.Label();
            this.lblDqcs = new System.Windows.Forms.Label();
            this.lblMonthDQ = new System.Windows.Forms.Label();
            this.lblDq = new System.Windows.Forms.Label();
            this.lblMonthYJ = new System.Windows.Forms.Label();
            this.lblYJ = new System.Windows.Forms.Label();
            this.lblMonthFK = new System.Windows.Forms.Label();
            this.lblYestTodayCount = new System.Windows.Forms.Label();
            this.lbl_jrsl = new System.Windows.Forms.Label();
            this.lbl_costTime = new System.Windows.Forms.Label();
            this.lbl_huifang = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbl_tel = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.tmrInit = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pnlIndex.SuspendLayout();
            this.panel22.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSeeNow)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlIndex
            // 
            this.pnlIndex.Controls.Add(this.panel22);
            this.pnlIndex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndex.Location = new System.Drawing.Point(0, 0);
            this.pnlIndex.Name = "pnlIndex";
            this.pnlIndex.Size = new System.Drawing.Size(1113, 646);
            this.pnlIndex.TabIndex = 4;
            this.pnlIndex.SizeChanged += new System.EventHandler(this.UCIndex_SizeChanged);
            // 
            // panel22
            // 
            this.panel22.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel22.BackgroundImage")));
            this.panel22.Controls.Add(this.label_NoticeMore);
            this.panel22.Controls.Add(this.label_SeeNowMore);
            this.panel22.Controls.Add(this.label4);
            this.panel22.Controls.Add(this.dgvSeeNow);
            this.panel22.Controls.Add(this.lbl_cb);
            this.panel22.Controls.Add(this.lblCountSum);
            this.panel22.Controls.Add(this.lblJkSum);
            this.panel22.Controls.Add(this.lblFkSum);
            this.panel22.Controls.Add(this.LblTodayYe);
            this.panel22.Controls.Add(this.lblYestTodayYE);
            this.panel22.Controls.Add(this.lblMonthFKSum);
            this.panel22.Controls.Add(this.lblMonthJKSum);
            this.panel22.Controls.Add(this.lblLastMonthDqcs);
            this.panel22.Controls.Add(this.lblDqcs);
            this.panel22.Controls.Add(this.lblMonthDQ);
            this.panel22.Controls.Add(this.lblDq);
            this.panel22.Controls.Add(this.lblMonthYJ);
            this.panel22.Controls.Add(this.lblYJ);
            this.panel22.Controls.Add(this.lblMonthFK);
            this.panel22.Controls.Add(this.lblYestTodayCount);
            this.panel22.Controls.Add(this.lbl_jrsl);
            this.panel22.Controls.Add(this.lbl_costTime);
            this.panel22.Controls.Add(this.lbl_huifang);
            this.panel22.Controls.Add(this.label37);
            this.panel22.Controls.Add(this.label31);
            this.panel22.Controls.Add(this.label6);
            this.panel22.Controls.Add(this.lbl_tel);
            this.panel22.Controls.Add(this.label41);
            this.panel22.Location = new System.Drawing.Point(79, 3);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(980, 629);
            this.panel22.TabIndex = 0;
            // 
            // label_NoticeMore
            // 
            this.label_NoticeMore.BackColor = System.Drawing.Color.Transparent;
            this.label_NoticeMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_NoticeMore.ForeColor = System.Drawing.Color.Transparent;
            this.label_NoticeMore.Location = new System.Drawing.Point(218, 188);
            this.label_NoticeMore.Name = "label_NoticeMore";
            this.label_NoticeMore.Size = new System.Drawing.Size(67, 15);
            this.label_NoticeMore.TabIndex = 68;
            this.label_NoticeMore.Click += new System.EventHandler(this.label_NoticeMore_Click);
            // 
            // label_SeeNowMore
            // 
            this.label_SeeNowMore.BackColor = System.Drawing.Color.Transparent;
            this.label_SeeNowMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label_SeeNowMore.ForeColor = System.Drawing.Color.Transparent;
            this.label_SeeNowMore.Location = new System.Drawing.Point(135, 188);
            this.label_SeeNowMore.Name = "label_SeeNowMore";
            this.label_SeeNowMore.Size = new System.Drawing.Size(67, 15);
            this.label_SeeNowMore.TabIndex = 67;
            this.label_SeeNowMore.Click += new System.EventHandler(this.label_SeeNowMore_Click);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label4.ForeColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(53, 188);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 15);
            this.label4.TabIndex = 66;
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // dgvSeeNow
            // 
            this.dgvSeeNow.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSeeNow.BackgroundColor = System.Drawing.Color.White;
            this.dgvSeeNow.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSeeNow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvSeeNow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSeeNow.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgvSeeNow.Location = new System.Drawing.Point(45, 219);
            this.dgvSeeNow.Name = "dgvSeeNow";
            this.dgvSeeNow.RowTemplate.Height = 23;
            this.dgvSeeNow.Size = new System.Drawing.Size(664, 373);
            this.dgvSeeNow.TabIndex = 65;
            this.dgvSeeNow.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvSeeNowCellDoubleClick);
            this.dgvSeeNow.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvPostPaint);
            // 
            // lbl_cb
            // 
            this.lbl_cb.AutoSize = true;
            this.lbl_cb.BackColor = System.Drawing.Color.Transparent;
            this.lbl_cb.Location = new System.Drawing.Point(839, 580);
            this.lbl_cb.Name = "lbl_cb";
            this.lbl_cb.Size = new System.Drawing.Size(0, 12);
            this.lbl_cb.TabIndex = 53;
            // 
            // lblCountSum
            // 
            this.lblCountSum.AutoSize = true;
            this.lblCountSum.BackColor = System.Drawing.Color.Transparent;
            this.lblCountSum.Location = new System.Drawing.Point(839, 556);
            this.lblCountSum.Name = "lblCountSum";
            this.lblCountSum.Size = new System.Drawing.Size(0, 12);
            this.lblCountSum.TabIndex = 52;
            // 
            // lblJkSum
            // 
            this.lblJkSum.AutoSize = true;
            this.lblJkSum.BackColor = System.Drawing.Color.Transparent;
            this.lblJkSum.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblJkSum.Location = new System.Drawing.Point(858, 531);
            this.lblJkSum.Name = "lblJkSum";
            this.lblJkSum.Size = new System.Drawing.Size(0, 12);
            this.lblJkSum.TabIndex = 51;
            // 
            // lblFkSum
            // 
            this.lblFkSum.AutoSize = true;
            this.lblFkSum.BackColor = System.Drawing.Color.Transparent;
            this.lblFkSum.Location = new System.Drawing.Point(839, 494);
            this.lblFkSum.Name = "lblFkSum";
            this.lblFkSum.Size = new System.Drawing.Size(0, 12);
            this.lblFkSum.TabIndex = 50;
            // 
            // LblTodayYe
            // 
            this.LblTodayYe.AutoSize = true;
            this.LblTodayYe.BackColor = System.Drawing.Color.Transparent;
            this.LblTodayYe.Location = new System.Drawing.Point(839, 470);
            this.LblTodayYe.Name = "LblTodayYe";
            this.LblTodayYe.Size = new System.Drawing.Size(0, 12);
            this.LblTodayYe.TabIndex = 49;
            // 
            // lblYestTodayYE
            // 
            this.lblYestTodayYE.AutoSize = true;
            this.lblYestTodayYE.BackColor = System.Drawing.Color.Transparent;
            this.lblYestTodayYE.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblYestTodayYE.Location = new System.Drawing.Point(858, 445);
            this.lblYestTodayYE.Name = "lblYestTodayYE";
            this.lblYestTodayYE.Size = new System.Drawing.Size(0, 12);
            this.lblYestTodayYE.TabIndex = 48;
            // 
            // lblMonthFKSum
            // 
            this.lblMonthFKSum.AutoSize = true;
            this.lblMonthFKSum.BackColor = System.Drawing.Color.Transparent;
            this.lblMonthFKSum.Location = new System.Drawing.Point(839, 423);
            this.lblMonthFKSum.Name = "lblMonthFKSum";
            this.lblMonthFKSum.Size = new System.Drawing.Size(0, 12);
            this.lblMonthFKSum.TabIndex = 47;
            // 
            // lblMonthJKSum
            // 
            this.lblMonthJKSum.AutoSize = true;
            this.lblMonthJKSum.BackColor = System.Drawing.Color.Transparent;
            this.lblMonthJKSum.Location = new System.Drawing.Point(839, 399);
            this.lblMonthJKSum.Name = "lblMonthJKSum";
            this.lblMonthJKSum.Size = new System.Drawing.Size(0, 12);
            this.lblMonthJKSum.TabIndex = 46;
            // 
            // lblLastMonthDqcs
            // 
            this.lblLastMonthDqcs.AutoSize = true;
            this.lblLastMonthDqcs.BackColor = System.Drawing.Color.Transparent;
            this.lblLastMonthDqcs.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblLastMonthDqcs.Location = new System.Drawing.Point(858, 374);
            this.lblLastMonthDqcs.Name = "lblLastMonthDqcs";
            this.lblLastMonthDqcs.Size = new System.Drawing.Size(0, 12);
            this.lblLastMonthDqcs.TabIndex = 45;
            // 
            // lblDqcs
            // 
            this.lblDqcs.AutoSize = true;
            this.lblDqcs.BackColor = System.Drawing.Color.Transparent;
            this.lblDqcs.Location = new System.Drawing.Point(839, 344);
            this.lblDqcs.Name = "lblDqcs";
            this.lblDqcs.Size = new System.Drawing.Size(0, 12);
            this.lblDqcs.TabIndex = 44;
            // 
            // lblMonthDQ
            // 
            this.lblMonthDQ.AutoSize = true;
            this.lblMonthDQ.BackColor = System.Drawing.Color.Transparent;
            this.lblMonthDQ.Location = new System.Drawing.Point(839, 320);
            this.lblMonthDQ.Name = "lblMonthDQ";
            this.lblMonthDQ.Size = new System.Drawing.Size(0, 12);
            this.lblMonthDQ.TabIndex = 43;
            // 
            // lblDq
            // 
            this.lblDq.AutoSize = true;
            this.lblDq.BackColor = System.Drawing.Color.Transparent;
            this.lblDq.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblDq.Location = new System.Drawing.Point(858, 295);
            this.lblDq.Name = "lblDq";
            this.lblDq.Size = new System.Drawing.Size(0, 12);
            this.lblDq.TabIndex = 42;
            // 
            // lblMonthYJ
            // 
            this.lblMonthYJ.AutoSize = true;
            this.lblMonthYJ.BackColor = System.Drawing.Color.Transparent;
            this.lblMonthYJ.Location = new System.Drawing.Point(889, 203);
            this.lblMonthYJ.Name = "lblMonthYJ";
            this.lblMonthYJ.Size = new System.Drawing.Size(0, 12);
            this.lblMonthYJ.TabIndex = 41;
            // 
            // lblYJ
            // 
            this.lblYJ.AutoSize = true;
            this.lblYJ.BackColor = System.Drawing.Color.Transparent;
            this.lblYJ.Location = new System.Drawing.Point(889, 172);
            this.lblYJ.Name = "lblYJ";
            this.lblYJ.Size = new System.Drawing.Size(0, 12);
            this.lblYJ.TabIndex = 40;
            // 
            // lblMonthFK
            // 
            this.lblMonthFK.AutoSize = true;
            this.lblMonthFK.BackColor = System.Drawing.Color.Transparent;
            this.lblMonthFK.Location = new System.Drawing.Point(889, 141);
            this.lblMonthFK.Name = "lblMonthFK";
            this.lblMonthFK.Size = new System.Drawing.Size(0, 12);
            this.lblMonthFK.TabIndex = 39;
            // 
            // lblYestTodayCount
            // 
            this.lblYestTodayCount.AutoSize = true;
            this.lblYestTodayCount.BackColor = System.Drawing.Color.Transparent;
            this.lblYestTodayCount.Location = new System.Drawing.Point(889, 111);
            this.lblYestTodayCount.Name = "lblYestTodayCount";
            this.lblYestTodayCount.Size = new System.Drawing.Size(0, 12);
            this.lblYestTodayCount.TabIndex = 38;
            // 
            // lbl_jrsl
            // 
            this.lbl_jrsl.AutoSize = true;
            this.lbl_jrsl.BackColor = System.Drawing.Color.Transparent;
            this.lbl_jrsl.Location = new System.Drawing.Point(889, 71);
            this.lbl_jrsl.Name = "lbl_jrsl";
            this.lbl_jrsl.Size = new System.Drawing.Size(0, 12);
            this.lbl_jrsl.TabIndex = 37;
            // 
            // lbl_costTime
            // 
            this.lbl_costTime.BackColor = System.Drawing.Color.Transparent;
            this.lbl_costTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_costTime.ForeColor = System.Drawing.Color.Transparent;
            this.lbl_costTime.Location = new System.Drawing.Point(623, 73);
            this.lbl_costTime.Name = "lbl_costTime";
            this.lbl_costTime.Size = new System.Drawing.Size(68, 83);
            this.lbl_costTime.TabIndex = 31;
            this.toolTip1.SetToolTip(this.lbl_costTime, "本月待回访客户");
            this.lbl_costTime.Click += new System.EventHandler(this.LnkModel_Click);
            // 
            // lbl_huifang
            // 
            this.lbl_huifang.BackColor = System.Drawing.Color.Transparent;
            this.lbl_huifang.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_huifang.ForeColor = System.Drawing.Color.Transparent;
            this.lbl_huifang.Location = new System.Drawing.Point(524, 73);
            this.lbl_huifang.Name = "lbl_huifang";
            this.lbl_huifang.Size = new System.Drawing.Size(68, 83);
            this.lbl_huifang.TabIndex = 30;
            this.toolTip1.SetToolTip(this.lbl_huifang, "客户回访");
            this.lbl_huifang.Click += new System.EventHandler(this.LnkModel_Click);
            // 
            // label37
            // 
            this.label37.BackColor = System.Drawing.Color.Transparent;
            this.label37.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label37.ForeColor = System.Drawing.Color.Transparent;
            this.label37.Location = new System.Drawing.Point(432, 73);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(68, 83);
            this.label37.TabIndex = 29;
            this.toolTip1.SetToolTip(this.label37, "客户回访");
            this.label37.Click += new System.EventHandler(this.LnkModel_Click);
            // 
            // label31
            // 
            this.label31.BackColor = System.Drawing.Color.Transparent;
            this.label31.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label31.ForeColor = System.Drawing.Color.Transparent;
            this.label31.Location = new System.Drawing.Point(331, 73);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(68, 83);
            this.label31.TabIndex = 28;
            this.toolTip1.SetToolTip(this.label31, "客户回访");
            this.label31.Click += new System.EventHandler(this.LnkModel_Click);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label6.ForeColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(237, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 83);
            this.label6.TabIndex = 27;
            this.toolTip1.SetToolTip(this.label6, "业绩统计");
            this.label6.Click += new System.EventHandler(this.LnkModel_Click);
            // 
            // lbl_tel
            // 
            this.lbl_tel.BackColor = System.Drawing.Color.Transparent;
            this.lbl_tel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbl_tel.ForeColor = System.Drawing.Color.Transparent;
            this.lbl_tel.Location = new System.Drawing.Point(144, 73);
            this.lbl_tel.Name = "lbl_tel";
            this.lbl_tel.Size = new System.Drawing.Size(68, 83);
            this.lbl_tel.TabIndex = 26;
            this.toolTip1.SetToolTip(this.lbl_tel, "内部电话管理");
            this.lbl_tel.Click += new System.EventHandler(this.LnkModel_Click);
            // 
            // label41
            // 
            this.label41.BackColor = System.Drawing.Color.Transparent;
            this.label41.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label41.ForeColor = System.Drawing.Color.Transparent;
            this.label41.Location = new System.Drawing.Point(53, 73);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(67, 83);
            this.label41.TabIndex = 25;
            this.toolTip1.SetToolTip(this.label41, "客户管理");
            this.label41.Click += new System.EventHandler(this.LnkModel_Click);
            // 
            // tmrInit
            // 
            this.tmrInit.Tick += new System.EventHandler(this.tmrInit_Tick);
            // 
            // UCKHBasePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlIndex);
            this.Name = "Formxxx";
            this.Size = new System.Drawing.Size(1113, 646);
            this.Load += new System.EventHandler(this.UCIndex_Load);
            this.pnlIndex.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSeeNow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel pnlIndex;
        private Panel panel22;
        private Label label_NoticeMore;
        private Label label_SeeNowMore;
        private Label label4;
        /// <summary>
        /// Shared by the notice list and both customer lists; see _selectTap.
        /// </summary>
        private DataGridView dgvSeeNow;
        private Label lbl_cb;
        private Label lblCountSum;
        private Label lblJkSum;
        private Label lblFkSum;
        private Label LblTodayYe;
        private Label lblYestTodayYE;
        private Label lblMonthFKSum;
        private Label lblMonthJKSum;
        private Label lblLastMonthDqcs;
        private Label lblDqcs;
        private Label lblMonthDQ;
        private Label lblDq;
        private Label lblMonthYJ;
        private Label lblYJ;
        private Label lblMonthFK;
        private Label lblYestTodayCount;
        private Label lbl_jrsl;
        private Label lbl_costTime;
        private Label lbl_huifang;
        private Label label37;
        private Label label31;
        private Label label6;
        private Label lbl_tel;
        private Label label41;
        /// <summary>
        /// Created with components as its container, so Dispose releases it.
        /// </summary>
        private Timer tmrInit;
        private ToolTip toolTip1;



    }
}
