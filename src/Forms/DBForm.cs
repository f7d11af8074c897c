/*
 * A settings window that shows, saves and tests the database server address. On load the server
 * box is filled with this machine's IP, and then InitDBSet reads key/value rows into that box and
 * into private fields. Under the "sa" authorization mode the box goes back to the local IP. Save
 * writes the box text together with the stored fields. Test first probes a TCP port, then copies
 * the values into static ExecuteData fields and calls TestDBConnection, marking the status labels
 * with the results. Save and test both depend on the fields that load fills in.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
using BaseWinFrom;
using GPZ.AppCommons.Common;

namespace RaldeRa.Forms
{
    /// <summary>
    /// 本地数据库设置窗体
    /// </summary>
    public class DBForm : BaseForm
    {
        /// <summary>
        /// Filled by InitDBSet from matching rows. A field with no matching row stays an empty
        /// string and is sent as-is by both save and test.
        /// </summary>
        private string _port = string.Empty;
        private string _user = string.Empty;
        private string _pass = string.Empty;
        private string _name = string.Empty;
        private string _database = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public DBForm()
        {
            this.InitializeComponent();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        void btSave_Click(object sender, EventArgs e)
        {
            // Only an empty box is rejected here, so text that is all spaces passes this check.
            bool flag = this.txDBServer.Text.Length > 0;
            if (!flag)
            {
                MessageBox.Show("请输入服务器地址。", "数据库链接设置", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                RaldeRa.AppCode.SysParam.DBSetupService service = new AppCode.SysParam.DBSetupService();
                // Only the server address comes from the form; the type, port, user, password and
                // name are the values InitDBSet loaded, passed back unchanged. A positive return count
                // means saved.
                int num = service.Set_DBSetup(_database,
                    txDBServer.Text, _port,
                    _user,
                    _pass,
                    _name);
                flag = num > 0;
                if (flag)
                {
                    MessageBox.Show("保存成功。", "保存", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    this.Close();
                }
                else
                {
                    MessageBox.Show("保存失败。", "保存数据库设置", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                service = null;
            }
        }

        protected void DBFormLoad(object sender, EventArgs e)
        {
            // The local IP is the default; InitDBSet overwrites the server box only when a DBServer
            // row exists.
            txDBServer.Text = txDBServerLocal.Text = GPZ.AppCommons.Common.QCommon.GetLocalIP();
            InitDBSet();
            // Under the "sa" authorization mode (any letter case) the server box goes back to this
            // machine's IP, replacing the stored DBServer value that InitDBSet just loaded.
            bool flag = !GPZ.TService.AppCode.Common.Authorizate.AuthorizateMode.ToLower().Equals("sa");
            if (!flag)
            {
                txDBServer.Text = GPZ.AppCommons.Common.QCommon.GetLocalIP();
            }
        }

        private void InitDBSet()
        {
            RaldeRa.AppCode.SysParam.DBSetupService service = new AppCode.SysParam.DBSetupService();
            // Initial_DBSetup runs on the service before Search_DBSetup reads the rows.
            service.Initial_DBSetup();
            System.Data.DataTable dt = service.Search_DBSetup();
            service = null;
            bool flag = dt != null;
            if (flag)
            {
                // Keys are matched without regard to case, and rows with any other key are
                // ignored. Each key is checked on its own, so with duplicate keys the last row
                // wins. For example, a row Key "DBPort", Value "5000" sets _port to "5000".
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string functions = dt.Rows[i]["Key"].ToString();
                    string fimageref = dt.Rows[i]["Value"].ToString();
                    flag = functions.ToLower().Equals("dbserver");
                    if (flag)
                    {
                        // The server value goes straight into the text box and is not kept in a
                        // field.
                        txDBServer.Text = fimageref;
                    }
                    flag = functions.ToLower().Equals("dbport");
                    if (flag)
                    {
                        _port = fimageref;
                    }
                    flag = functions.ToLower().Equals("dbuser");
                    if (flag)
                    {
                        _user = fimageref;
                    }
                    flag = functions.ToLower().Equals("dbpass");
                    if (flag)
                    {
                        _pass = fimageref;
                    }
                    flag = functions.ToLower().Equals("dbname");
                    if (flag)
                    {
                        _name = fimageref;
                    }
                    flag = functions.ToLower().Equals("dbdriver");
                    if (flag)
                    {
                        _database = fimageref;
                    }
                }
                dt.Dispose();
            }
        }

        private void btn_Connect_Click(object sender, EventArgs e)
        {
            bool flag = this.txDBServer.Text.Length > 0;
            if (!flag)
            {
                MessageBox.Show("请输入服务器地址。", "测试服务器连接", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The trimmed text is used for both the socket probe and ExecuteData, while save
                // stores the untrimmed text.
                string s = txDBServer.Text.Trim();
                // This only updates lb_DB, and it runs before the database test.
                SocketConnect(s);
                RaldeRa.AppCode.SysParam.DBSetupService service = new AppCode.SysParam.DBSetupService();
                // These are static fields, so TestDBConnection reads these values, and they stay
                // set after this form closes.
                GPZ.TService.AppCode.DAO.ExecuteData.dbserver = s;
                GPZ.TService.AppCode.DAO.ExecuteData.dbuser = _user;
                GPZ.TService.AppCode.DAO.ExecuteData.dbpass = _pass;
                GPZ.TService.AppCode.DAO.ExecuteData.dbname = _name;
                GPZ.TService.AppCode.DAO.ExecuteData.database = _database;
                GPZ.TService.AppCode.DAO.ExecuteData.dbport = _port;
                bool r = service.TestDBConnection();
                service = null;
                // On success all three labels show connected, which overwrites the socket result
                // on lb_DB. On failure nothing changes here, so lb_DB keeps the probe result and
                // the other labels keep their earlier state.
                flag = !r;
                if (!flag)
                {
                    ShowConnect(lb_connect, true);
                    ShowConnect(lb_BC, true);
                    ShowConnect(lb_DB, true);
                }
            }
        }        

        private void SocketConnect(string iPStr)
        {
            // An empty port skips the probe, leaving lb_DB unchanged. Only Connect is inside the
            // try, so an exception from IPAddress.Parse (for example on a host name) or from
            // int.Parse goes to the caller.
            bool flag = !string.IsNullOrEmpty(_port);
            if (flag)
            {
                IPAddress ip = IPAddress.Parse(iPStr);
                IPEndPoint point = new IPEndPoint(ip, int.Parse(_port));
                // The finally block closes the client whether or not Connect succeeded.
                System.Net.Sockets.TcpClient soket = new System.Net.Sockets.TcpClient();
                try
                {
                    soket.Connect(point);
                    ShowConnect(lb_DB, true);
                }
                catch
                {
                    ShowConnect(lb_DB, false);
                }
                finally
                {
                    soket.Close();
                }
            }
        }

        /// <summary>
        /// True shows blue "连接" with the tick image, and false shows red "不通" with the cross image.
        /// Either way the label becomes visible, since the designer starts these labels hidden.
        /// </summary>
        private void ShowConnect(Label lab, bool b)
        {
            bool flag = !b;
            if (!flag)
            {
                lab.Text = "连接";
                lab.ForeColor = Color.Blue;
                lab.Image = RaldeRa.Properties.Resources.tick;
                lab.Visible = true;
            }
            else
            {
                lab.Text = "不通";
                lab.ForeColor = Color.Red;
                lab.Image = RaldeRa.Properties.Resources.cross;
                lab.Visible = true;
            }
        }

        private void DBForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches the form even while a
            // child control has focus.
            bool flag = e.KeyCode == Keys.Escape;
            if (flag)
            {
                this.Close();
            }
        }

        /// <summary>
        /// The components container is disposed only when disposing is true; base.Dispose runs in
        /// both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			bool flag = !disposing;
			if (!flag)
			{
				flag = this.components != null;
				if (flag)
				{
					this.components.Dispose();
				}
			}
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and attaches the handlers. btnCancel is the test button wired to
        /// btn_Connect_Click, while btnCancel2 closes the form. Load is wired to DBFormLoad, so the
        /// defaults and stored settings are read when the form first loads.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBForm));
			this.txDBServer = new System.Windows.Forms.TextBox();
			this.lb_Server = new System.Windows.Forms.Label();
			this.btnCancel = new Glass.GlassButton();
			this.btSave = new Glass.GlassButton();
			this.btnCancel2 = new Glass.GlassButton();
			this.label2 = new System.Windows.Forms.Label();
			this.txDBServerLocal = new System.Windows.Forms.Label();
			this.gb_db = new System.Windows.Forms.GroupBox();
			this.lb_BC = new System.Windows.Forms.Label();
			this.lb_DB = new System.Windows.Forms.Label();
			this.lb_connect = new System.Windows.Forms.Label();
			this.lb_shareFile = new System.Windows.Forms.Label();
			this.lb_SB = new System.Windows.Forms.Label();
			this.lb_ZG = new System.Windows.Forms.Label();
			this.lbServer = new System.Windows.Forms.Label();
			this.lb_S = new System.Windows.Forms.Label();
			this.contentPanel.SuspendLayout();
			this.gb_db.SuspendLayout();
			this.SuspendLayout();
			// 
			// contentPanel
			// 
			this.contentPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("contentPanel.BackgroundImage")));
			this.contentPanel.Controls.Add(this.lb_S);
			this.contentPanel.Controls.Add(this.lbServer);
			this.contentPanel.Controls.Add(this.gb_db);
			this.contentPanel.Controls.Add(this.txDBServerLocal);
			this.contentPanel.Controls.Add(this.label2);
			this.contentPanel.Controls.Add(this.btnCancel2);
			this.contentPanel.Controls.Add(this.btSave);
			this.contentPanel.Controls.Add(this.btnCancel);
			this.contentPanel.Controls.Add(this.txDBServer);
			this.contentPanel.Controls.Add(this.lb_Server);
			this.contentPanel.Location = new System.Drawing.Point(2, 31);
			this.contentPanel.Size = new System.Drawing.Size(439, 340);
			// 
			// txDBServer
			// 
			this.txDBServer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txDBServer.Location = new System.Drawing.Point(103, 80);
			this.txDBServer.Name = "txDBServer";
			this.txDBServer.Size = new System.Drawing.Size(175, 21);
			this.txDBServer.TabIndex = 8;
			// 
			// lb_Server
			// 
			this.lb_Server.BackColor = System.Drawing.Color.Transparent;
			this.lb_Server.Location = new System.Drawing.Point(20, 80);
			this.lb_Server.Name = "lb_Server";
			this.lb_Server.Size = new System.Drawing.Size(81, 23);
			this.lb_Server.TabIndex = 7;
			this.lb_Server.Text = "数据库地址：";
			this.lb_Server.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.White;
			this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.btnCancel.Location = new System.Drawing.Point(284, 80);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 9;
			this.btnCancel.Text = "测试...";
			this.btnCancel.Click += new System.EventHandler(this.btn_Connect_Click);
			// 
			// btSave
			// 
			this.btSave.BackColor = System.Drawing.Color.LightSkyBlue;
			this.btSave.ForeColor = System.Drawing.Color.Black;
			this.btSave.Location = new System.Drawing.Point(253, 273);
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(71, 26);
			this.btSave.TabIndex = 10;
			this.btSave.Text = "保存(&O)";
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// btnCancel2
			// 
			this.btnCancel2.BackColor = System.Drawing.Color.LightSkyBlue;
			this.btnCancel2.ForeColor = System.Drawing.Color.Black;
			this.btnCancel2.Location = new System.Drawing.Point(330, 273);
			this.btnCancel2.Name = "btnCancel2";
			this.btnCancel2.Size = new System.Drawing.Size(71, 26);
			this.btnCancel2.TabIndex = 11;
			this.btnCancel2.Text = "退出(&X)";
			this.btnCancel2.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Location = new System.Drawing.Point(23, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(81, 23);
			this.label2.TabIndex = 12;
			this.label2.Text = "本机IP地址：";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txDBServerLocal
			// 
			this.txDBServerLocal.BackColor = System.Drawing.Color.Transparent;
			this.txDBServerLocal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.txDBServerLocal.Location = new System.Drawing.Point(106, 44);
			this.txDBServerLocal.Name = "txDBServerLocal";
			this.txDBServerLocal.Size = new System.Drawing.Size(128, 23);
			this.txDBServerLocal.TabIndex = 13;
			this.txDBServerLocal.Text = "IP";
			this.txDBServerLocal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// gb_db
			// 
			this.gb_db.BackColor = System.Drawing.Color.WhiteSmoke;
			this.gb_db.Controls.Add(this.lb_BC);
			this.gb_db.Controls.Add(this.lb_DB);
			this.gb_db.Controls.Add(this.lb_connect);
			this.gb_db.Controls.Add(this.lb_shareFile);
			this.gb_db.Controls.Add(this.lb_SB);
			this.gb_db.Controls.Add(this.lb_ZG);
			this.gb_db.ForeColor = System.Drawing.Color.Gray;
			this.gb_db.Location = new System.Drawing.Point(40, 129);
			this.gb_db.Name = "gb_db";
			this.gb_db.Size = new System.Drawing.Size(361, 121);
			this.gb_db.TabIndex = 14;
			this.gb_db.TabStop = false;
			this.gb_db.Text = "测试链接";
			// 
			// lb_BC
			// 
			this.lb_BC.BackColor = System.Drawing.Color.Transparent;
			this.lb_BC.ForeColor = System.Drawing.Color.Navy;
			this.lb_BC.Image = RaldeRa.Properties.Resources.tick;
			this.lb_BC.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lb_BC.Location = new System.Drawing.Point(290, 51);
			this.lb_BC.Name = "lb_BC";
			this.lb_BC.Size = new System.Drawing.Size(60, 23);
			this.lb_BC.TabIndex = 18;
			this.lb_BC.Text = " 连接";
			this.lb_BC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lb_BC.Visible = false;
			// 
			// lb_DB
			// 
			this.lb_DB.BackColor = System.Drawing.Color.Transparent;
			this.lb_DB.ForeColor = System.Drawing.Color.Navy;
			this.lb_DB.Image = RaldeRa.Properties.Resources.tick;
			this.lb_DB.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lb_DB.Location = new System.Drawing.Point(290, 74);
			this.lb_DB.Name = "lb_DB";
			this.lb_DB.Size = new System.Drawing.Size(60, 23);
			this.lb_DB.TabIndex = 17;
			this.lb_DB.Text = " 连接";
			this.lb_DB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lb_DB.Visible = false;
			// 
			// lb_connect
			// 
			this.lb_connect.BackColor = System.Drawing.Color.Transparent;
			this.lb_connect.ForeColor = System.Drawing.Color.Navy;
			this.lb_connect.Image = RaldeRa.Properties.Resources.tick;
			this.lb_connect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lb_connect.Location = new System.Drawing.Point(290, 28);
			this.lb_connect.Name = "lb_connect";
			this.lb_connect.Size = new System.Drawing.Size(60, 23);
			this.lb_connect.TabIndex = 16;
			this.lb_connect.Text = " 连接";
			this.lb_connect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lb_connect.Visible = false;
			// 
			// lb_shareFile
			// 
			this.lb_shareFile.Location = new System.Drawing.Point(18, 74);
			this.lb_shareFile.Name = "lb_shareFile";
			this.lb_shareFile.Size = new System.Drawing.Size(198, 23);
			this.lb_shareFile.TabIndex = 2;
			this.lb_shareFile.Text = "3. 测试数据库文件地址可用";
			this.lb_shareFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lb_SB
			// 
			this.lb_SB.Location = new System.Drawing.Point(18, 51);
			this.lb_SB.Name = "lb_SB";
			this.lb_SB.Size = new System.Drawing.Size(277, 23);
			this.lb_SB.TabIndex = 1;
			this.lb_SB.Text = "2. 测试用户连接本机通讯端口可用";
			this.lb_SB.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lb_ZG
			// 
			this.lb_ZG.Location = new System.Drawing.Point(18, 28);
			this.lb_ZG.Name = "lb_ZG";
			this.lb_ZG.Size = new System.Drawing.Size(198, 23);
			this.lb_ZG.TabIndex = 0;
			this.lb_ZG.Text = "1. 测试连接设备端口可用";
			this.lb_ZG.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbServer
			// 
			this.lbServer.BackColor = System.Drawing.Color.Transparent;
			this.lbServer.ForeColor = System.Drawing.Color.Gray;
			this.lbServer.Location = new System.Drawing.Point(23, 12);
			this.lbServer.Name = "lbServer";
			this.lbServer.Size = new System.Drawing.Size(81, 23);
			this.lbServer.TabIndex = 15;
			this.lbServer.Text = "状态：";
			this.lbServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lb_S
			// 
			this.lb_S.BackColor = System.Drawing.Color.Transparent;
			this.lb_S.ForeColor = System.Drawing.Color.Gray;
			this.lb_S.Location = new System.Drawing.Point(106, 12);
			this.lb_S.Name = "lb_S";
			this.lb_S.Size = new System.Drawing.Size(128, 23);
			this.lb_S.TabIndex = 14;
			this.lb_S.Text = "权限";
			this.lb_S.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// DBForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(443, 372);
			this.KeyPreview = true;
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DBForm";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "数据库连接设置";
			this.Load += new System.EventHandler(this.DBFormLoad);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DBForm_KeyDown);
			this.contentPanel.ResumeLayout(false);
			this.contentPanel.PerformLayout();
			this.gb_db.ResumeLayout(false);
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Controls created in InitializeComponent. txDBServerLocal is a read-only Label that shows
        /// the local IP.
        /// </summary>
        private Label label2;
        private Label lb_shareFile;
        private Label lb_SB;
        private Label lb_ZG;
        private Glass.GlassButton btnCancel;
        private Glass.GlassButton btnCancel2;
        private Glass.GlassButton btSave;
        private Label lb_Server;
        private Label txDBServerLocal;
        private TextBox txDBServer;
        private GroupBox gb_db;
        private Label lb_BC;
        private Label lb_DB;
        private Label lb_connect;
        private Label lbServer;
        private Label lb_S;
    }
}
