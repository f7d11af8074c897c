/*
 * Home page user control that fills two customer grids, a notice grid, four sales bars and five
 * visit-count labels from service classes. Load starts a 200 ms timer, and its first tick disables
 * it, runs every loader and then shows a modal login notice. The service queries are chosen by
 * static condition strings such as SeeService.condition, SalerecordService.vwhere and
 * NoticeService.vwhere, which are set just before each call, so these loaders share that state and
 * must not interleave. The work and see grids share one loader and one double-click handler. That
 * handler passes the clicked row to the customer form through static fields and reloads both grids
 * when the form returns OK.
 */
#pragma warning disable 1591

namespace RaldeRa.Forms
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;

	using Com.KHSYS.AppCode.Customer;
	using Com.KHSYS.AppCode.Notice;
	using Com.KHSYS.AppCode.NewSys;
	using Com.KHSYS.AppCode.Salerecord;
	using Com.KHSYS.AppCode.SeeCustomer;
	using Com.KHSYS.Forms.Notice;
	using GPZ.AppCommons;
	using GPZ.AppCommons.Common;
	using Com.KHSYS.AppCode.SysParam;
    
	
	/// <summary>
	/// The start page: follow-up and work grids, notices, sales progress bars and visit counts, all
	/// loaded on the first timer tick.
	/// </summary>
	public class UCCHomePage : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// 主窗体与简洁窗体的实例，供各页面回调
		/// </summary>
		public static MainForm mainfrm;
		/// <summary>
		/// Nothing in this control reads or assigns these two form fields. Because they are static,
		/// one value is shared by every instance.
		/// </summary>
		public static MainMinForm mainminfrm;
		private System.Windows.Forms.Label lblLegendCaption;
		private System.Windows.Forms.Label lblLegendDone;
		private System.Windows.Forms.Label lblLegendTotal;
		private System.Windows.Forms.Label lblTodayCountCaption;
		/// <summary>
		/// Each of the four bar panels holds a Fill total label and a Left-docked done label.
		/// getGroupInfo sets the done label's width, and the total label fills whatever width is
		/// left.
		/// </summary>
		private System.Windows.Forms.Panel panelSalesTodayBar;
		private System.Windows.Forms.Panel panelSalesMonthBackBar;
		private System.Windows.Forms.Panel panelSalesDayBar;
		private System.Windows.Forms.Panel panelSalesMonthBar;
		private System.Windows.Forms.Label lblSalesMonthValue;
		private System.Windows.Forms.Label lblSalesDayValue;
		private System.Windows.Forms.Label lblSalesMonthBackValue;
		private System.Windows.Forms.Label lblSalesTodayValue;
		private System.Windows.Forms.Label lblSalesMonthTotal;
		private System.Windows.Forms.Label lblSalesDayTotal;
		private System.Windows.Forms.Label lblSalesMonthBackTotal;
		private System.Windows.Forms.Label lblSalesTodayTotal;
		private System.Windows.Forms.Label lblSalesMonthDone;
		private System.Windows.Forms.Label lblSalesDayDone;
		private System.Windows.Forms.Label lblSalesMonthBackDone;
		private System.Windows.Forms.Label lblSalesTodayDone;
		private System.Windows.Forms.Label lblSalesMonthCaption;
		private System.Windows.Forms.Label lblSalesDayCaption;
		private System.Windows.Forms.Label lblSalesMonthBackCaption;
		private System.Windows.Forms.Label lblSalesTodayCaption;
		/// <summary>
		/// In the timer flow this grid is filled by getNotice. initDataGrid also has a notice
		/// branch, but it is reached only when called with the name "dataGridView_notice".
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridView_notice;
		private System.Windows.Forms.Label lblNoticeHeaderIcon;
		private System.Windows.Forms.Label lblNoticeHeaderRight;
		private System.Windows.Forms.Label lblNoticeTitle;
		private System.Windows.Forms.Label lblScoreHeaderIcon;
		/// <summary>
		/// The count labels keep their designer text until getScore overwrites them with query
		/// results.
		/// </summary>
		private System.Windows.Forms.Label lblLastMonthCount;
		private System.Windows.Forms.Label lblYesterdayCount;
		private System.Windows.Forms.Label lblTodayCount;
		private System.Windows.Forms.Label lblMonthAheadCount;
		private System.Windows.Forms.Label lblMonthAheadCaption;
		private System.Windows.Forms.Label lblLastMonthCaption;
		private System.Windows.Forms.Label lblYesterdayCaption;
		private System.Windows.Forms.Panel panelNoticeHeader;
		private System.Windows.Forms.Panel panelNoticeGrid;
		private System.Windows.Forms.Label lblScoreHeaderRight;
		private System.Windows.Forms.Panel panelScoreHeader;
		private System.Windows.Forms.Label lblSeeSideImage;
		private System.Windows.Forms.Panel panelSeeSide;
		private System.Windows.Forms.Label lblSalesSideImage;
		private System.Windows.Forms.Label lblSalesSideTitle;
		private System.Windows.Forms.Panel panelSalesSide;
		/// <summary>
		/// The timer is registered in components, so Dispose releases it. UCIndexLoad is the only
		/// place that starts it, and the first tick stops it.
		/// </summary>
		private System.Windows.Forms.Timer Timer1;
		private System.Windows.Forms.Label lblSeeSideTitle;
		private System.Windows.Forms.Panel panelSeeSpacerRight;
		private System.Windows.Forms.Panel panelSeeSpacer;
		private System.Windows.Forms.DataGridView dataGridView_see;
		private System.Windows.Forms.Panel panelSee;
		private System.Windows.Forms.Panel panelSalesSpacerRight;
		private System.Windows.Forms.Panel panelSalesSpacer;
		private System.Windows.Forms.Panel panelSalesBody;
		private System.Windows.Forms.Panel panelSales;
		private System.Windows.Forms.Panel panelGap;
		private System.Windows.Forms.Panel panelNotice;
		private System.Windows.Forms.Label lblNoticeHint;
		private System.Windows.Forms.Panel panelNoticeSpacer;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelScoreSpacerRight;
		private System.Windows.Forms.Panel panelScoreSpacer;
		private System.Windows.Forms.Label lblScoreTitle;
		private System.Windows.Forms.Label lblLostCount;
		private System.Windows.Forms.Panel panelScoreBody;
		private System.Windows.Forms.Panel panelScore;
		private System.Windows.Forms.Panel panelScoreTop;
		private System.Windows.Forms.Panel panelWorkSpacer;
		private System.Windows.Forms.Panel panelWorkSpacerRight;
		private System.Windows.Forms.Panel panelWork;
		private System.Windows.Forms.DataGridView dataGridView_work;
		private System.Windows.Forms.Panel panelWorkSide;
		private System.Windows.Forms.Label lblWorkSideTitle;
		private System.Windows.Forms.Label lblWorkSideImage;
		// 需要设计器变量。
		private System.ComponentModel.IContainer components = null;
		
		
		/// <summary>
		/// Only the controls are built here. No data is fetched until Load starts the timer.
		/// </summary>
		public UCCHomePage()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Child controls are disposed by base.Dispose through the Controls collection. components
		/// covers the timer, which is not a child control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The layout is a right column of 341 px with the score block above the notice grid, a 10
		/// px gap, and a left column stacking the sales block (161 px), the work grid (253 px) and
		/// the see grid filling the rest. Each total label is added before its done label, so the
		/// Left-docked done label takes its width first and the Fill total takes the remainder.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCHomePage));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.panelScoreTop = new System.Windows.Forms.Panel();
			this.panelScore = new System.Windows.Forms.Panel();
			this.panelScoreBody = new System.Windows.Forms.Panel();
			this.lblTodayCount = new System.Windows.Forms.Label();
			this.lblYesterdayCount = new System.Windows.Forms.Label();
			this.lblLastMonthCount = new System.Windows.Forms.Label();
			this.lblYesterdayCaption = new System.Windows.Forms.Label();
			this.lblLastMonthCaption = new System.Windows.Forms.Label();
			this.lblMonthAheadCaption = new System.Windows.Forms.Label();
			this.lblMonthAheadCount = new System.Windows.Forms.Label();
			this.lblTodayCountCaption = new System.Windows.Forms.Label();
			this.panelScoreHeader = new System.Windows.Forms.Panel();
			this.lblLostCount = new System.Windows.Forms.Label();
			this.lblScoreTitle = new System.Windows.Forms.Label();
			this.lblScoreHeaderRight = new System.Windows.Forms.Label();
			this.lblScoreHeaderIcon = new System.Windows.Forms.Label();
			this.panelScoreSpacer = new System.Windows.Forms.Panel();
			this.panelScoreSpacerRight = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.panelNotice = new System.Windows.Forms.Panel();
			this.panelNoticeGrid = new System.Windows.Forms.Panel();
			this.dataGridView_notice = new System.Windows.Forms.DataGridView();
			this.panelNoticeHeader = new System.Windows.Forms.Panel();
			this.lblNoticeHint = new System.Windows.Forms.Label();
			this.lblNoticeTitle = new System.Windows.Forms.Label();
			this.lblNoticeHeaderRight = new System.Windows.Forms.Label();
			this.lblNoticeHeaderIcon = new System.Windows.Forms.Label();
			this.panelNoticeSpacer = new System.Windows.Forms.Panel();
			this.panelGap = new System.Windows.Forms.Panel();
			this.panelSales = new System.Windows.Forms.Panel();
			this.panelSalesBody = new System.Windows.Forms.Panel();
			this.lblLegendDone = new System.Windows.Forms.Label();
			this.lblLegendTotal = new System.Windows.Forms.Label();
			this.lblLegendCaption = new System.Windows.Forms.Label();
			this.panelSalesTodayBar = new System.Windows.Forms.Panel();
			this.lblSalesTodayTotal = new System.Windows.Forms.Label();
			this.lblSalesTodayDone = new System.Windows.Forms.Label();
			this.panelSalesMonthBackBar = new System.Windows.Forms.Panel();
			this.lblSalesMonthBackTotal = new System.Windows.Forms.Label();
			this.lblSalesMonthBackDone = new System.Windows.Forms.Label();
			this.panelSalesDayBar = new System.Windows.Forms.Panel();
			this.lblSalesDayTotal = new System.Windows.Forms.Label();
			this.lblSalesDayDone = new System.Windows.Forms.Label();
			this.panelSalesMonthBar = new System.Windows.Forms.Panel();
			this.lblSalesMonthTotal = new System.Windows.Forms.Label();
			this.lblSalesMonthDone = new System.Windows.Forms.Label();
			this.lblSalesMonthBackValue = new System.Windows.Forms.Label();
			this.lblSalesMonthValue = new System.Windows.Forms.Label();
			this.lblSalesTodayValue = new System.Windows.Forms.Label();
			this.lblSalesDayValue = new System.Windows.Forms.Label();
			this.lblSalesMonthCaption = new System.Windows.Forms.Label();
			this.lblSalesDayCaption = new System.Windows.Forms.Label();
			this.lblSalesMonthBackCaption = new System.Windows.Forms.Label();
			this.lblSalesTodayCaption = new System.Windows.Forms.Label();
			this.panelSalesSide = new System.Windows.Forms.Panel();
			this.lblSalesSideTitle = new System.Windows.Forms.Label();
			this.lblSalesSideImage = new System.Windows.Forms.Label();
			this.panelSalesSpacer = new System.Windows.Forms.Panel();
			this.panelSalesSpacerRight = new System.Windows.Forms.Panel();
			this.panelSee = new System.Windows.Forms.Panel();
			this.dataGridView_see = new System.Windows.Forms.DataGridView();
			this.panelSeeSide = new System.Windows.Forms.Panel();
			this.lblSeeSideTitle = new System.Windows.Forms.Label();
			this.lblSeeSideImage = new System.Windows.Forms.Label();
			this.panelSeeSpacer = new System.Windows.Forms.Panel();
			this.panelSeeSpacerRight = new System.Windows.Forms.Panel();
			this.Timer1 = new System.Windows.Forms.Timer(this.components);
			this.panelWorkSpacer = new System.Windows.Forms.Panel();
			this.panelWorkSpacerRight = new System.Windows.Forms.Panel();
			this.panelWork = new System.Windows.Forms.Panel();
			this.dataGridView_work = new System.Windows.Forms.DataGridView();
			this.panelWorkSide = new System.Windows.Forms.Panel();
			this.lblWorkSideTitle = new System.Windows.Forms.Label();
			this.lblWorkSideImage = new System.Windows.Forms.Label();
			this.panelScoreTop.SuspendLayout();
			this.panelScore.SuspendLayout();
			this.panelScoreBody.SuspendLayout();
			this.panelScoreHeader.SuspendLayout();
			this.panelScoreSpacer.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.panelNotice.SuspendLayout();
			this.panelNoticeGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_notice)).BeginInit();
			this.panelNoticeHeader.SuspendLayout();
			this.panelSales.SuspendLayout();
			this.panelSalesBody.SuspendLayout();
			this.panelSalesTodayBar.SuspendLayout();
			this.panelSalesMonthBackBar.SuspendLayout();
			this.panelSalesDayBar.SuspendLayout();
			this.panelSalesMonthBar.SuspendLayout();
			this.panelSalesSide.SuspendLayout();
			this.panelSalesSpacer.SuspendLayout();
			this.panelSee.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_see)).BeginInit();
			this.panelSeeSide.SuspendLayout();
			this.panelSeeSpacer.SuspendLayout();
			this.panelWorkSpacer.SuspendLayout();
			this.panelWork.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_work)).BeginInit();
			this.panelWorkSide.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelScoreTop
			// 
			this.panelScoreTop.Controls.Add(this.panelScore);
			this.panelScoreTop.Controls.Add(this.panelScoreSpacer);
			this.panelScoreTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelScoreTop.Location = new System.Drawing.Point(0, 0);
			this.panelScoreTop.Name = "panelScoreTop";
			this.panelScoreTop.Size = new System.Drawing.Size(341, 161);
			this.panelScoreTop.TabIndex = 1;
			// 
			// panelScore
			// 
			this.panelScore.Controls.Add(this.panelScoreBody);
			this.panelScore.Controls.Add(this.panelScoreHeader);
			this.panelScore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelScore.Location = new System.Drawing.Point(0, 5);
			this.panelScore.Name = "panelScore";
			this.panelScore.Size = new System.Drawing.Size(341, 156);
			this.panelScore.TabIndex = 4;
			// 
			// panelScoreBody
			// 
			this.panelScoreBody.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelScoreBody.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelScoreBody.Controls.Add(this.lblTodayCount);
			this.panelScoreBody.Controls.Add(this.lblYesterdayCount);
			this.panelScoreBody.Controls.Add(this.lblLastMonthCount);
			this.panelScoreBody.Controls.Add(this.lblYesterdayCaption);
			this.panelScoreBody.Controls.Add(this.lblLastMonthCaption);
			this.panelScoreBody.Controls.Add(this.lblMonthAheadCaption);
			this.panelScoreBody.Controls.Add(this.lblMonthAheadCount);
			this.panelScoreBody.Controls.Add(this.lblTodayCountCaption);
			this.panelScoreBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelScoreBody.ForeColor = System.Drawing.Color.SteelBlue;
			this.panelScoreBody.Location = new System.Drawing.Point(0, 26);
			this.panelScoreBody.Name = "panelScoreBody";
			this.panelScoreBody.Size = new System.Drawing.Size(341, 130);
			this.panelScoreBody.TabIndex = 77;
			// 
			// lblTodayCount
			// 
			this.lblTodayCount.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(37166), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblTodayCount.ForeColor = System.Drawing.Color.White;
			this.lblTodayCount.Image = RaldeRa.Properties.Resources.TodayBadge;
			this.lblTodayCount.Location = new System.Drawing.Point(266, 15);
			this.lblTodayCount.Name = "lblTodayCount";
			this.lblTodayCount.Size = new System.Drawing.Size(48, 48);
			this.lblTodayCount.TabIndex = 17;
			this.lblTodayCount.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37202);
			this.lblTodayCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblYesterdayCount
			// 
			this.lblYesterdayCount.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(37208), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblYesterdayCount.ForeColor = System.Drawing.Color.White;
			this.lblYesterdayCount.Image = RaldeRa.Properties.Resources.YesterdayBadge;
			this.lblYesterdayCount.Location = new System.Drawing.Point(187, 15);
			this.lblYesterdayCount.Name = "lblYesterdayCount";
			this.lblYesterdayCount.Size = new System.Drawing.Size(48, 48);
			this.lblYesterdayCount.TabIndex = 16;
			this.lblYesterdayCount.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37252);
			this.lblYesterdayCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLastMonthCount
			// 
			this.lblLastMonthCount.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(37258), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblLastMonthCount.ForeColor = System.Drawing.Color.White;
			this.lblLastMonthCount.Image = RaldeRa.Properties.Resources.LastMonthBadge;
			this.lblLastMonthCount.Location = new System.Drawing.Point(30, 14);
			this.lblLastMonthCount.Name = "lblLastMonthCount";
			this.lblLastMonthCount.Size = new System.Drawing.Size(48, 48);
			this.lblLastMonthCount.TabIndex = 15;
			this.lblLastMonthCount.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37302);
			this.lblLastMonthCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblYesterdayCaption
			// 
			this.lblYesterdayCaption.ForeColor = System.Drawing.Color.AliceBlue;
			this.lblYesterdayCaption.Image = RaldeRa.Properties.Resources.CaptionBackground;
			this.lblYesterdayCaption.Location = new System.Drawing.Point(175, 71);
			this.lblYesterdayCaption.Name = "lblYesterdayCaption";
			this.lblYesterdayCaption.Size = new System.Drawing.Size(73, 20);
			this.lblYesterdayCaption.TabIndex = 14;
			this.lblYesterdayCaption.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37326);
			this.lblYesterdayCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLastMonthCaption
			// 
			this.lblLastMonthCaption.ForeColor = System.Drawing.Color.AliceBlue;
			this.lblLastMonthCaption.Image = RaldeRa.Properties.Resources.CaptionBackground;
			this.lblLastMonthCaption.Location = new System.Drawing.Point(18, 70);
			this.lblLastMonthCaption.Name = "lblLastMonthCaption";
			this.lblLastMonthCaption.Size = new System.Drawing.Size(73, 20);
			this.lblLastMonthCaption.TabIndex = 13;
			this.lblLastMonthCaption.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37354);
			this.lblLastMonthCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMonthAheadCaption
			// 
			this.lblMonthAheadCaption.ForeColor = System.Drawing.Color.AliceBlue;
			this.lblMonthAheadCaption.Image = RaldeRa.Properties.Resources.CaptionBackground;
			this.lblMonthAheadCaption.Location = new System.Drawing.Point(97, 70);
			this.lblMonthAheadCaption.Name = "lblMonthAheadCaption";
			this.lblMonthAheadCaption.Size = new System.Drawing.Size(73, 20);
			this.lblMonthAheadCaption.TabIndex = 12;
			this.lblMonthAheadCaption.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37382);
			this.lblMonthAheadCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMonthAheadCount
			// 
			this.lblMonthAheadCount.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(37394), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblMonthAheadCount.ForeColor = System.Drawing.Color.White;
			this.lblMonthAheadCount.Image = RaldeRa.Properties.Resources.MonthAheadBadge;
			this.lblMonthAheadCount.Location = new System.Drawing.Point(109, 14);
			this.lblMonthAheadCount.Name = "lblMonthAheadCount";
			this.lblMonthAheadCount.Size = new System.Drawing.Size(48, 48);
			this.lblMonthAheadCount.TabIndex = 7;
			this.lblMonthAheadCount.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37438);
			this.lblMonthAheadCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblTodayCountCaption
			// 
			this.lblTodayCountCaption.ForeColor = System.Drawing.Color.AliceBlue;
			this.lblTodayCountCaption.Image = RaldeRa.Properties.Resources.CaptionBackground;
			this.lblTodayCountCaption.Location = new System.Drawing.Point(254, 71);
			this.lblTodayCountCaption.Name = "lblTodayCountCaption";
			this.lblTodayCountCaption.Size = new System.Drawing.Size(73, 20);
			this.lblTodayCountCaption.TabIndex = 1;
			this.lblTodayCountCaption.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37462);
			this.lblTodayCountCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelScoreHeader
			// 
			this.panelScoreHeader.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panelScoreHeader.Controls.Add(this.lblLostCount);
			this.panelScoreHeader.Controls.Add(this.lblScoreTitle);
			this.panelScoreHeader.Controls.Add(this.lblScoreHeaderRight);
			this.panelScoreHeader.Controls.Add(this.lblScoreHeaderIcon);
			this.panelScoreHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelScoreHeader.Location = new System.Drawing.Point(0, 0);
			this.panelScoreHeader.Margin = new System.Windows.Forms.Padding(0);
			this.panelScoreHeader.Name = "panelScoreHeader";
			this.panelScoreHeader.Size = new System.Drawing.Size(341, 26);
			this.panelScoreHeader.TabIndex = 76;
			// 
			// lblLostCount
			// 
			this.lblLostCount.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblLostCount.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblLostCount.Location = new System.Drawing.Point(229, 0);
			this.lblLostCount.Name = "lblLostCount";
			this.lblLostCount.Size = new System.Drawing.Size(100, 26);
			this.lblLostCount.TabIndex = 80;
			this.lblLostCount.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37522);
			this.lblLostCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblScoreTitle
			// 
			this.lblScoreTitle.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblScoreTitle.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(37534), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblScoreTitle.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblScoreTitle.Location = new System.Drawing.Point(21, 0);
			this.lblScoreTitle.Name = "lblScoreTitle";
			this.lblScoreTitle.Size = new System.Drawing.Size(159, 26);
			this.lblScoreTitle.TabIndex = 77;
			this.lblScoreTitle.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37576);
			this.lblScoreTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblScoreHeaderRight
			// 
			this.lblScoreHeaderRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblScoreHeaderRight.ForeColor = System.Drawing.Color.Azure;
			this.lblScoreHeaderRight.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblScoreHeaderRight.Location = new System.Drawing.Point(329, 0);
			this.lblScoreHeaderRight.Name = "lblScoreHeaderRight";
			this.lblScoreHeaderRight.Size = new System.Drawing.Size(12, 26);
			this.lblScoreHeaderRight.TabIndex = 79;
			// 
			// lblScoreHeaderIcon
			// 
			this.lblScoreHeaderIcon.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblScoreHeaderIcon.ForeColor = System.Drawing.Color.Azure;
			this.lblScoreHeaderIcon.Image = RaldeRa.Properties.Resources.ScoreTitleIcon;
			this.lblScoreHeaderIcon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblScoreHeaderIcon.Location = new System.Drawing.Point(0, 0);
			this.lblScoreHeaderIcon.Margin = new System.Windows.Forms.Padding(0);
			this.lblScoreHeaderIcon.Name = "lblScoreHeaderIcon";
			this.lblScoreHeaderIcon.Size = new System.Drawing.Size(21, 26);
			this.lblScoreHeaderIcon.TabIndex = 78;
			// 
			// panelScoreSpacer
			// 
			this.panelScoreSpacer.Controls.Add(this.panelScoreSpacerRight);
			this.panelScoreSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelScoreSpacer.Location = new System.Drawing.Point(0, 0);
			this.panelScoreSpacer.Name = "panelScoreSpacer";
			this.panelScoreSpacer.Size = new System.Drawing.Size(341, 5);
			this.panelScoreSpacer.TabIndex = 1;
			// 
			// panelScoreSpacerRight
			// 
			this.panelScoreSpacerRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelScoreSpacerRight.Location = new System.Drawing.Point(269, 0);
			this.panelScoreSpacerRight.Name = "panelScoreSpacerRight";
			this.panelScoreSpacerRight.Size = new System.Drawing.Size(72, 5);
			this.panelScoreSpacerRight.TabIndex = 68;
			// 
			// panelRight
			// 
			this.panelRight.BackColor = System.Drawing.Color.Transparent;
			this.panelRight.Controls.Add(this.panelNotice);
			this.panelRight.Controls.Add(this.panelScoreTop);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelRight.Location = new System.Drawing.Point(487, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(341, 655);
			this.panelRight.TabIndex = 2;
			// 
			// panelNotice
			// 
			this.panelNotice.Controls.Add(this.panelNoticeGrid);
			this.panelNotice.Controls.Add(this.panelNoticeHeader);
			this.panelNotice.Controls.Add(this.panelNoticeSpacer);
			this.panelNotice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNotice.Location = new System.Drawing.Point(0, 161);
			this.panelNotice.Name = "panelNotice";
			this.panelNotice.Size = new System.Drawing.Size(341, 494);
			this.panelNotice.TabIndex = 62;
			// 
			// panelNoticeGrid
			// 
			this.panelNoticeGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelNoticeGrid.Controls.Add(this.dataGridView_notice);
			this.panelNoticeGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelNoticeGrid.Location = new System.Drawing.Point(0, 41);
			this.panelNoticeGrid.Name = "panelNoticeGrid";
			this.panelNoticeGrid.Size = new System.Drawing.Size(341, 453);
			this.panelNoticeGrid.TabIndex = 76;
			// 
			// dataGridView_notice
			// 
			this.dataGridView_notice.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView_notice.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.dataGridView_notice.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(37734), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_notice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridView_notice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(37742), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView_notice.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView_notice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_notice.Location = new System.Drawing.Point(0, 0);
			this.dataGridView_notice.Name = "dataGridView_notice";
			this.dataGridView_notice.RowTemplate.Height = 23;
			this.dataGridView_notice.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dataGridView_notice.Size = new System.Drawing.Size(339, 451);
			this.dataGridView_notice.TabIndex = 86;
			this.dataGridView_notice.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvPostPaint);
			// 
			// panelNoticeHeader
			// 
			this.panelNoticeHeader.BackColor = System.Drawing.Color.LightSteelBlue;
			this.panelNoticeHeader.Controls.Add(this.lblNoticeHint);
			this.panelNoticeHeader.Controls.Add(this.lblNoticeTitle);
			this.panelNoticeHeader.Controls.Add(this.lblNoticeHeaderRight);
			this.panelNoticeHeader.Controls.Add(this.lblNoticeHeaderIcon);
			this.panelNoticeHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelNoticeHeader.Location = new System.Drawing.Point(0, 15);
			this.panelNoticeHeader.Name = "panelNoticeHeader";
			this.panelNoticeHeader.Size = new System.Drawing.Size(341, 26);
			this.panelNoticeHeader.TabIndex = 75;
			// 
			// lblNoticeHint
			// 
			this.lblNoticeHint.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblNoticeHint.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblNoticeHint.Location = new System.Drawing.Point(110, 0);
			this.lblNoticeHint.Name = "lblNoticeHint";
			this.lblNoticeHint.Size = new System.Drawing.Size(219, 26);
			this.lblNoticeHint.TabIndex = 84;
			this.lblNoticeHint.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37812);
			this.lblNoticeHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNoticeTitle
			// 
			this.lblNoticeTitle.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblNoticeTitle.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(37836), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblNoticeTitle.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblNoticeTitle.Location = new System.Drawing.Point(21, 0);
			this.lblNoticeTitle.Name = "lblNoticeTitle";
			this.lblNoticeTitle.Size = new System.Drawing.Size(104, 26);
			this.lblNoticeTitle.TabIndex = 81;
			this.lblNoticeTitle.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(37862);
			this.lblNoticeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblNoticeHeaderRight
			// 
			this.lblNoticeHeaderRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.lblNoticeHeaderRight.ForeColor = System.Drawing.Color.Azure;
			this.lblNoticeHeaderRight.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblNoticeHeaderRight.Location = new System.Drawing.Point(329, 0);
			this.lblNoticeHeaderRight.Name = "lblNoticeHeaderRight";
			this.lblNoticeHeaderRight.Size = new System.Drawing.Size(12, 26);
			this.lblNoticeHeaderRight.TabIndex = 83;
			// 
			// lblNoticeHeaderIcon
			// 
			this.lblNoticeHeaderIcon.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblNoticeHeaderIcon.ForeColor = System.Drawing.Color.Azure;
			this.lblNoticeHeaderIcon.Image = RaldeRa.Properties.Resources.NoticeTitleIcon;
			this.lblNoticeHeaderIcon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblNoticeHeaderIcon.Location = new System.Drawing.Point(0, 0);
			this.lblNoticeHeaderIcon.Margin = new System.Windows.Forms.Padding(0);
			this.lblNoticeHeaderIcon.Name = "lblNoticeHeaderIcon";
			this.lblNoticeHeaderIcon.Size = new System.Drawing.Size(21, 26);
			this.lblNoticeHeaderIcon.TabIndex = 82;
			// 
			// panelNoticeSpacer
			// 
			this.panelNoticeSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelNoticeSpacer.Location = new System.Drawing.Point(0, 0);
			this.panelNoticeSpacer.Name = "panelNoticeSpacer";
			this.panelNoticeSpacer.Size = new System.Drawing.Size(341, 15);
			this.panelNoticeSpacer.TabIndex = 72;
			// 
			// panelGap
			// 
			this.panelGap.BackColor = System.Drawing.Color.Transparent;
			this.panelGap.Cursor = System.Windows.Forms.Cursors.Default;
			this.panelGap.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelGap.Location = new System.Drawing.Point(477, 0);
			this.panelGap.Name = "panelGap";
			this.panelGap.Size = new System.Drawing.Size(10, 655);
			this.panelGap.TabIndex = 3;
			// 
			// panelSales
			// 
			this.panelSales.BackColor = System.Drawing.Color.Transparent;
			this.panelSales.Controls.Add(this.panelSalesBody);
			this.panelSales.Controls.Add(this.panelSalesSide);
			this.panelSales.Controls.Add(this.panelSalesSpacer);
			this.panelSales.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSales.Location = new System.Drawing.Point(0, 0);
			this.panelSales.Name = "panelSales";
			this.panelSales.Size = new System.Drawing.Size(477, 161);
			this.panelSales.TabIndex = 4;
			// 
			// panelSalesBody
			// 
			this.panelSalesBody.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panelSalesBody.Controls.Add(this.lblLegendDone);
			this.panelSalesBody.Controls.Add(this.lblLegendTotal);
			this.panelSalesBody.Controls.Add(this.lblLegendCaption);
			this.panelSalesBody.Controls.Add(this.panelSalesTodayBar);
			this.panelSalesBody.Controls.Add(this.panelSalesMonthBackBar);
			this.panelSalesBody.Controls.Add(this.panelSalesDayBar);
			this.panelSalesBody.Controls.Add(this.panelSalesMonthBar);
			this.panelSalesBody.Controls.Add(this.lblSalesMonthBackValue);
			this.panelSalesBody.Controls.Add(this.lblSalesMonthValue);
			this.panelSalesBody.Controls.Add(this.lblSalesTodayValue);
			this.panelSalesBody.Controls.Add(this.lblSalesDayValue);
			this.panelSalesBody.Controls.Add(this.lblSalesMonthCaption);
			this.panelSalesBody.Controls.Add(this.lblSalesDayCaption);
			this.panelSalesBody.Controls.Add(this.lblSalesMonthBackCaption);
			this.panelSalesBody.Controls.Add(this.lblSalesTodayCaption);
			this.panelSalesBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSalesBody.Location = new System.Drawing.Point(68, 5);
			this.panelSalesBody.Name = "panelSalesBody";
			this.panelSalesBody.Size = new System.Drawing.Size(409, 156);
			this.panelSalesBody.TabIndex = 5;
			// 
			// lblLegendDone
			// 
			this.lblLegendDone.BackColor = System.Drawing.Color.CornflowerBlue;
			this.lblLegendDone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblLegendDone.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblLegendDone.Location = new System.Drawing.Point(86, 118);
			this.lblLegendDone.Name = "lblLegendDone";
			this.lblLegendDone.Size = new System.Drawing.Size(40, 15);
			this.lblLegendDone.TabIndex = 81;
			this.lblLegendDone.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38030);
			this.lblLegendDone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLegendTotal
			// 
			this.lblLegendTotal.BackColor = System.Drawing.Color.Plum;
			this.lblLegendTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblLegendTotal.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblLegendTotal.Location = new System.Drawing.Point(132, 118);
			this.lblLegendTotal.Name = "lblLegendTotal";
			this.lblLegendTotal.Size = new System.Drawing.Size(40, 15);
			this.lblLegendTotal.TabIndex = 82;
			this.lblLegendTotal.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38056);
			this.lblLegendTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLegendCaption
			// 
			this.lblLegendCaption.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(38064), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblLegendCaption.ForeColor = System.Drawing.Color.Black;
			this.lblLegendCaption.Location = new System.Drawing.Point(43, 116);
			this.lblLegendCaption.Name = "lblLegendCaption";
			this.lblLegendCaption.Size = new System.Drawing.Size(63, 21);
			this.lblLegendCaption.TabIndex = 83;
			this.lblLegendCaption.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38090);
			this.lblLegendCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSalesTodayBar
			// 
			this.panelSalesTodayBar.BackColor = System.Drawing.Color.Transparent;
			this.panelSalesTodayBar.Controls.Add(this.lblSalesTodayTotal);
			this.panelSalesTodayBar.Controls.Add(this.lblSalesTodayDone);
			this.panelSalesTodayBar.Location = new System.Drawing.Point(192, 85);
			this.panelSalesTodayBar.Name = "panelSalesTodayBar";
			this.panelSalesTodayBar.Size = new System.Drawing.Size(342, 21);
			this.panelSalesTodayBar.TabIndex = 75;
			// 
			// lblSalesTodayTotal
			// 
			this.lblSalesTodayTotal.BackColor = System.Drawing.Color.Plum;
			this.lblSalesTodayTotal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSalesTodayTotal.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblSalesTodayTotal.Location = new System.Drawing.Point(40, 0);
			this.lblSalesTodayTotal.Name = "lblSalesTodayTotal";
			this.lblSalesTodayTotal.Size = new System.Drawing.Size(302, 21);
			this.lblSalesTodayTotal.TabIndex = 15;
			this.lblSalesTodayTotal.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38172);
			this.lblSalesTodayTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSalesTodayDone
			// 
			this.lblSalesTodayDone.BackColor = System.Drawing.Color.CornflowerBlue;
			this.lblSalesTodayDone.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSalesTodayDone.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblSalesTodayDone.Location = new System.Drawing.Point(0, 0);
			this.lblSalesTodayDone.Name = "lblSalesTodayDone";
			this.lblSalesTodayDone.Size = new System.Drawing.Size(40, 21);
			this.lblSalesTodayDone.TabIndex = 14;
			this.lblSalesTodayDone.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38232);
			this.lblSalesTodayDone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelSalesMonthBackBar
			// 
			this.panelSalesMonthBackBar.BackColor = System.Drawing.Color.Transparent;
			this.panelSalesMonthBackBar.Controls.Add(this.lblSalesMonthBackTotal);
			this.panelSalesMonthBackBar.Controls.Add(this.lblSalesMonthBackDone);
			this.panelSalesMonthBackBar.Location = new System.Drawing.Point(192, 60);
			this.panelSalesMonthBackBar.Name = "panelSalesMonthBackBar";
			this.panelSalesMonthBackBar.Size = new System.Drawing.Size(342, 21);
			this.panelSalesMonthBackBar.TabIndex = 71;
			// 
			// lblSalesMonthBackTotal
			// 
			this.lblSalesMonthBackTotal.BackColor = System.Drawing.Color.Plum;
			this.lblSalesMonthBackTotal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSalesMonthBackTotal.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblSalesMonthBackTotal.Location = new System.Drawing.Point(40, 0);
			this.lblSalesMonthBackTotal.Name = "lblSalesMonthBackTotal";
			this.lblSalesMonthBackTotal.Size = new System.Drawing.Size(302, 21);
			this.lblSalesMonthBackTotal.TabIndex = 15;
			this.lblSalesMonthBackTotal.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38326);
			this.lblSalesMonthBackTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSalesMonthBackDone
			// 
			this.lblSalesMonthBackDone.BackColor = System.Drawing.Color.CornflowerBlue;
			this.lblSalesMonthBackDone.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSalesMonthBackDone.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblSalesMonthBackDone.Location = new System.Drawing.Point(0, 0);
			this.lblSalesMonthBackDone.Name = "lblSalesMonthBackDone";
			this.lblSalesMonthBackDone.Size = new System.Drawing.Size(40, 21);
			this.lblSalesMonthBackDone.TabIndex = 14;
			this.lblSalesMonthBackDone.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38394);
			this.lblSalesMonthBackDone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelSalesDayBar
			// 
			this.panelSalesDayBar.BackColor = System.Drawing.Color.Transparent;
			this.panelSalesDayBar.Controls.Add(this.lblSalesDayTotal);
			this.panelSalesDayBar.Controls.Add(this.lblSalesDayDone);
			this.panelSalesDayBar.Location = new System.Drawing.Point(192, 34);
			this.panelSalesDayBar.Name = "panelSalesDayBar";
			this.panelSalesDayBar.Size = new System.Drawing.Size(342, 21);
			this.panelSalesDayBar.TabIndex = 70;
			// 
			// lblSalesDayTotal
			// 
			this.lblSalesDayTotal.BackColor = System.Drawing.Color.Plum;
			this.lblSalesDayTotal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSalesDayTotal.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblSalesDayTotal.Location = new System.Drawing.Point(40, 0);
			this.lblSalesDayTotal.Name = "lblSalesDayTotal";
			this.lblSalesDayTotal.Size = new System.Drawing.Size(302, 21);
			this.lblSalesDayTotal.TabIndex = 15;
			this.lblSalesDayTotal.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38488);
			this.lblSalesDayTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSalesDayDone
			// 
			this.lblSalesDayDone.BackColor = System.Drawing.Color.CornflowerBlue;
			this.lblSalesDayDone.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSalesDayDone.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblSalesDayDone.Location = new System.Drawing.Point(0, 0);
			this.lblSalesDayDone.Name = "lblSalesDayDone";
			this.lblSalesDayDone.Size = new System.Drawing.Size(40, 21);
			this.lblSalesDayDone.TabIndex = 14;
			this.lblSalesDayDone.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38556);
			this.lblSalesDayDone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelSalesMonthBar
			// 
			this.panelSalesMonthBar.BackColor = System.Drawing.Color.Transparent;
			this.panelSalesMonthBar.Controls.Add(this.lblSalesMonthTotal);
			this.panelSalesMonthBar.Controls.Add(this.lblSalesMonthDone);
			this.panelSalesMonthBar.Location = new System.Drawing.Point(192, 9);
			this.panelSalesMonthBar.Name = "panelSalesMonthBar";
			this.panelSalesMonthBar.Size = new System.Drawing.Size(342, 21);
			this.panelSalesMonthBar.TabIndex = 69;
			// 
			// lblSalesMonthTotal
			// 
			this.lblSalesMonthTotal.BackColor = System.Drawing.Color.Plum;
			this.lblSalesMonthTotal.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblSalesMonthTotal.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblSalesMonthTotal.Location = new System.Drawing.Point(40, 0);
			this.lblSalesMonthTotal.Name = "lblSalesMonthTotal";
			this.lblSalesMonthTotal.Size = new System.Drawing.Size(302, 21);
			this.lblSalesMonthTotal.TabIndex = 12;
			this.lblSalesMonthTotal.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38626);
			this.lblSalesMonthTotal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSalesMonthDone
			// 
			this.lblSalesMonthDone.BackColor = System.Drawing.Color.CornflowerBlue;
			this.lblSalesMonthDone.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblSalesMonthDone.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lblSalesMonthDone.Location = new System.Drawing.Point(0, 0);
			this.lblSalesMonthDone.Name = "lblSalesMonthDone";
			this.lblSalesMonthDone.Size = new System.Drawing.Size(40, 21);
			this.lblSalesMonthDone.TabIndex = 11;
			this.lblSalesMonthDone.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38682);
			this.lblSalesMonthDone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSalesMonthBackValue
			// 
			this.lblSalesMonthBackValue.BackColor = System.Drawing.Color.Transparent;
			this.lblSalesMonthBackValue.ForeColor = System.Drawing.Color.Maroon;
			this.lblSalesMonthBackValue.Location = new System.Drawing.Point(125, 61);
			this.lblSalesMonthBackValue.Name = "lblSalesMonthBackValue";
			this.lblSalesMonthBackValue.Size = new System.Drawing.Size(83, 19);
			this.lblSalesMonthBackValue.TabIndex = 80;
			this.lblSalesMonthBackValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSalesMonthValue
			// 
			this.lblSalesMonthValue.BackColor = System.Drawing.Color.Transparent;
			this.lblSalesMonthValue.ForeColor = System.Drawing.Color.Maroon;
			this.lblSalesMonthValue.Location = new System.Drawing.Point(125, 9);
			this.lblSalesMonthValue.Name = "lblSalesMonthValue";
			this.lblSalesMonthValue.Size = new System.Drawing.Size(70, 19);
			this.lblSalesMonthValue.TabIndex = 77;
			this.lblSalesMonthValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSalesTodayValue
			// 
			this.lblSalesTodayValue.BackColor = System.Drawing.Color.Transparent;
			this.lblSalesTodayValue.ForeColor = System.Drawing.Color.Maroon;
			this.lblSalesTodayValue.Location = new System.Drawing.Point(125, 86);
			this.lblSalesTodayValue.Name = "lblSalesTodayValue";
			this.lblSalesTodayValue.Size = new System.Drawing.Size(83, 19);
			this.lblSalesTodayValue.TabIndex = 79;
			this.lblSalesTodayValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSalesDayValue
			// 
			this.lblSalesDayValue.BackColor = System.Drawing.Color.Transparent;
			this.lblSalesDayValue.ForeColor = System.Drawing.Color.Maroon;
			this.lblSalesDayValue.Location = new System.Drawing.Point(125, 36);
			this.lblSalesDayValue.Name = "lblSalesDayValue";
			this.lblSalesDayValue.Size = new System.Drawing.Size(83, 19);
			this.lblSalesDayValue.TabIndex = 78;
			this.lblSalesDayValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSalesMonthCaption
			// 
			this.lblSalesMonthCaption.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(38908), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSalesMonthCaption.ForeColor = System.Drawing.Color.Black;
			this.lblSalesMonthCaption.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSalesMonthCaption.Location = new System.Drawing.Point(43, 8);
			this.lblSalesMonthCaption.Name = "lblSalesMonthCaption";
			this.lblSalesMonthCaption.Size = new System.Drawing.Size(84, 21);
			this.lblSalesMonthCaption.TabIndex = 72;
			this.lblSalesMonthCaption.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38934);
			this.lblSalesMonthCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSalesDayCaption
			// 
			this.lblSalesDayCaption.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(38952), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSalesDayCaption.ForeColor = System.Drawing.Color.Black;
			this.lblSalesDayCaption.Location = new System.Drawing.Point(43, 33);
			this.lblSalesDayCaption.Name = "lblSalesDayCaption";
			this.lblSalesDayCaption.Size = new System.Drawing.Size(84, 21);
			this.lblSalesDayCaption.TabIndex = 73;
			this.lblSalesDayCaption.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(38978);
			this.lblSalesDayCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSalesMonthBackCaption
			// 
			this.lblSalesMonthBackCaption.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(38996), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSalesMonthBackCaption.ForeColor = System.Drawing.Color.Black;
			this.lblSalesMonthBackCaption.Location = new System.Drawing.Point(43, 59);
			this.lblSalesMonthBackCaption.Name = "lblSalesMonthBackCaption";
			this.lblSalesMonthBackCaption.Size = new System.Drawing.Size(84, 21);
			this.lblSalesMonthBackCaption.TabIndex = 74;
			this.lblSalesMonthBackCaption.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(39022);
			this.lblSalesMonthBackCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSalesTodayCaption
			// 
			this.lblSalesTodayCaption.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39040), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSalesTodayCaption.ForeColor = System.Drawing.Color.Black;
			this.lblSalesTodayCaption.Location = new System.Drawing.Point(43, 84);
			this.lblSalesTodayCaption.Name = "lblSalesTodayCaption";
			this.lblSalesTodayCaption.Size = new System.Drawing.Size(84, 21);
			this.lblSalesTodayCaption.TabIndex = 76;
			this.lblSalesTodayCaption.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(39066);
			this.lblSalesTodayCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelSalesSide
			// 
			this.panelSalesSide.BackColor = System.Drawing.Color.Gainsboro;
			this.panelSalesSide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panelSalesSide.Controls.Add(this.lblSalesSideTitle);
			this.panelSalesSide.Controls.Add(this.lblSalesSideImage);
			this.panelSalesSide.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelSalesSide.Location = new System.Drawing.Point(0, 5);
			this.panelSalesSide.Name = "panelSalesSide";
			this.panelSalesSide.Size = new System.Drawing.Size(68, 156);
			this.panelSalesSide.TabIndex = 4;
			// 
			// lblSalesSideTitle
			// 
			this.lblSalesSideTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblSalesSideTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSalesSideTitle.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39100), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSalesSideTitle.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblSalesSideTitle.Location = new System.Drawing.Point(0, 87);
			this.lblSalesSideTitle.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblSalesSideTitle.Name = "lblSalesSideTitle";
			this.lblSalesSideTitle.Size = new System.Drawing.Size(68, 19);
			this.lblSalesSideTitle.TabIndex = 65;
			this.lblSalesSideTitle.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(39124);
			this.lblSalesSideTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSalesSideImage
			// 
			this.lblSalesSideImage.BackColor = System.Drawing.Color.Transparent;
			this.lblSalesSideImage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSalesSideImage.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39136))));
			this.lblSalesSideImage.Location = new System.Drawing.Point(0, 0);
			this.lblSalesSideImage.Name = "lblSalesSideImage";
			this.lblSalesSideImage.Size = new System.Drawing.Size(68, 87);
			this.lblSalesSideImage.TabIndex = 1;
			// 
			// panelSalesSpacer
			// 
			this.panelSalesSpacer.Controls.Add(this.panelSalesSpacerRight);
			this.panelSalesSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSalesSpacer.Location = new System.Drawing.Point(0, 0);
			this.panelSalesSpacer.Name = "panelSalesSpacer";
			this.panelSalesSpacer.Size = new System.Drawing.Size(477, 5);
			this.panelSalesSpacer.TabIndex = 0;
			// 
			// panelSalesSpacerRight
			// 
			this.panelSalesSpacerRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelSalesSpacerRight.Location = new System.Drawing.Point(405, 0);
			this.panelSalesSpacerRight.Name = "panelSalesSpacerRight";
			this.panelSalesSpacerRight.Size = new System.Drawing.Size(72, 5);
			this.panelSalesSpacerRight.TabIndex = 68;
			// 
			// panelSee
			// 
			this.panelSee.BackColor = System.Drawing.Color.Transparent;
			this.panelSee.Controls.Add(this.dataGridView_see);
			this.panelSee.Controls.Add(this.panelSeeSide);
			this.panelSee.Controls.Add(this.panelSeeSpacer);
			this.panelSee.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelSee.Location = new System.Drawing.Point(0, 414);
			this.panelSee.Name = "panelSee";
			this.panelSee.Size = new System.Drawing.Size(477, 241);
			this.panelSee.TabIndex = 6;
			// 
			// dataGridView_see
			// 
			this.dataGridView_see.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView_see.BackgroundColor = System.Drawing.Color.Lavender;
			this.dataGridView_see.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39254), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_see.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView_see.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle4.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39262), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView_see.DefaultCellStyle = dataGridViewCellStyle4;
			this.dataGridView_see.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_see.Location = new System.Drawing.Point(68, 15);
			this.dataGridView_see.Name = "dataGridView_see";
			this.dataGridView_see.RowTemplate.Height = 23;
			this.dataGridView_see.Size = new System.Drawing.Size(409, 226);
			this.dataGridView_see.TabIndex = 3;
			this.dataGridView_see.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvSeeNowCellDoubleClick);
			this.dataGridView_see.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvPostPaint);
			// 
			// panelSeeSide
			// 
			this.panelSeeSide.BackColor = System.Drawing.Color.Gainsboro;
			this.panelSeeSide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panelSeeSide.Controls.Add(this.lblSeeSideTitle);
			this.panelSeeSide.Controls.Add(this.lblSeeSideImage);
			this.panelSeeSide.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelSeeSide.Location = new System.Drawing.Point(0, 15);
			this.panelSeeSide.Name = "panelSeeSide";
			this.panelSeeSide.Size = new System.Drawing.Size(68, 226);
			this.panelSeeSide.TabIndex = 4;
			// 
			// lblSeeSideTitle
			// 
			this.lblSeeSideTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblSeeSideTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSeeSideTitle.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39308), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSeeSideTitle.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblSeeSideTitle.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.lblSeeSideTitle.Location = new System.Drawing.Point(0, 92);
			this.lblSeeSideTitle.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblSeeSideTitle.Name = "lblSeeSideTitle";
			this.lblSeeSideTitle.Size = new System.Drawing.Size(68, 27);
			this.lblSeeSideTitle.TabIndex = 67;
			this.lblSeeSideTitle.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(39332);
			this.lblSeeSideTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblSeeSideImage
			// 
			this.lblSeeSideImage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSeeSideImage.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39344), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSeeSideImage.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39352))));
			this.lblSeeSideImage.Location = new System.Drawing.Point(0, 0);
			this.lblSeeSideImage.Name = "lblSeeSideImage";
			this.lblSeeSideImage.Size = new System.Drawing.Size(68, 92);
			this.lblSeeSideImage.TabIndex = 0;
			// 
			// panelSeeSpacer
			// 
			this.panelSeeSpacer.Controls.Add(this.panelSeeSpacerRight);
			this.panelSeeSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelSeeSpacer.Location = new System.Drawing.Point(0, 0);
			this.panelSeeSpacer.Name = "panelSeeSpacer";
			this.panelSeeSpacer.Size = new System.Drawing.Size(477, 15);
			this.panelSeeSpacer.TabIndex = 0;
			// 
			// panelSeeSpacerRight
			// 
			this.panelSeeSpacerRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelSeeSpacerRight.Location = new System.Drawing.Point(405, 0);
			this.panelSeeSpacerRight.Name = "panelSeeSpacerRight";
			this.panelSeeSpacerRight.Size = new System.Drawing.Size(72, 15);
			this.panelSeeSpacerRight.TabIndex = 67;
			// 
			// Timer1
			// 
			this.Timer1.Tick += new System.EventHandler(this.Timer1Tick);
			// 
			// panelWorkSpacer
			// 
			this.panelWorkSpacer.BackColor = System.Drawing.Color.Transparent;
			this.panelWorkSpacer.Controls.Add(this.panelWorkSpacerRight);
			this.panelWorkSpacer.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelWorkSpacer.Location = new System.Drawing.Point(0, 0);
			this.panelWorkSpacer.Name = "panelWorkSpacer";
			this.panelWorkSpacer.Size = new System.Drawing.Size(477, 15);
			this.panelWorkSpacer.TabIndex = 2;
			// 
			// panelWorkSpacerRight
			// 
			this.panelWorkSpacerRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelWorkSpacerRight.Location = new System.Drawing.Point(405, 0);
			this.panelWorkSpacerRight.Name = "panelWorkSpacerRight";
			this.panelWorkSpacerRight.Size = new System.Drawing.Size(72, 15);
			this.panelWorkSpacerRight.TabIndex = 68;
			// 
			// panelWork
			// 
			this.panelWork.BackColor = System.Drawing.Color.Transparent;
			this.panelWork.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.panelWork.Controls.Add(this.dataGridView_work);
			this.panelWork.Controls.Add(this.panelWorkSide);
			this.panelWork.Controls.Add(this.panelWorkSpacer);
			this.panelWork.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelWork.Location = new System.Drawing.Point(0, 161);
			this.panelWork.Name = "panelWork";
			this.panelWork.Size = new System.Drawing.Size(477, 253);
			this.panelWork.TabIndex = 5;
			// 
			// dataGridView_work
			// 
			this.dataGridView_work.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dataGridView_work.BackgroundColor = System.Drawing.Color.Lavender;
			this.dataGridView_work.BorderStyle = System.Windows.Forms.BorderStyle.None;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle5.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39504), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView_work.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.dataGridView_work.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle6.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39512), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView_work.DefaultCellStyle = dataGridViewCellStyle6;
			this.dataGridView_work.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView_work.Location = new System.Drawing.Point(68, 15);
			this.dataGridView_work.Name = "dataGridView_work";
			this.dataGridView_work.RowTemplate.Height = 23;
			this.dataGridView_work.Size = new System.Drawing.Size(409, 238);
			this.dataGridView_work.TabIndex = 64;
			this.dataGridView_work.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvSeeNowCellDoubleClick);
			this.dataGridView_work.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.DgvPostPaint);
			// 
			// panelWorkSide
			// 
			this.panelWorkSide.BackColor = System.Drawing.Color.Gainsboro;
			this.panelWorkSide.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panelWorkSide.Controls.Add(this.lblWorkSideTitle);
			this.panelWorkSide.Controls.Add(this.lblWorkSideImage);
			this.panelWorkSide.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelWorkSide.Location = new System.Drawing.Point(0, 15);
			this.panelWorkSide.Name = "panelWorkSide";
			this.panelWorkSide.Size = new System.Drawing.Size(68, 238);
			this.panelWorkSide.TabIndex = 63;
			// 
			// lblWorkSideTitle
			// 
			this.lblWorkSideTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblWorkSideTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblWorkSideTitle.Font = new System.Drawing.Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39572), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblWorkSideTitle.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lblWorkSideTitle.Location = new System.Drawing.Point(0, 87);
			this.lblWorkSideTitle.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
			this.lblWorkSideTitle.Name = "lblWorkSideTitle";
			this.lblWorkSideTitle.Size = new System.Drawing.Size(68, 27);
			this.lblWorkSideTitle.TabIndex = 65;
			this.lblWorkSideTitle.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(39596);
			this.lblWorkSideTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblWorkSideImage
			// 
			this.lblWorkSideImage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblWorkSideImage.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.ProcessMemoryHelper.LoadEmbeddedString(39606))));
			this.lblWorkSideImage.Location = new System.Drawing.Point(0, 0);
			this.lblWorkSideImage.Name = "lblWorkSideImage";
			this.lblWorkSideImage.Size = new System.Drawing.Size(68, 87);
			this.lblWorkSideImage.TabIndex = 1;
			// 
			// UCCHomePage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = RaldeRa.Properties.Resources.IndexBackground;
			this.Controls.Add(this.panelSee);
			this.Controls.Add(this.panelWork);
			this.Controls.Add(this.panelSales);
			this.Controls.Add(this.panelGap);
			this.Controls.Add(this.panelRight);
			this.Name = "UCCHomePage";
			this.Size = new System.Drawing.Size(828, 655);
			this.Load += new System.EventHandler(this.UCIndexLoad);
			this.panelScoreTop.ResumeLayout(false);
			this.panelScore.ResumeLayout(false);
			this.panelScoreBody.ResumeLayout(false);
			this.panelScoreHeader.ResumeLayout(false);
			this.panelScoreSpacer.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.panelNotice.ResumeLayout(false);
			this.panelNoticeGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_notice)).EndInit();
			this.panelNoticeHeader.ResumeLayout(false);
			this.panelSales.ResumeLayout(false);
			this.panelSalesBody.ResumeLayout(false);
			this.panelSalesTodayBar.ResumeLayout(false);
			this.panelSalesMonthBackBar.ResumeLayout(false);
			this.panelSalesDayBar.ResumeLayout(false);
			this.panelSalesMonthBar.ResumeLayout(false);
			this.panelSalesSide.ResumeLayout(false);
			this.panelSalesSpacer.ResumeLayout(false);
			this.panelSee.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_see)).EndInit();
			this.panelSeeSide.ResumeLayout(false);
			this.panelSeeSpacer.ResumeLayout(false);
			this.panelWorkSpacer.ResumeLayout(false);
			this.panelWork.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_work)).EndInit();
			this.panelWorkSide.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// The work grid and the see grid go through the same loader. Only the stored condition
		/// differs between them.
		/// </summary>
		private void flash_work()
		{
			//显示
			SeeService.condition = " customstatus=1288 ";
			
			// initDataGrid filters with the argument it is given. The static is set as well,
			// because the shared field is how SeeService keeps the current condition.
			this.initDataGrid(dataGridView_work,SeeService.condition,"dataGridView_work");
			
		}
		/// <summary>
		/// The range holds every seetime on today's date. The condition lives in a shared static, so
		/// the last caller's value is what remains there.
		/// </summary>
		private void flash_see()
		{
			//显示
			SeeService.condition =
				string.Format(
					" cf.cf_new=0 and cf.seetime>='{0}' and cf.seetime<'{1}'",DateTime.Now.ToString("yyyy-MM-dd"),DateTime.Now.ToString("yyyy-MM-dd")+" 23:59:59"
				)
				;
			
			this.initDataGrid(dataGridView_see,SeeService.condition,"dataGridView_see");
			
		}

		
		//
		// 数据类
		//
		
		private void initDataGrid(DataGridView dgv,string condition,string type)
		{
			// Columns and the data source are cleared because this runs again after the customer
			// dialog closes. Without the clear, every refresh would append another copy of the
			// columns.
			dgv.Columns.Clear();
			// Only the columns added below are shown. Other fields in the source stay on the bound
			// rows but get no column.
			dgv.AutoGenerateColumns = false;
			// Clearing the source before rebinding means that, if the new query returns null, the
			// grid ends up empty instead of showing the previous rows.
			dgv.DataSource = null;
			// type is matched against a grid name. Only the notice name uses the notice service,
			// and every other value, including the work and see grids, reads the CF list.
			switch(type)
			{
				case "dataGridView_notice" :
					NoticeService service = new NoticeService();
					// The notice branch passes today's date and the current user name along with
					// the condition.
					dgv.DataSource = service.GetNotice_TodaySee(condition,FunctionParam.UserName,DateTime.Now.ToString("yyyy-MM-dd"),"");
					service = null;
					break;
				default:
					Com.KHSYS.AppCode.Customer.CFService cfservice = new CFService();
					// The columns below and the double-click handler read fields from this result,
					// so changing the field list changes what they can find.
					dgv.DataSource = cfservice.GetCFList("cf.tid,name,contactway,seewhere,seetime,custommemo,cf.seeid,custommainname,customstatus",
					                                     condition
					                                     );
					cfservice = null;
					break;
			}
			// The grid style is applied before any column exists. The sort-mode call runs only
			// after all columns have been added, so those columns are there when it runs.
			WinControl.SetDataGridViewStyle_nosort(dgv);
			// These bind by DataPropertyName, so each name must match a field of the returned
			// table. Zero-width hidden columns keep extra fields alongside the visible ones.
			WinControl.AddTextBoxColumn("tid",dgv,"tid","tid",200,true,DataGridViewAutoSizeColumnMode.None);
			WinControl.AddTextBoxColumn("客户姓名",dgv,"name","name",100,true,DataGridViewAutoSizeColumnMode.None);
			WinControl.AddTextBoxColumn("联系方式",dgv,"contactway","contactway",100,true,DataGridViewAutoSizeColumnMode.None);
			// This is the only column in Fill mode, so it absorbs the width left over by the
			// fixed-width columns.
			WinControl.AddTextBoxColumn("留言",dgv,"custommemo","custommemo",200,true,DataGridViewAutoSizeColumnMode.Fill);
			WinControl.AddTextBoxColumn("cf_seeid",dgv,"cf_seeid","cf_seeid",0,false);
			WinControl.AddTextBoxColumn("mainname",dgv,"custommainname","custommainname",0,false);
			WinControl.AddTextBoxColumn("标签",dgv,"customstatus","customstatus",0,false);
			
			WinControl.SetDataGridViewColumnSortMode(dgv);
			
		}

		
		protected void DgvSeeNowCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// The work grid and the see grid share this handler, so the sender decides which
			// grid's row is read.
			DataGridView dgv = (DataGridView)sender;
			// Double-clicking a column header gives RowIndex -1 and is ignored.
			if ( e.RowIndex >= 0 )
			{
				// The bound item is taken as a DataRowView, so the grid's source must be a
				// DataTable or DataView with tid, cf_seeid and custommainname fields.
				string tid =((DataRowView)dgv.Rows[e.RowIndex].DataBoundItem).Row["tid"].ToString();
				// The row's keys go into static fields for the customer form to pick up, not
				// through its constructor.
				NewService.seeid = Com.KHSYS.AppCode.Customer.CFService.cf_seeid = ((DataRowView)dgv.Rows[e.RowIndex].DataBoundItem).Row["cf_seeid"].ToString();
				// These statics, together with the seeid assignment above, must be set before the
				// dialog opens, because the customer form reads the row from them.
				NewService.mainName = ((DataRowView)dgv.Rows[e.RowIndex].DataBoundItem).Row["custommainname"].ToString();
				
				Com.KHSYS.AppCode.Customer.CFService.cf_tid = tid;
				
				// The form is constructed before act is assigned, so its constructor sees whatever
				// act held from the previous use.
				Com.KHSYS.Forms.Customer.FormShow f_show = new Com.KHSYS.Forms.Customer.FormShow();
				// act is static, so "see" stays set after the dialog closes until another caller
				// changes it.
				Com.KHSYS.Forms.Customer.FormShow.act = "see";
				// Only an OK result reloads both grids, since the visit shown may have changed.
				if ( f_show.ShowDialog() == DialogResult.OK )
				{
					this.flash_work();
					this.flash_see();
				}
				// A form shown with ShowDialog is not disposed on close, so it is disposed here.
				f_show.Dispose();
			}
		}
		
		
		/// <summary>
		/// A size change goes through the same layout step that the first load calls after the bars
		/// are sized.
		/// </summary>
		protected void PanelSalerecord_SizeChanged(object sender, EventArgs e)
		{
			this.SetGroupLocation();
		}
		
		protected void SetGroupLocation()
		{
		}
		
			
			
		
		private void getGroupInfo()
		{
			SalerecordService ss = new SalerecordService();
			// All four sales queries share one try. An exception in any of them ends the method
			// there, and bars not yet reached keep their previous size and text.
			try{
				// aa stays empty if the month query returns no row. Parsing it later then throws,
				// and the catch ends the method before the remaining bars.
				string aa="";
				// getSalerecordStatic takes no filter argument, so each query is selected by
				// assigning the static vwhere immediately before the call. Here the filter is
				// formatted with the current member id.
				SalerecordService.vwhere =  string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(40302),FunctionParam.userEntity.Memberid)
					;
				DataTable t = ss.getSalerecordStatic();
				// A null table or a table with no rows skips this bar, leaving the designer widths
				// and text in place.
				if ( t !=null && t.Rows.Count > 0 )
				{
					// The month bar is the reference. aa keeps its figure and is the divisor for
					// the today, day and last-month bar widths below, so this query must run
					// first.
					string dSale = vJ(t.Rows[0]["did_5"].ToString());
					string aSale = vJ(t.Rows[0]["did_a"].ToString());
					aa = aSale;
					this.lblSalesMonthValue.Text = vJ(t.Rows[0]["bid_a"].ToString()) + "/";
					this.lblSalesMonthDone.Text = vJ(t.Rows[0]["ac_num"].ToString()) + "/";
					this.lblSalesMonthTotal.Text = vJ(t.Rows[0]["did_num"].ToString()) + "/";
					// The percent sign from vJ is stripped before parsing. The int cast drops any
					// fraction, so a total of 0.5 counts as zero and takes the else branch.
					if ( (int)decimal.Parse(aSale.Replace("%","")) > 0 )
					{
						// Multiply before dividing so the integer result does not truncate to
						// zero. For example, a 342-pixel bar with 30 of 60 gives 342*30/60 = 171
						// pixels of done colour.
						this.lblSalesMonthDone.Width = this.panelSalesMonthBar.Width*(int)decimal.Parse(dSale.Replace("%",""))/(int)decimal.Parse(aSale.Replace("%",""));
					}
					else
					{
						// With a zero total, the done label spans the whole bar with a transparent
						// back, so its text still shows but no blue part appears.
						this.lblSalesMonthDone.Width = this.panelSalesMonthBar.Width;
						this.lblSalesMonthDone.BackColor = Color.Transparent;
					}
				}
				
				SalerecordService.vwhere =  string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(40488),DateTime.Now.ToString("yyyy-MM-dd"),DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"))
					;
				// The same SalerecordService instance is reused, with only vwhere changed between
				// calls.
				t = ss.getSalerecordStatic();
				if ( t !=null && t.Rows.Count > 0 )
				{
					// In this query did_a is the done figure and ac_num the total, which pairs the
					// fields differently from the month query.
					string dSale = vJ(t.Rows[0]["did_a"].ToString());
					string aSale = vJ(t.Rows[0]["ac_num"].ToString());

					
					this.lblSalesTodayValue.Text = aSale+"/0%";
					
					
					this.lblSalesTodayDone.Text = dSale + "/0%";
					this.lblSalesTodayTotal.Text = vJ(t.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(40664)].ToString()) + StringTable.ProcessMemoryHelper.LoadEmbeddedString(40682);
					if ( (int)decimal.Parse(aSale.Replace("%","")) > 0 )
					{
						// Each lower bar is scaled against the month bar's total. For example,
						// 342*20/80 = 85 (integer), and the done part is then scaled inside those
						// 85 pixels.
						this.panelSalesTodayBar.Width = this.panelSalesMonthBar.Width*(int)decimal.Parse(aSale.Replace("%",""))/(int)decimal.Parse(aa.Replace("%",""));
						this.lblSalesTodayDone.Width = this.panelSalesTodayBar.Width*(int)decimal.Parse(dSale.Replace("%",""))/(int)decimal.Parse(aSale.Replace("%",""));
					}
					else
					{
						// With a zero total, the bar panel keeps its earlier width and only the
						// done label is stretched across it.
						this.lblSalesTodayDone.Width = this.panelSalesTodayBar.Width;
						this.lblSalesTodayDone.BackColor = Color.Transparent;
					}
				}
				
				// This follows the today pattern, but its filter, date formats and field names all
				// come from LoadEmbeddedString.
				SalerecordService.vwhere =  string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(40718),DateTime.Now.ToString(StringTable.ProcessMemoryHelper.LoadEmbeddedString(40784)),DateTime.Now.AddDays(1).ToString(StringTable.ProcessMemoryHelper.LoadEmbeddedString(40808)))
					;
				t = ss.getSalerecordStatic();
				if ( t !=null && t.Rows.Count > 0 )
				{
					string dSale = vJ(t.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(40832)].ToString());
					string aSale = vJ(t.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(40858)].ToString());
					this.lblSalesDayValue.Text = vJ(t.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(40882)].ToString()) + StringTable.ProcessMemoryHelper.LoadEmbeddedString(40906);
					this.lblSalesDayDone.Text = vJ(t.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(40912)].ToString()) + StringTable.ProcessMemoryHelper.LoadEmbeddedString(40938);
					this.lblSalesDayTotal.Text = vJ(t.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(40944)].ToString()) + StringTable.ProcessMemoryHelper.LoadEmbeddedString(40962);
					if ( (int)decimal.Parse(aSale.Replace("%","")) > 0 )
					{
						// A day total larger than the month total makes this bar wider than the
						// month bar. For example, 342*120/80 = 513 pixels.
						this.panelSalesDayBar.Width = this.panelSalesMonthBar.Width*(int)decimal.Parse(aSale.Replace("%",""))/(int)decimal.Parse(aa.Replace("%",""));
						this.lblSalesDayDone.Width = this.panelSalesDayBar.Width*(int)decimal.Parse(dSale.Replace("%",""))/(int)decimal.Parse(aSale.Replace("%",""));
					}
					else
					{
						this.lblSalesDayDone.Width = this.panelSalesDayBar.Width;
						this.lblSalesDayDone.BackColor = Color.Transparent;
					}
				}
				
				
				// The window runs from one month before today up to today's date, so it excludes
				// today.
				SalerecordService.vwhere =  string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(40998),DateTime.Now.AddMonths(-1).ToString("yyyy-MM-dd"),DateTime.Now.ToString("yyyy-MM-dd"))
					;
				t = ss.getSalerecordStatic();
				if ( t !=null && t.Rows.Count > 0 )
				{
					// Here bid_a is the done figure and bid_2 the total for the last-month bar.
					string dSale = vJ(t.Rows[0]["bid_a"].ToString());
					string aSale = vJ(t.Rows[0]["bid_2"].ToString());
					this.lblSalesMonthBackValue.Text = vJ(t.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(41162)].ToString()) + "/0%";
					this.lblSalesMonthBackDone.Text = vJ(t.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(41192)].ToString()) + "/0%";
					this.lblSalesMonthBackTotal.Text = vJ(t.Rows[0][StringTable.ProcessMemoryHelper.LoadEmbeddedString(41224)].ToString()) + StringTable.ProcessMemoryHelper.LoadEmbeddedString(41242);
					if ( (int)decimal.Parse(aSale.Replace("%","")) > 0 )
					{
						// aa is the month query's total, so if it parsed to zero this integer
						// division throws and the catch ends the method.
						this.panelSalesMonthBackBar.Width = this.panelSalesMonthBar.Width*(int)decimal.Parse(aSale.Replace("%",""))/(int)decimal.Parse(aa.Replace("%",""));
						this.lblSalesMonthBackDone.Width = this.panelSalesMonthBackBar.Width*(int)decimal.Parse(dSale.Replace("%",""))/(int)decimal.Parse(aSale.Replace("%",""));
					}
					else
					{
						this.lblSalesMonthBackDone.Width = this.panelSalesMonthBackBar.Width;
						this.lblSalesMonthBackDone.BackColor = Color.Transparent;
					}
				}
			}catch{}finally{ss = null;}
		}
		
		/// <summary>
		/// Every figure read from a sales row passes through here before it is shown or parsed.
		/// </summary>
		private string vJ(string a)
		{
			// An empty result from CheckMoney becomes "0.0", so the labels never show a blank.
			string r =QCommon.CheckMoney(a);
			if ( r.Length <= 0 )r="0.0";
			return r;
		}
		
		/// <summary>
		/// One CFService runs five GetCounts calls, each with a freshly built condition, and each
		/// result goes straight into a label as text.
		/// </summary>
		private void getScore()
		{
			string condition = "";
			CFService ss = new CFService();
			
			//今日回访
			condition = "cf.cf_new=0 and cf.seetime>='"+DateTime.Today.ToString("yyyy-MM-dd")+"' and cf.seetime<'"+(DateTime.Today.AddDays(1).ToString("yyyy-MM-dd"))+"'";
			// A half-open range, today at 00:00 up to but not including tomorrow, so every time on
			// today's date is counted once.
			lblTodayCount.Text = ss.GetCounts(condition);
			
			//昨日回访
			condition = "cf.cf_new=0 and cf.seetime>='"+DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd")+"' and cf.seetime<'"+DateTime.Now.ToString("yyyy-MM-dd")+"'";
			// The window runs from yesterday's date up to but not including today's date, so it
			// does not overlap the today badge.
			lblYesterdayCount.Text = ss.GetCounts(condition);
			
			//一月内回访
			condition = "cf.cf_new=0 and cf.seetime>='"+DateTime.Now.ToString("yyyy-MM-dd")+"' and cf.seetime<'"+DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd")+"'";
			// This window starts today, so today's visits are counted here as well as in the today
			// badge.
			lblMonthAheadCount.Text = ss.GetCounts(condition);
			
			
			//近一月回访
			condition = "cf.cf_new=0 and cf.seetime>='"+DateTime.Today.AddMonths(-1).ToString("yyyy-MM-dd")+"' and cf.seetime<'"+DateTime.Now.ToString("yyyy-MM-dd")+"'";
			// The window ends before today, so today's visits are left out of the last-month
			// count.
			this.lblLastMonthCount.Text = ss.GetCounts(condition);
			
			
			// There is no date filter here: every row with cf_new=0 is counted.
			condition = "cf.cf_new=0";
			// The lost count is shown between the fixed texts 流失： and 户.
			this.lblLostCount.Text = "流失："+ss.GetCounts(condition)+"户";
			ss = null;
			
		}
		
		
		
		private void getNotice()
		{
			NoticeService ns = new NoticeService();
			// Columns are cleared on each call, so calling this again rebuilds the columns instead
			// of appending duplicates.
			this.dataGridView_notice.Columns.Clear();
			this.dataGridView_notice.AutoGenerateColumns = false;
			// Keeps notices whose start_date is today or earlier, whatever their time of day,
			// since datediff counts day boundaries.
			NoticeService.vwhere = "datediff(  day ,start_date, '"+DateTime.Now.ToString("yyyy-MM-dd")+"')>=0";
			// The filter is stored in the static vwhere and also passed as the argument.
			this.dataGridView_notice.DataSource = ns.GetNoticeList(NoticeService.vwhere);
			ColumnService cs = new ColumnService();
			WinControl.SetDataGridViewStyle(this.dataGridView_notice);
			this.dataGridView_notice.RowTemplate.Height = 50;
			this.dataGridView_notice.RowHeadersVisible = false;
			this.dataGridView_notice.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
			WinControl.AddTextBoxColumn("提醒时间",this.dataGridView_notice,"remind_date","remind_date",60,true,DataGridViewAutoSizeColumnMode.None);
			
			WinControl.AddTextBoxColumn("提醒备注",this.dataGridView_notice,"notice_memo","notice_memo",220,true,false,
			                            DataGridViewAutoSizeColumnMode.Fill,DataGridViewContentAlignment.MiddleLeft);
			WinControl.AddTextBoxColumn("warningType",this.dataGridView_notice,"warningType","warningType",0,false);
			WinControl.AddTextBoxColumn("w_title",this.dataGridView_notice,"提醒类型","w_title",60,true,DataGridViewAutoSizeColumnMode.None);
			// The loop rewrites every row after binding. s carries over between rows, but every
			// branch of the switch assigns it, so no row keeps the previous row's label.
			if(this.dataGridView_notice != null && this.dataGridView_notice.Rows.Count > 0)
			{
				string s="";
				for(int i=0;i<this.dataGridView_notice.Rows.Count;i++)
				{
					// A database null in warningType reads as an empty string here, so it falls to
					// the default branch and gets the memo label.
					string title = this.dataGridView_notice.Rows[i].Cells["warningType"].Value.ToString();
					
					// Codes 1 to 4 map to fixed labels. Other values get a work label if they
					// contain "工作", else a memo label, and the result goes into the w_title cell.
					switch(title)
					{
						case "1":
							s = "微 信";
							break;
						
						case "2":
							s = "电 话";
							break;
						
						case "3":
							s = "维护关系";
							break;
						
						case "4":
							s = "微 博";
							break;
							
						default:
							// This one value is checked before the substring test, so it gets its
							// own label even if it also contains 工作.
							if ( title == StringTable.ProcessMemoryHelper.LoadEmbeddedString(42046) )
							{
								s = StringTable.ProcessMemoryHelper.LoadEmbeddedString(42106);
							}
							else if ( title.ToLower().IndexOf("工作") >=0 )
							{
								s = "完成工作";
							}
							else
							{
								s = "提醒备忘";
							}
							break;
					}
					this.dataGridView_notice.Rows[i].Cells["w_title"].Value = s;
				}
			}
		}
		
		
		
		//
		// 事件类
		//
		protected void Timer1Tick(object sender, EventArgs e)
		{
			// Disable first: this runs once as a deferred first load. ShowDialog below pumps
			// messages, so a still-enabled timer would tick again and stack a second load and
			// dialog.
			this.Timer1.Enabled = false;
			
			this.flash_work();
			this.flash_see();
			
			// Only getGroupInfo catches its own errors. An exception from the grids, notices or
			// counts ends the tick before the login notice is shown.
			this.getNotice();
			this.getGroupInfo();
			this.getScore();
			// The layout step runs after the bars have been resized by getGroupInfo.
			this.SetGroupLocation();
			
			// Focus moves to the visit grid before the modal login notice opens, so the grid has
			// it once the notice closes.
			this.dataGridView_see.Focus();
			RaldeRa.Forms.notice.FormLoginNotice f = new RaldeRa.Forms.notice.FormLoginNotice();
			f.ShowDialog();
			// The dialog is disposed as soon as it closes, as in the double-click handler.
			f.Dispose();
		}
		
		/// <summary>
		/// This handles RowPostPaint for all three grids. The number is drawn with the row header's
		/// fore colour and the cells' default font.
		/// </summary>
		protected void DgvPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			var dgv = (DataGridView)sender;
			// The brush is created per row and disposed at once, so no GDI handle outlives the
			// paint call.
			using(var b = new System.Drawing.SolidBrush(dgv.RowHeadersDefaultCellStyle.ForeColor))
			{
				// RowIndex is zero-based, so one is added to show numbering from 1. The offset
				// places the number inside the row header.
				e.Graphics.DrawString((e.RowIndex + 1).ToString(System.Globalization.CultureInfo.CurrentUICulture), dgv.DefaultCellStyle.Font, b, e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
			}
		}
		
		/// <summary>
		/// The loading is deferred to a 200 ms one-shot timer so the control can appear before the
		/// data queries and the login notice run.
		/// </summary>
		protected void UCIndexLoad(object sender, EventArgs e)
		{
			this.Timer1.Interval = 200;
			this.Timer1.Enabled = true;
		}
		
		
	}
}
