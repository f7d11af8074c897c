/*
 * A user control that splits into a right-hand sidebar of clickable report links and a main area
 * that hosts one page centred inside it. The public uctype field picks that page when the control
 * loads. Main_Load first places the page, then builds the sidebar labels. A click on a label opens
 * a modal report form, and the label's Name and Tag say which report.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CSharpWin;
using GPZ.AppCommons;
using Com.App.Receipt.Forms.JXCSystem;

namespace RaldeRa.Forms.Index
{
    public class UCBasePage : UserControl
    {
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private TabControlEx glassTab1;
        private TabPage tabPage1;
        private Panel panel1;
        /// <summary>
        /// Main_Load reads this once, so set it before the control loads. "sys" shows the home
        /// page, "pos" shows the POS page, and any other value leaves panel4 empty.
        /// </summary>
        public  string uctype = "sys";
        private IContainer components = null;

        public UCBasePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles panel3.SizeChanged. It centres panel4 across the width and places it 30 pixels
        /// above centre. With the designer sizes 875x604 and 777x478, the location is (49, 33). If
        /// panel4 is larger than panel3, the values go negative.
        /// </summary>
        private void UCBasePage_SizeChanged(object sender, EventArgs e)
        {
            
            int ww = 0;
            int hh = 0;
            ww = (this.panel3.Width - this.panel4.Width) / 2;
            hh = (this.panel3.Height - this.panel4.Height) / 2 - 30;
            this.panel4.Location = new Point(ww, hh);
        }

        private void Main_Load(object sender, EventArgs e)
        {
            // Makes the single tab header as wide as the sidebar.
            glassTab1.ItemSize = new Size(this.panel2.Width, 25);
            if (uctype .Equals ("sys"))
            {

                UCCHomePage ctrl = new UCCHomePage();
                this.panel4.Controls.Clear();
                this.panel4.Controls.Add(ctrl);
 
            }
            else if (uctype.Equals("pos"))
            {//销售登记
                UCCPOSPage ctrl1 = new UCCPOSPage();
                // The POS page takes panel4's size from the page. The home page keeps panel4's
                // designer size.
                this.panel4.Width = ctrl1.Width;
                this.panel4.Height = ctrl1.Height;
                this.panel4.Controls.Clear();
                this.panel4.Controls.Add(ctrl1);
     
            }

            this.reSettingS();
        }
        /// <summary>
        /// Builds one sidebar label. lam becomes the Name and sytag becomes the Tag, and
        /// showListReferct uses both to choose the report.
        /// </summary>
        private void creatDataLabel(string titen, string lam,string sytag)
        {
            Label la = new Label();
            la.Dock = DockStyle.Top;
            la.Location = new Point(10, 31);
            la.Name = lam;
            la.Size = new Size(238, 29);
            la.TabIndex = 87;
            la.Cursor = Cursors.Hand;
            la.ForeColor = Color.Blue;
            la.Text = "◆" + titen;
            la.Tag =sytag;
            la.TextAlign = ContentAlignment.MiddleLeft;
            la.Click += new EventHandler(showListReferct);
            this.panel1.Controls.Add(la);
        }
        private void reSettingS()
        {
            creatDataLabel("实时戳<阅评悄>监控","rr9999","form10");
            
            creatDataLabel("从机加工安排","rr007","form1");
            creatDataLabel("从机审计分析", "rr006", "form2");
            creatDataLabel("配件广告/样机库存分析", "rr005", "form3");
            creatDataLabel("库存台账监控预/品警", "rr004", "form4");
            creatDataLabel("工业耗材台账监控预/品警", "rr008", "form14");
            // This label is added only when cusTabShow contains "tabcom".
            if (GPZ.AppCommons.FunctionParam.cusTabShow.Contains("tabcom"))
            {
                creatDataLabel("往来往款记录监控", "rr003", "form5");
            }
            creatDataLabel("销售收款记录监控", "rr002", "form6");
            creatDataLabel("扣抵明细台账监控", "rr010", "form8");
            creatDataLabel("返利明细台账监控", "rr011", "form9");
            creatDataLabel("巡检单依据监控", "rr013", "form11");
            creatDataLabel("滞留库存明细台账监控", "rr014", "form12");
            creatDataLabel("滞留库存明细台账分析", "rr015", "form13");
            creatDataLabel("销售收支明细台账监控", "rr016", "form16");
            creatDataLabel("①进销存时实数据明细表", "rr201", "form17");
            creatDataLabel("②进销存时实数据汇总分类", "rr202", "form18");
            creatDataLabel("其他统计分析","rr204", "form15");
        
        }
        /// <summary>
        /// Routes on the clicked label's Name. "rr9999" opens FormStatic in mode "AD3" and "rr015"
        /// opens it in mode "FS". Every other label opens FormStaticSale.
        /// </summary>
        private void showListReferct(object sender, EventArgs e)
        {
            Label tp =(Label ) sender;
             string aa=tp.Name;

             if (aa.Equals("rr9999"))
                  {
                      FormStatic rth = new FormStatic();
                      rth.uctype = "AD3";
                      rth.ShowDialog();
                      // A form shown with ShowDialog is not disposed when it closes, so it is
                      // disposed here.
                      rth.Dispose ();
                      return;
                  }
             if (aa.Equals("rr015"))
             {
                 FormStatic rth = new FormStatic();
                 rth.uctype = "FS";
                 rth.ShowDialog();
                 rth.Dispose();
                 return;
             }
            FormStaticSale frmdt = new FormStaticSale ();
            // Start and end are both today's date, so the report opens on a one-day range.
            frmdt.starttime = frmdt.endtime = System.DateTime.Now.ToString("yyyy-MM-dd");
            // Tag is always set by creatDataLabel, so ToString here has a value.
            frmdt.staticitem = tp.Tag.ToString();
            frmdt.iniselectValue = tp.Name;
            frmdt.datasys = "";
            frmdt.ShowDialog();
            frmdt.Dispose(); 
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel2 docks right at 238 pixels wide, and panel3 fills the rest. The panel3 resize and
        /// the control's Load event are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new Panel();
            this.glassTab1 = new TabControlEx();
            this.tabPage1 = new TabPage();
            this.panel1 = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.panel2.SuspendLayout();
            this.glassTab1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.glassTab1);
            this.panel2.Dock = DockStyle.Right;
            this.panel2.Location = new Point(875, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(238, 604);
            this.panel2.TabIndex = 3;
            // 
            // glassTab1
            // 
            this.glassTab1.ArrowColor = Color.FromArgb(0, 79, 125);
            this.glassTab1.BackColor = Color.LightCyan;
            this.glassTab1.Controls.Add(this.tabPage1);
            this.glassTab1.Dock = DockStyle.Fill;
            this.glassTab1.ItemSize = new Size(180, 20);
            this.glassTab1.Location = new Point(0, 0);
            this.glassTab1.Name = "glassTab1";
            this.glassTab1.SelectedIndex = 0;
            this.glassTab1.Size = new Size(238, 604);
            this.glassTab1.SizeMode = TabSizeMode.Fixed;
            this.glassTab1.TabIndex = 38;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = Color.Transparent;
            this.tabPage1.Controls.Add(this.panel1);
            this.tabPage1.Font = new Font(StringTable.ProcessMemoryHelper.LoadEmbeddedString(9926), 9F);
            this.tabPage1.ForeColor = Color.SaddleBrown;
            this.tabPage1.Location = new Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.RightToLeft = RightToLeft.No;
            this.tabPage1.Size = new Size(230, 576);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = StringTable.ProcessMemoryHelper.LoadEmbeddedString(9954);
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(224, 570);
            this.panel1.TabIndex = 34;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Location = new Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(875, 604);
            this.panel3.TabIndex = 4;
            this.panel3.SizeChanged += new EventHandler(this.UCBasePage_SizeChanged);
            // 
            // panel4
            // 
            this.panel4.Location = new Point(33, 49);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(777, 478);
            this.panel4.TabIndex = 0;
            // 
            // UCBasePage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Name = "UCBasePage";
            this.Size = new Size(1113, 604);
            this.Load += new EventHandler(this.Main_Load);
            this.panel2.ResumeLayout(false);
            this.glassTab1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}
