/*
 * Runs a hidden form that opens the telephone recording device, takes its channel events as window
 * messages, and keeps one DTRecordEntity per channel as that line's call state. At load,
 * SendMessage opens the device, passes the form handle to each channel and builds the per-channel
 * entries. DefWndProc then moves each entry through a call: a caller or called number arrives,
 * recording starts on an incoming or outgoing call, and hang-up stops it. Stopping a recording can
 * start a background upload, asks the user for a call result and writes a tel_record row through
 * TrecordService. callPhone, published through FunctionParam.callPhone, dials on the channel
 * selected in cbxSelect and checks the status text that ShowMessage writes.
 */
using System.Windows.Forms;
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Data;

namespace RaldeRa.Forms
{
    using System.Drawing;
    using System.Collections.Generic;
    using Com.App.Tel.AppCode.Tel;
    using Com.App.Tel.Forms.JXCSystem;
    using GPZ.AppCommons.Common;
    using System.Threading;

    public class FormTrecord : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds one entry per device channel, with LineId equal to the channel index. SendTableId
        /// rebuilds it, and DefWndProc and callPhone look entries up by LineId.
        /// </summary>
        List<DTRecordEntity> generList = new List<DTRecordEntity>();

        /// <summary>
        ///组件应用信息
        /// </summary>
        public struct tag_pstn_Data
        {
            public short uChannelID;
            public int lPlayFileHandle;    //播放文件句柄
            public int lRecFileHandle;     //录音文件句柄
        }
        /// <summary>
        /// Indexed by channel id, so channel ids must be below 128. Beginrecord stores the handle
        /// returned by QNV_RecordFile in lRecFileHandle, and Endrecord reads it and sets it back to
        /// 0.
        /// </summary>
        tag_pstn_Data[] arrdata = new tag_pstn_Data[128];

