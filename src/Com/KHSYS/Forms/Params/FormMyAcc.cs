/*
 * Lets the signed-in user change their own nickname and, if they choose, their password. Load
 * reads the stored row for FunctionParam.UserName and keeps its password in userPass. Save checks
 * the typed old password against that cached value, then writes the nick and password through
 * UserService.UpdateMyAcc. Only after a successful write does it copy the new nick into
 * FunctionParam.userEntity.
 */
using System;
using System.Data;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Login;
using GPZ.AppCommons;

namespace Com.KHSYS.Forms.Params
{
    /// <summary>
    /// 我的账户：修改本人的昵称与密码（改密码须输入原密码）
    /// </summary>
    public class FormMyAcc : BaseForm
    {
        /// <summary>
        /// Stored password read at Load; it stays empty if no row is found. It is written back
        /// unchanged when both password boxes are left blank.
        /// </summary>
        private string userPass = string.Empty;
        private System.ComponentModel.IContainer components = null;

        public FormMyAcc()
        {
            this.InitializeComponent();
        }

        #region 账户
        void FormMyAcc_Load(object sender, EventArgs e)
        {
            DataTable dt = new LoginService().GetLoginUser(FunctionParam.UserName);
            lblUserName.Text = FunctionParam.UserName;
            if (dt != null && dt.Rows.Count > 0)
            {
                txtNick.Text = dt.Rows[0]["nick"].ToString();
                userPass = dt.Rows[0]["userpass"].ToString();
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            if (txtNick.Text.Trim().Length <= 0)
            {
                MessageBox.Show("请输入昵称。", "我的账户", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string newPass = userPass;
            // Typing in either the old or the new box starts a password change; with both empty,
            // newPass keeps the stored value so the nick can be saved alone.
            if (txtOldPass.Text.Length > 0 || txtNewPass.Text.Length > 0)
            {
                // Checks run in order and the first failure wins. The old password must equal
                // userPass exactly, case-sensitive and untrimmed. The new password must be
                // non-empty, and the confirm box must match it. For example, a correct old
                // password with new "a1" and confirm "a2" gives the mismatch message; an empty msg
                // means every check passed.
                string msg = !txtOldPass.Text.Equals(userPass) ? "原密码错误。"
                    : txtNewPass.Text.Length <= 0 ? "请输入新密码。"
                    : !txtNewPass.Text.Equals(txtConfirm.Text) ? "两次输入的新密码不一致。" : string.Empty;
                if (msg.Length > 0)
                {
                    MessageBox.Show(msg, "我的账户", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                newPass = txtNewPass.Text;
            }
            // A result of zero or less counts as failure and leaves the form open.
            if (new UserService().UpdateMyAcc(FunctionParam.UserName, txtNick.Text.Trim(), newPass) <= 0)
            {
                MessageBox.Show("保存失败。", "我的账户", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Updated only after the write succeeds, so the in-memory nick never runs ahead of the
            // stored one.
            FunctionParam.userEntity.Nick = txtNick.Text.Trim();
            MessageBox.Show("保存成功。", "我的账户", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.DialogResult = DialogResult.OK;
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSave = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.lbUserName = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lbNick = new System.Windows.Forms.Label();
            this.txtNick = new System.Windows.Forms.TextBox();
            this.lbOldPass = new System.Windows.Forms.Label();
            this.txtOldPass = new System.Windows.Forms.TextBox();
            this.lbNewPass = new System.Windows.Forms.Label();
            this.txtNewPass = new System.Windows.Forms.TextBox();
            this.lbConfirm = new System.Windows.Forms.Label();
            this.txtConfirm = new System.Windows.Forms.TextBox();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.lbUserName);
            this.contentPanel.Controls.Add(this.lblUserName);
            this.contentPanel.Controls.Add(this.lbNick);
            this.contentPanel.Controls.Add(this.txtNick);
            this.contentPanel.Controls.Add(this.lbOldPass);
            this.contentPanel.Controls.Add(this.txtOldPass);
            this.contentPanel.Controls.Add(this.lbNewPass);
            this.contentPanel.Controls.Add(this.txtNewPass);
            this.contentPanel.Controls.Add(this.lbConfirm);
            this.contentPanel.Controls.Add(this.txtConfirm);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(336, 237);
            // 
            // lbUserName
            // 
            this.lbUserName.Location = new System.Drawing.Point(20, 20);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(80, 21);
            this.lbUserName.Text = "用户名：";
            this.lbUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUserName
            // 
            this.lblUserName.Location = new System.Drawing.Point(106, 20);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(180, 21);
            // 
            // lbNick
            // 
            this.lbNick.Location = new System.Drawing.Point(20, 52);
            this.lbNick.Name = "lbNick";
            this.lbNick.Size = new System.Drawing.Size(80, 21);
            this.lbNick.Text = "昵　称：";
            this.lbNick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNick
            // 
            this.txtNick.Location = new System.Drawing.Point(106, 52);
            this.txtNick.Name = "txtNick";
            this.txtNick.Size = new System.Drawing.Size(180, 21);
            // 
            // lbOldPass
            // 
            this.lbOldPass.Location = new System.Drawing.Point(20, 84);
            this.lbOldPass.Name = "lbOldPass";
            this.lbOldPass.Size = new System.Drawing.Size(80, 21);
            this.lbOldPass.Text = "原密码：";
            this.lbOldPass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOldPass
            // 
            this.txtOldPass.Location = new System.Drawing.Point(106, 84);
            this.txtOldPass.Name = "txtOldPass";
            this.txtOldPass.Size = new System.Drawing.Size(180, 21);
            this.txtOldPass.PasswordChar = '*';
            // 
            // lbNewPass
            // 
            this.lbNewPass.Location = new System.Drawing.Point(20, 116);
            this.lbNewPass.Name = "lbNewPass";
            this.lbNewPass.Size = new System.Drawing.Size(80, 21);
            this.lbNewPass.Text = "新密码：";
            this.lbNewPass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNewPass
            // 
            this.txtNewPass.Location = new System.Drawing.Point(106, 116);
            this.txtNewPass.Name = "txtNewPass";
            this.txtNewPass.Size = new System.Drawing.Size(180, 21);
            this.txtNewPass.PasswordChar = '*';
            // 
            // lbConfirm
            // 
            this.lbConfirm.Location = new System.Drawing.Point(20, 148);
            this.lbConfirm.Name = "lbConfirm";
            this.lbConfirm.Size = new System.Drawing.Size(80, 21);
            this.lbConfirm.Text = "确认密码：";
            this.lbConfirm.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtConfirm
            // 
            this.txtConfirm.Location = new System.Drawing.Point(106, 148);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.Size = new System.Drawing.Size(180, 21);
            this.txtConfirm.PasswordChar = '*';
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSave.Location = new System.Drawing.Point(174, 196);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 26);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(255, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormMyAcc
            // 
            this.AcceptButton = this.btnSave;
            this.ClientSize = new System.Drawing.Size(340, 270);
            this.Name = "FormMyAcc";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "我的账户";
            this.Load += new System.EventHandler(this.FormMyAcc_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private Glass.GlassButton btnSave;
        private Glass.GlassButton btnCancel;
        private Label lbUserName;
        private Label lblUserName;
        private Label lbNick;
        private TextBox txtNick;
        private Label lbOldPass;
        private TextBox txtOldPass;
        private Label lbNewPass;
        private TextBox txtNewPass;
        private Label lbConfirm;
        private TextBox txtConfirm;
    }
}