        /// <summary>
        /// A static copy of the last text ShowMessage put in the status bar, so it can be read
        /// without a reference to this form.
        /// </summary>
        public static string staticShowMsg = string.Empty;
                
     
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls. The whole panel is hidden, and the form has no border, a 10 by 10
        /// client size and zero opacity; the only behaviour wired here is the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.Pnlforword = new System.Windows.Forms.Panel();
            this.cbxSelect = new System.Windows.Forms.ComboBox();
            this.lblportaa = new System.Windows.Forms.Label();
            this.lblstate = new System.Windows.Forms.Label();
            this.lbltitle = new System.Windows.Forms.Label();
            this.btnCreategm = new System.Windows.Forms.Button();
            this.cfDailVer = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.cbxDtmf = new System.Windows.Forms.CheckBox();
            this.cbxVoice = new System.Windows.Forms.CheckBox();
            this.cbbHandle = new System.Windows.Forms.ComboBox();
            this.cbxFile = new System.Windows.Forms.CheckBox();
            this.cbbCoron = new System.Windows.Forms.ComboBox();
            this.cbbRecordChannel = new System.Windows.Forms.ComboBox();
            this.Roneport = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.statusStripbottom = new System.Windows.Forms.StatusStrip();
            this.tsslHw = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslPlay = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.Pnlforword.SuspendLayout();
            this.statusStripbottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // Pnlforword
            // 
            this.Pnlforword.BackColor = System.Drawing.Color.LightSkyBlue;
            this.Pnlforword.Controls.Add(this.cbxSelect);
            this.Pnlforword.Controls.Add(this.lblportaa);
            this.Pnlforword.Controls.Add(this.lblstate);
            this.Pnlforword.Controls.Add(this.lbltitle);
            this.Pnlforword.Controls.Add(this.btnCreategm);
            this.Pnlforword.Controls.Add(this.cfDailVer);
            this.Pnlforword.Controls.Add(this.label18);
            this.Pnlforword.Controls.Add(this.cbxDtmf);
            this.Pnlforword.Controls.Add(this.cbxVoice);
            this.Pnlforword.Controls.Add(this.cbbHandle);
            this.Pnlforword.Controls.Add(this.cbxFile);
            this.Pnlforword.Controls.Add(this.cbbCoron);
            this.Pnlforword.Controls.Add(this.cbbRecordChannel);
            this.Pnlforword.Controls.Add(this.Roneport);
            this.Pnlforword.Controls.Add(this.labelPort);
            this.Pnlforword.Dock = System.Windows.Forms.DockStyle.Top;
            this.Pnlforword.Location = new System.Drawing.Point(0, 0);
            this.Pnlforword.Name = "Pnlforword";
            this.Pnlforword.Size = new System.Drawing.Size(10, 122);
            this.Pnlforword.TabIndex = 41;
            this.Pnlforword.Visible = false;
            // 
            // cbxSelect
            // 
            this.cbxSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSelect.FormattingEnabled = true;
            this.cbxSelect.Location = new System.Drawing.Point(793, 5);
            this.cbxSelect.Name = "cbxSelect";
            this.cbxSelect.Size = new System.Drawing.Size(40, 20);
            this.cbxSelect.TabIndex = 47;
            this.cbxSelect.Visible = false;
            // 
            // lblportaa
            // 
            this.lblportaa.BackColor = System.Drawing.Color.Transparent;
            this.lblportaa.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblportaa.ForeColor = System.Drawing.SystemColors.MenuText;
            this.lblportaa.Location = new System.Drawing.Point(60, 1);
            this.lblportaa.Name = "lblportaa";
            this.lblportaa.Size = new System.Drawing.Size(139, 23);
            this.lblportaa.TabIndex = 56;
            this.lblportaa.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblstate
            // 
            this.lblstate.BackColor = System.Drawing.Color.Transparent;
            this.lblstate.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblstate.ForeColor = System.Drawing.SystemColors.MenuText;
            this.lblstate.Location = new System.Drawing.Point(238, 3);
            this.lblstate.Name = "lblstate";
            this.lblstate.Size = new System.Drawing.Size(392, 21);
            this.lblstate.TabIndex = 45;
            this.lblstate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbltitle
            // 
            this.lbltitle.BackColor = System.Drawing.Color.Transparent;
            this.lbltitle.ForeColor = System.Drawing.SystemColors.MenuText;
            this.lbltitle.Location = new System.Drawing.Point(199, 3);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.Size = new System.Drawing.Size(71, 23);
            this.lbltitle.TabIndex = 44;
            this.lbltitle.Text = "消息：";
            this.lbltitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCreategm
            // 
            this.btnCreategm.Location = new System.Drawing.Point(228, 41);
            this.btnCreategm.Name = "btnCreategm";
            this.btnCreategm.Size = new System.Drawing.Size(33, 23);
            this.btnCreategm.TabIndex = 59;
            this.btnCreategm.Text = "呼出";
            this.btnCreategm.UseVisualStyleBackColor = true;
            // 
            // cfDailVer
            // 
            this.cfDailVer.AutoSize = true;
            this.cfDailVer.Location = new System.Drawing.Point(656, 9);
            this.cfDailVer.Name = "cfDailVer";
            this.cfDailVer.Size = new System.Drawing.Size(0, 12);
            this.cfDailVer.TabIndex = 58;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ForeColor = System.Drawing.SystemColors.MenuText;
            this.label18.Location = new System.Drawing.Point(20, 3);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(43, 23);
            this.label18.TabIndex = 57;
            this.label18.Text = "端口：";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxDtmf
            // 
            this.cbxDtmf.AutoSize = true;
            this.cbxDtmf.Location = new System.Drawing.Point(547, 47);
            this.cbxDtmf.Name = "cbxDtmf";
            this.cbxDtmf.Size = new System.Drawing.Size(15, 14);
            this.cbxDtmf.TabIndex = 54;
            this.cbxDtmf.UseVisualStyleBackColor = true;
            this.cbxDtmf.Visible = false;
            // 
            // cbxVoice
            // 
            this.cbxVoice.AutoSize = true;
            this.cbxVoice.Location = new System.Drawing.Point(526, 46);
            this.cbxVoice.Name = "cbxVoice";
            this.cbxVoice.Size = new System.Drawing.Size(15, 14);
            this.cbxVoice.TabIndex = 53;
            this.cbxVoice.UseVisualStyleBackColor = true;
            this.cbxVoice.Visible = false;
            // 
            // cbbHandle
            // 
            this.cbbHandle.FormattingEnabled = true;
            this.cbbHandle.Location = new System.Drawing.Point(510, 42);
            this.cbbHandle.Name = "cbbHandle";
            this.cbbHandle.Size = new System.Drawing.Size(10, 20);
            this.cbbHandle.TabIndex = 52;
            this.cbbHandle.Visible = false;
            // 
            // cbxFile
            // 
            this.cbxFile.AutoSize = true;
            this.cbxFile.Location = new System.Drawing.Point(489, 46);
            this.cbxFile.Name = "cbxFile";
            this.cbxFile.Size = new System.Drawing.Size(15, 14);
            this.cbxFile.TabIndex = 51;
            this.cbxFile.UseVisualStyleBackColor = true;
            this.cbxFile.Visible = false;
            // 
            // cbbCoron
            // 
            this.cbbCoron.FormattingEnabled = true;
            this.cbbCoron.Location = new System.Drawing.Point(369, 83);
            this.cbbCoron.Name = "cbbCoron";
            this.cbbCoron.Size = new System.Drawing.Size(135, 20);
            this.cbbCoron.TabIndex = 50;
            this.cbbCoron.Visible = false;
            // 
            // cbbRecordChannel
            // 
            this.cbbRecordChannel.FormattingEnabled = true;
            this.cbbRecordChannel.Location = new System.Drawing.Point(342, 42);
            this.cbbRecordChannel.Name = "cbbRecordChannel";
            this.cbbRecordChannel.Size = new System.Drawing.Size(125, 20);
            this.cbbRecordChannel.TabIndex = 49;
            this.cbbRecordChannel.Visible = false;
            // 
            // Roneport
            // 
            this.Roneport.AutoSize = true;
            this.Roneport.Location = new System.Drawing.Point(754, 10);
            this.Roneport.Name = "Roneport";
            this.Roneport.Size = new System.Drawing.Size(41, 12);
            this.Roneport.TabIndex = 48;
            this.Roneport.Text = "tableID";
            this.Roneport.Visible = false;
            // 
            // labelPort
            // 
            this.labelPort.BackColor = System.Drawing.Color.Transparent;
            this.labelPort.ForeColor = System.Drawing.SystemColors.MenuText;
            this.labelPort.Location = new System.Drawing.Point(580, 45);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(69, 23);
            this.labelPort.TabIndex = 43;
            this.labelPort.Text = "端         口：";
            this.labelPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusStripbottom
            // 
            this.statusStripbottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(221)))), ((int)(((byte)(244)))));
            this.statusStripbottom.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStripbottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslHw,
            this.tsslPlay,
            this.tsslVersion});
            this.statusStripbottom.Location = new System.Drawing.Point(0, -12);
            this.statusStripbottom.Name = "statusStripbottom";
            this.statusStripbottom.ShowItemToolTips = true;
            this.statusStripbottom.Size = new System.Drawing.Size(10, 22);
            this.statusStripbottom.TabIndex = 42;
            this.statusStripbottom.Text = "statusStrip";
            // 
            // tsslHw
            // 
            this.tsslHw.Name = "tsslHw";
            this.tsslHw.Size = new System.Drawing.Size(16, 17);
            this.tsslHw.Text = "示例软件有限公司";
            // 
            // tsslPlay
            // 
            this.tsslPlay.Name = "tsslPlay";
            this.tsslPlay.Size = new System.Drawing.Size(0, 17);
            // 
            // tsslVersion
            // 
            this.tsslVersion.Name = "tsslVersion";
            this.tsslVersion.Size = new System.Drawing.Size(43, 17);
            this.tsslVersion.Spring = true;
            this.tsslVersion.Text = "www.sample.example";
            // 
            // FormTrecord
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(10, 10);
            this.Controls.Add(this.statusStripbottom);
            this.Controls.Add(this.Pnlforword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormTrecord";
            this.Opacity = 0D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "电话录音";
            this.Load += new System.EventHandler(this.FormTrecord_Load);
            this.Pnlforword.ResumeLayout(false);
            this.Pnlforword.PerformLayout();
            this.statusStripbottom.ResumeLayout(false);
            this.statusStripbottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel Pnlforword;
        private System.Windows.Forms.ComboBox cbxSelect;
        private System.Windows.Forms.Label lblportaa;
        private System.Windows.Forms.Label lblstate;
        private System.Windows.Forms.Label lbltitle;
        private System.Windows.Forms.Button btnCreategm;
        private System.Windows.Forms.Label cfDailVer;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox cbxDtmf;
        private System.Windows.Forms.CheckBox cbxVoice;
        private System.Windows.Forms.ComboBox cbbHandle;
        private System.Windows.Forms.CheckBox cbxFile;
        private System.Windows.Forms.ComboBox cbbCoron;
        private System.Windows.Forms.ComboBox cbbRecordChannel;
        private System.Windows.Forms.Label Roneport;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.StatusStrip statusStripbottom;
        private System.Windows.Forms.ToolStripStatusLabel tsslHw;
        private System.Windows.Forms.ToolStripStatusLabel tsslPlay;
        private System.Windows.Forms.ToolStripStatusLabel tsslVersion;

        public FormTrecord()
        {
            InitializeComponent();

            // Together with the zero opacity and no border, this keeps the window out of sight. It
            // is still created, so its handle can receive device messages.
            this.ShowInTaskbar = false; //运行时不显示任务
        }

        /// <summary>
        ///显示初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormTrecord_Load(object sender, EventArgs e)
        {
            // SendMessage must run first: it opens the device and fills generList and cbxSelect,
            // which the event handling and callPhone both index into.
            this.SendMessage();

            TrecordService ts = new TrecordService();
            ts.IniDelegete();
            ts = null;

            // Publishes callPhone through the shared FunctionParam delegate, so other forms can
            // place a call through this form's device channel.
            GPZ.AppCommons.FunctionParam.callPhone = new GPZ.AppCommons.FunctionParam.CallPhone(callPhone);
        }
        /// <summary>
        ///完成业务断开录音设备
        /// </summary>
        private void CloseRecordDevice()
        {
            BriSDKLib.QNV_CloseDevice((int)(0xff), 0);

            this.cbxSelect.Items.Clear();
        }

        /// <summary>
        ///设备连接参数初始化
        /// </summary>
        private void SendMessage()
        {
            //处理方式
            this.cbbHandle.Items.Add("0 静默处理");
            this.cbbHandle.Items.Add("1 弹出转电话录音窗体");
            this.cbbHandle.Items.Add("2 呼呼嘟嘟声，然后转电话录音窗体");
            this.cbbHandle.Items.Add("3 静默处理,电话拨出后转入电话录音窗体");
            this.cbbHandle.Items.Add("4 静默处理,录音后转电话录音窗体");
            this.cbbHandle.Items.Add("5 录音后转入业务录音上传窗体");
            this.cbbHandle.Items.Add("6 好步计费");
            this.cbbHandle.Items.Add("7 业务");
            this.cbbHandle.Items.Add("8 Led");
            this.cbbHandle.Items.Add("9 通道测试");
            // The index chosen here, not the text, is passed as the third argument of
            // QNV_RecordFile in Beginrecord. Index 0 is the default.
            this.cbbHandle.SelectedIndex = 0;

            //判断是否已经启用过了
            bool status =
            ((BriSDKLib.QNV_OpenDevice(0, 0, "") > 0) && (BriSDKLib.QNV_DevInfo(0, 7) > 0));

            // Both calls must succeed. On failure the combo boxes and generList stay empty, and
            // the status text contains "断开", which makes callPhone refuse to dial.
            if (!status)
            {
                this.ShowMessage(-1, "设备断开或没有启用设备");
                return;
            }


            this.cbbRecordChannel.Items.Clear();
            this.cbbCoron.Items.Clear();
            this.cbxSelect.Items.Clear();

            // The channel count is asked of the device on each pass. Each channel is given this
            // form's handle, and cbxSelect gets labels 1, 2, 3…, so an item's index equals its
            // channel id.
            for (int i = 0; i < BriSDKLib.QNV_DevInfo(-1, 7); i++)
            {
                BriSDKLib.QNV_Event((short)i, 30, (int)this.Handle, "", new StringBuilder(0), 0);
                this.cbxSelect.Items.Add(i + 1);
            }
            //通道选择
            this.cbxSelect.SelectedIndex = 0;


            // These sixteen and, below, seven entries are fixed counts that do not come from the
            // device.
            for (int i = 0; i < 16; i++)//默认为16个通道数 用来显示每个通道录音文件是否开始录音
            {
                this.cbbRecordChannel.Items.Add(i);
            }
            this.cbbRecordChannel.SelectedIndex = 0;

            for (int i = 0; i < 7; i++)
            {
                this.cbbCoron.Items.Add(i);
            }
            this.cbbCoron.SelectedIndex = 0;

            // This is the first status text containing "消息". callPhone only dials while that word
            // is in the status bar.
            this.ShowMessage(-1, "设备重置成功");
            SendTableId();

        }

        /// <summary>
        /// 初始化通道电话信息
        /// </summary>
        private void SendTableId()
        {
            // Cleared first so a repeated call does not leave duplicate LineId entries. Every
            // entry starts with Datasys "RD" and the signed-in user's Nick and UserName.
            generList.Clear();
            for (Int32 i = 0; i < BriSDKLib.QNV_DevInfo(-1, 7); i++)
            {
                DTRecordEntity dtRecordEntity = new DTRecordEntity();
                dtRecordEntity.LineId = i;
                dtRecordEntity.IsRecord = false;
                dtRecordEntity.Recname = string.Empty;
                dtRecordEntity.PhyPath = string.Empty;
                dtRecordEntity.Nick = GPZ.AppCommons.FunctionParam.userEntity.Nick;
                dtRecordEntity.Username =  GPZ.AppCommons.FunctionParam.userEntity.UserName;
                dtRecordEntity.Datasys = "RD";
                dtRecordEntity.Status = string.Empty;
                dtRecordEntity.StartTime = dtRecordEntity.EndTime = string.Empty;
                generList.Add(dtRecordEntity);
            }
        }

        /// <summary>
        /// 每次挂机删除原有信息 防止信息错乱
        /// </summary>
        private void RecordInfo(DTRecordEntity dtEntity)
        {
            // Clears the recording and timing fields after a hang-up. TelNum, Gsd, InTime and
            // CfName are left as they were, and the next call on the line overwrites them.
            dtEntity.IsRecord = false;
            dtEntity.StartTime = dtEntity.EndTime = string.Empty;
            dtEntity.Recname = string.Empty;
            dtEntity.PhyPath = string.Empty;
            dtEntity.Datasys = "RD";
            dtEntity.Status = string.Empty;
        }

        /// <summary>
        /// 设备信息和事件打印
        /// </summary>
        /// <param name="channelID"></param>
        /// <param name="str"></param>
        private void ShowMessage(int channelID, String str)
        {
            // Builds text such as "状态消息：[ 通道 3 ]:电话挂机" for channelID 2, since the shown channel is
            // one-based. A negative channelID, as with -1, leaves out the channel part.
            string info = "状态消息：";
            if (channelID >= 0)
            {
                info += String.Format("[ 通道 {0} ]:{1}", (channelID + 1).ToString(), str);
            }
            else
            {
                info += str;
            }

            staticShowMsg = this.tsslVersion.Text = info;
            
        }

        /// <summary>
        /// 接收消息头
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref Message m)
        {
            // Only message 3024 is handled here, and it returns without calling the base method.
            // All other messages go on to base.DefWndProc.
            switch (m.Msg)
            {
                case 3024:
                    {
                        #region 捕获通道事件
                        
                        // LParam points to the event structure, which is copied into a managed
                        // TBriEvent_Data value.
                        BriSDKLib.TBriEvent_Data result = (BriSDKLib.TBriEvent_Data)Marshal.PtrToStructure(m.LParam, typeof(BriSDKLib.TBriEvent_Data));

                        // SendTableId creates an entry for every channel that SendMessage registered.
                        DTRecordEntity dtRecordEntity = generList.Find(new Predicate<DTRecordEntity>((delegate(DTRecordEntity entity) { return entity.LineId == result.uChannelID; })));

                        // Moves the selection to the channel that raised the event, so a later
                        // callPhone dials on the most recently active channel.
                        this.cbxSelect.SelectedIndex = result.uChannelID;

                        switch (result.lEventType)
                        {
                            case 1:
                                {
                                    this.ShowMessage(result.uChannelID, "电话呼入");
                                    // Datasys becomes "PD" only when case 4 has taken a caller
                                    // number of at least 8 digits. Only then does this call start
                                    // a recording.
                                    if (dtRecordEntity.Datasys.Equals("PD"))
                                    {
                                        dtRecordEntity.IsRecord = true;
                                        this.ShowMessage(result.uChannelID, "开始录音");
                                        Beginrecord(dtRecordEntity);
                                    }
                                    dtRecordEntity.StartTime = DateTime.Now.ToString("HH:mm:ss");
                                }
                                break;
                            case 2:
                                {
                                    // EndTime is set before Endrecord so InsertTrecordEntity can
                                    // work out the duration. RecordInfo then clears both times for
                                    // the next call.
                                    dtRecordEntity.EndTime = DateTime.Now.ToString("HH:mm:ss");
                                    if (dtRecordEntity.IsRecord)
                                    {
                                        Endrecord(dtRecordEntity);
                                        dtRecordEntity.IsRecord = false;
                                        this.ShowMessage(result.uChannelID, "结束录音");
                                    }
                                    this.ShowMessage(result.uChannelID, "电话挂机");
                                    this.RecordInfo(dtRecordEntity);
                                }
                                break;
                            case 3:
                                {
                                    // Returns the line to "RD", so a later event on this line will
                                    // not start recording.
                                    dtRecordEntity.Datasys = "RD";
                                }
                                break;
                            case 4:
                                {
                                    if (!dtRecordEntity.IsRecord)
                                    {
                                        // For example, data reading "13800138000!" followed by NUL
                                        // bytes gives "13800138000". It is numeric and 11
                                        // characters long, so the line switches to "PD" and the
                                        // customer lookup runs.
                                        String str = FromASCIIByteArray(result.szData);
                                        str = str.Replace("!", "");
                                        if (str != null && QCommon.IsNumeric(str) && str.Length >= 8)
                                        {
                                            dtRecordEntity.Datasys = "PD";
                                            dtRecordEntity.InTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                            dtRecordEntity.TelNum = str;
                                            Com.KHSYS.AppCode.SysParam.MobileService ms = new Com.KHSYS.AppCode.SysParam.MobileService();
                                            dtRecordEntity.Gsd = ms.ShowArea(dtRecordEntity.TelNum);
                                            ms = null;
                                            this.ShowMessage(result.uChannelID, "来电话号码:" + dtRecordEntity.TelNum + "【" + dtRecordEntity.Gsd + "】");
                                            //弹出客户本地信息号码
                                            ShowFormShow(dtRecordEntity);
                                        }
                                    }
                                }
                                break;
                            case 5:
                                {
                                    // Writes a row for an incoming number that was never recorded,
                                    // with Datasys still "PD". The line then goes back to "RD", so
                                    // case 1 will not record it afterwards.
                                    if (!dtRecordEntity.IsRecord)
                                    {
                                        InsertTrecordEntity(dtRecordEntity);
                                        this.ShowMessage(result.uChannelID, "自动记录弹屏电话信息:" + dtRecordEntity.InTime + "-" + dtRecordEntity.TelNum + "【" + dtRecordEntity.Gsd + "】");
                                        dtRecordEntity.Datasys = "RD";
                                    }
                                }
                                break;
                            case 17:
                                {
                                    this.ShowMessage(result.uChannelID, "通道事件");
                                }
                                break;
                            case 18:
                                {
                                    this.ShowMessage(result.uChannelID, "通道状态");
                                }
                                break;
                            case 20:
                                {
                                    // Stores any numeric string with no minimum length. Case 21
                                    // then uses this TelNum for the area lookup and the recording.
                                    if (!dtRecordEntity.IsRecord)
                                    {
                                        String str = FromASCIIByteArray(result.szData);
                                        str = str.Replace("!", "");
                                        if (str != null && QCommon.IsNumeric(str))
                                        {
                                            dtRecordEntity.TelNum = str;
                                            this.ShowMessage(result.uChannelID, "被叫号码：" + str);
                                        }

                                    }
                                }
                                break;
                            case 21:
                                {
                                    // Marks the line as recording before Beginrecord starts, so
                                    // later number events on this line are ignored. The hang-up in
                                    // case 2 then stops the recording.
                                    if (!dtRecordEntity.IsRecord)
                                    {
                                        dtRecordEntity.Datasys = "RD";
                                        dtRecordEntity.IsRecord = true;
                                        Com.KHSYS.AppCode.SysParam.MobileService ms = new Com.KHSYS.AppCode.SysParam.MobileService();
                                        dtRecordEntity.Gsd = ms.ShowArea(dtRecordEntity.TelNum);
                                        ms = null;
                                        this.ShowMessage(result.uChannelID, "呼出号码" + dtRecordEntity.TelNum + "【" + dtRecordEntity.Gsd + "】");
                                        Beginrecord(dtRecordEntity);
                                        //弹出客户本地信息号码
                                        ShowFormShow(dtRecordEntity);
                                    }
                                }
                                break;
                            case 199:
                                {
                                    // Only a result of 3 shows a message for this event type.
                                    if (result.lResult == 3)
                                    {
                                        this.ShowMessage(result.uChannelID, "坐席开始传呼");
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        #endregion
                    }
                    return;
                default:
                    break;
            }

            base.DefWndProc(ref m);
        }

        /// <summary>
        /// 字符类型转换
        /// </summary>
        /// <param name="characters"></param>
        /// <returns></returns>
        public static String FromASCIIByteArray(Byte[] characters)
        {
            // Each byte becomes one character, so the whole szData buffer is decoded before the
            // trailing NULs are trimmed.
            ASCIIEncoding encoding = new ASCIIEncoding();
            // The NUL bytes after the text are trimmed; "!" is removed by the callers.
            String constructedString = encoding.GetString(characters).TrimEnd('\0');
            return (constructedString);
        }


        public void ShowFormShow(DTRecordEntity dtEntity)
        {
            // CfName is cleared first, so a number with no match never keeps the name from an
            // earlier call on the same entity.
            dtEntity.CfName = string.Empty;

            TrecordService ts = new TrecordService();
            DataTable dt =  ts.GetCFDataByPhone(dtEntity.TelNum);
            ts = null;

            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first matching row is used. Its ids go into static CFService fields,
                // which the customer form reads.
                dtEntity.CfName = dt.Rows[0]["cf_name"].ToString();

                Com.KHSYS.AppCode.Customer.CFService.cf_tid = dt.Rows[0]["tmain_id"].ToString();
                Com.KHSYS.AppCode.Customer.CFService.cf_seeid = dt.Rows[0]["see_id"].ToString().ToString();
                
                Com.KHSYS.Forms.Customer.FormShow re = new Com.KHSYS.Forms.Customer.FormShow();
                // ShowDialog runs a nested message loop, so DefWndProc can handle further device
                // events while the customer form is open; CfName is assigned before it opens.
                re.ShowDialog();
            }
            else
            {
                // With no match, a form for a new customer opens with the phone number filled in.
                Com.KHSYS.Forms.Customer.FormEditCF FormEditCF = new Com.KHSYS.Forms.Customer.FormEditCF();
                FormEditCF.iniTel = dtEntity.TelNum;
                FormEditCF.ShowDialog();
            }
        }


        /// <summary>
        ///开始录音
        /// </summary>
        public void Beginrecord(DTRecordEntity dtEntity)
        {
            // The folder is StartupPath\数据文件\<yzfilepath setting>\<today's date>, and it is
            // created if it is missing.
            String realPath = System.Windows.Forms.Application.StartupPath + "\\数据文件\\"
                         + QCommon.GetConfig("yzfilepath") + "\\" + System.DateTime.Now.ToString("yyy-MM-dd");
            if (!Directory.Exists(realPath))
            {
                Directory.CreateDirectory(realPath);
            }

            if (realPath.Length > 0)
            {
                // Seconds and the line number give each recording its own path, also when two lines
                // start in the same minute or a line records two calls within one.
                dtEntity.Recname = System.DateTime.Now.ToString("yyyyMMddHHmmss") + "-" + (dtEntity.LineId + 1) + ".wav";
                
                dtEntity.PhyPath = realPath + "\\" + dtEntity.Recname;
                int flag = 0;

                // Builds a bit mask from the two check boxes: 1 for cbxVoice and 2 for cbxDtmf, so
                // both checked gives 3.
                if (this.cbxVoice.Checked)
                {
                    flag = flag | 1;
                }
                if (this.cbxDtmf.Checked)
                {
                    flag = flag | 2;
                }

                // LineId is narrowed to short and used both as the device channel and as the index
                // into arrdata.
                short channelId = (short)dtEntity.LineId;

                // 启动录音
                arrdata[channelId].lRecFileHandle = BriSDKLib.QNV_RecordFile(channelId,
                                                                           1,
                                                                           this.cbbHandle.SelectedIndex,
                                                                           flag,
                                                                           dtEntity.PhyPath);
            }

        }

        /// <summary>
        ///结束录音
        /// </summary>
        public void Endrecord(DTRecordEntity dtEntity)
        {
            // A handle of 0 or less means no recording is running on this channel, so the method
            // does nothing, not even the result dialog.
            short channelId = (short)dtEntity.LineId;

            if (arrdata[channelId].lRecFileHandle > 0)
            {
                long lResult = BriSDKLib.QNV_RecordFile(channelId,
                                                        9,
                                                        arrdata[channelId].lRecFileHandle,
                                                        0,
                                                        "");
                // Set to 0 at once, so a second stop for the same channel skips the device call
                // and the dialog.
                arrdata[channelId].lRecFileHandle = 0;
                //录音完成， 自动上传文件 

                string phyPath = dtEntity.PhyPath;
                string recname = dtEntity.Recname; 

                // The upload only runs when the yzisSync setting is "1". It runs on a background
                // thread so the modal result dialog below is not held up.
                if (QCommon.GetConfig("yzisSync").Equals("1"))
                {
                    try
                    {
                        ThreadStart ts = delegate { this.FtpSC(Thread.CurrentThread, phyPath, recname); };
                        Thread t = new Thread(ts);
                        t.IsBackground = true;
                        t.Start();
                    }
                    catch (Exception) { }
                }
              
                 FormXG gd = new FormXG();

                 // A row is only written when the dialog returns OK; otherwise the call is not
                 // saved from here.
                 if (gd.ShowDialog() == DialogResult.OK)
                 {
                     dtEntity.Isyx = gd.isYX;
                     dtEntity.Thresult = gd.thResult;
                     InsertTrecordEntity(dtEntity);
                 }
                 gd.Dispose();

            }
        }

       
        /// <summary>
        /// 自动上传录音文件
        /// </summary>
        public void FtpSC(object td ,object ophyPath, object orecname)
        {
            // td is the thread running this method, passed by Endrecord. ophyPath and orecname are
            // the local path and the remote file name.
            Thread tthread = td as Thread;
            String phyPath = ophyPath as String; 
            String recname = orecname as String;

            string url = QCommon.GetConfig("yzurl");
            string ftpServerIP = QCommon.GetConfig("yzhost");
            string ftpUserID = QCommon.GetConfig("yzusername");
            string ftpPassword = QCommon.GetConfig("yzpassword");
            string port = QCommon.GetConfig("yzpost");

            // The url, host, user and password settings must all be non-empty. The port setting is
            // passed on without a check.
            if (url != null && url.Length > 0 && ftpServerIP != null && ftpServerIP.Length > 0 && ftpUserID != null && ftpUserID.Length > 0 && ftpPassword != null && ftpPassword.Length > 0)
            {
                try
                {
                    FtpWeb ftpClient = new FtpWeb(url, port, ftpServerIP, ftpUserID, ftpPassword);

                    // The recording is looked for on disk before any transfer is tried; if it is
                    // missing, the method shows a warning and stops.
                    if (!File.Exists(phyPath))
                    {
                        MessageBox.Show("录音文件不存在，请检查", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (ftpClient.Upload(phyPath, recname))
                    {
                        if (tthread.IsAlive)
                        {
                            tthread.Abort(); // 释放占用资源
                        }
                    }
                    else
                    {
                        MessageBox.Show("录音文件上传失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    ftpClient = null;
                }
                catch (Exception) 
                {
                    if (tthread != null && tthread.IsAlive)
                    {
                        tthread.Abort(); // 释放占用资源
                    }
                }
            }
            else
            {
                MessageBox.Show("FTP文件录音文件传输配置错误", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 写入电话通话信息
        /// </summary>
        /// <param name="dtEntity"></param>
        public void InsertTrecordEntity(DTRecordEntity dtEntity)
        {
            // The call is saved as a generic row: Vtable names the table, and the Cf fields hold
            // the number, times, one-based line, duration, file path, incoming time and area.
            Com.App.Tel.AppCode.JXCSystem.NewEntity newentity = new Com.App.Tel.AppCode.JXCSystem.NewEntity();
            TrecordService Trs = new TrecordService();

            // The key is the current time down to ten-thousandths of a second.
            newentity.Mainkey = System.DateTime.Now.ToString("yyyyMMddHHmmssffff");
            newentity.Regdate = QCommon.GetNowDate();
            newentity.Memberid = GPZ.AppCommons.FunctionParam.Memberid;
            newentity.Vtable = "tel_record";
            newentity.Username = dtEntity.Username;
            newentity.Datasys = dtEntity.Datasys;
            newentity.Usergroup =  GPZ.AppCommons.FunctionParam.userEntity.UserGroup;
            newentity.Cf01 = dtEntity.TelNum;
            newentity.Cf02 = dtEntity.EndTime;
            newentity.Cf03 = (dtEntity.LineId + 1).ToString();
            newentity.Cf04 = dtEntity.StartTime;
            // Duration defaults to "0" when either time is missing, as when case 5 saves a call
            // before any hang-up.
            newentity.Cf05 = "0";
            newentity.Cf10 = dtEntity.Isyx;
            newentity.Cf11 = dtEntity.Thresult;
            newentity.Cf12 = dtEntity.CfName;
            if (dtEntity.StartTime.Length > 0 && dtEntity.EndTime.Length > 0)
            {
                // Both times are "HH:mm:ss", so Convert.ToDateTime puts them on the same day; an end
                // before the start is on the next day. For example, 10:00:05 to 10:02:35 stores 150;
                // 23:59:50 to 00:00:10 stores 20.
                TimeSpan ts = Convert.ToDateTime(dtEntity.EndTime).Subtract(Convert.ToDateTime(dtEntity.StartTime));
                if (ts.Ticks < 0) ts = ts.Add(TimeSpan.FromDays(1));
                newentity.Cf05 = ((int)ts.TotalSeconds).ToString();
            }
            // The date folder that Beginrecord wrote the recording to; today when none was made.
            string[] dirs = dtEntity.PhyPath.Split('\\');
            newentity.Cf06 = (dirs.Length > 1 ? dirs[dirs.Length - 2] : System.DateTime.Now.ToString("yyyy-MM-dd")) + "\\" + dtEntity.Recname;
            newentity.Cf07 = dtEntity.InTime;
            newentity.Cf08 = "1";
            newentity.Cf09 = dtEntity.Gsd;
            Trs.AddInfo_Tel(newentity);

        }
      

        /// <summary>
        ///  用于呼出电话
        /// </summary>
        /// <param name="telnumberandDial"></param>
        /// <param name="telnumber"></param>
        public void callPhone(String telnumberandDial, String telnumber)
        {
            // These checks read the status text that ShowMessage writes. A device failure at load
            // leaves "断开" in the text, and dialing is refused.
            if (tsslVersion.Text.Length <= 0 || tsslVersion.Text.Contains("断开"))
            {
                MessageBox.Show("设备未正确连接", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (tsslVersion.Text.Contains("启动") || tsslVersion.Text.Contains("开启"))
            {
                MessageBox.Show("设备正在拨号，请稍等", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Both the number to dial and the stored number must be non-empty, and only
            // telnumberandDial has to be numeric.
            if (telnumberandDial.Length <= 0 || telnumber.Length <= 0)
            {
                MessageBox.Show("设备正在拨号，请稍等", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!QCommon.IsNumeric(telnumberandDial))
            {
                MessageBox.Show("请输入正确号码格式", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (tsslVersion.Text.Contains("消息"))
            {
                // The dial channel is the cbxSelect index, which is the channel id because
                // SendMessage adds one item per channel in order.
                Int32 selectIndex = Convert.ToInt16(this.cbxSelect.SelectedIndex);
                BriSDKLib.QNV_General((short)selectIndex, 1, 0, telnumberandDial);

                DTRecordEntity dtRecordEntity = generList.Find(new Predicate<DTRecordEntity>((delegate(DTRecordEntity entity) { return entity.LineId == selectIndex; })));
                // Only telnumber is stored, not the dialed string. Case 21 then looks up the area
                // and names the recording by this number.
                dtRecordEntity.TelNum = telnumber;

                this.ShowMessage(selectIndex, "开始拨出" + telnumberandDial);

                cbxFile.Checked = true;
            }
        }

        private void btnCreategm_Click(object sender, EventArgs e)
        {
            FormTel gd = new FormTel();
            // The form opened gets type "RD" when the current table is OSS_TalkTable1, and "PD"
            // for any other table.
            gd.type =  GPZ.AppCommons.FunctionParam.CurrentUseTable.Equals("OSS_TalkTable1")?"RD":"PD";
            gd.ShowDialog();
            gd.Dispose();
        }


    }
}
