/*
 * Lets an administrator list, add and edit login accounts. On load the grid columns and the role
 * and department lists are set up, and then BindUsers fills the grid. Selecting a grid row copies
 * that account into the editor on the right and stores its tid in editTid. btnNew_Click clears
 * editTid and the fields to start a new account. btnSave_Click checks the input, turns the three
 * permission checkboxes into a comma-separated righttype string, and passes editTid through so the
 * service can tell an edit from an insert. After a successful save the grid is reloaded.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BaseWinFrom;
using Com.KHSYS.AppCode.Login;
using GPZ.AppCommons.Common;

namespace Com.KHSYS.Forms.Params
{
    /// <summary>
    /// 账户管理：登录所用的账户（adduser），新增与修改
    /// </summary>
    public class FormUser : BaseForm
    {
        /// <summary>
        /// 正在修改的账户编号；新增时为 null
        /// </summary>
        private object editTid = null;
        private System.ComponentModel.IContainer components = null;

        public FormUser()
        {
            this.InitializeComponent();
        }

        #region 账户
        void FormUser_Load(object sender, EventArgs e)
        {
            // The columns must exist before BindUsers runs, because the grid only shows columns
            // that are added by hand.
            WinControl.SetDataGridViewStyle(dgvUsers);
            WinControl.AddTextBoxColumn("username", dgvUsers, "用户名", "username", 90, true);
            WinControl.AddTextBoxColumn("nick", dgvUsers, "昵称", "nick", 80, true);
            WinControl.AddTextBoxColumn("rolename", dgvUsers, "岗位", "rolename", 60, true);
            WinControl.AddTextBoxColumn("groupname", dgvUsers, "部门", "groupname", 60, true);
            // The combos are bound before the first row can be selected, so that
            // dgvUsers_SelectionChanged can match SelectedValue against rolecode and groupcode.
            UserService service = new UserService();
            cboRole.DataSource = service.GetTable("userrole");
            cboRole.DisplayMember = "rolename";
            cboRole.ValueMember = "rolecode";
            cboGroup.DataSource = service.GetTable("usergroup");
            cboGroup.DisplayMember = "groupname";
            cboGroup.ValueMember = "groupcode";
            BindUsers();
        }

        /// <summary>
        /// The handler is detached while the grid is rebound, so binding and ClearSelection cannot
        /// load a row into the editor. The editor is then reset to a blank new account.
        /// </summary>
        void BindUsers()
        {
            dgvUsers.SelectionChanged -= dgvUsers_SelectionChanged;
            dgvUsers.DataSource = new UserService().GetUsers();
            dgvUsers.ClearSelection();
            dgvUsers.SelectionChanged += dgvUsers_SelectionChanged;
            btnNew_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// 选中的账户填入右侧以便修改
        /// </summary>
        void dgvUsers_SelectionChanged(object sender, EventArgs e)
        {
            if (dgvUsers.SelectedRows.Count <= 0)
            {
                return;
            }
            // This cast works only while the grid is bound to DataTable rows.
            DataRow row = ((DataRowView)dgvUsers.SelectedRows[0].DataBoundItem).Row;
            // A non-null editTid puts the form in edit mode. The user name is locked because it
            // identifies the account.
            editTid = row["tid"];
            txtUserName.Text = row["username"].ToString();
            txtUserName.ReadOnly = true;
            txtPassword.Text = row["userpass"].ToString();
            txtNick.Text = row["nick"].ToString();
            cboRole.SelectedValue = row["userrole"].ToString();
            cboGroup.SelectedValue = row["usergroup"].ToString();
            txtJob.Text = row["job"].ToString();
            txtEmail.Text = row["email"].ToString();
            foreach (CheckBox chk in new[] { chkManager, chkEdit, chkDel })
            {
                // Each checkbox Tag is matched as a whole token. For example, righttype
                // "MANAGER,DEL" checks chkManager and chkDel and unchecks chkEdit.
                chk.Checked = row["righttype"].ToString().Split(',').Contains(chk.Tag.ToString());
            }
        }

        void btnNew_Click(object sender, EventArgs e)
        {
            // The role and department selections are left as they are; only the text fields and
            // permissions are cleared.
            editTid = null;
            txtUserName.ReadOnly = false;
            txtUserName.Text = txtPassword.Text = txtNick.Text = txtJob.Text = txtEmail.Text = string.Empty;
            chkManager.Checked = chkEdit.Checked = chkDel.Checked = false;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Text.Trim();
            // The user name is trimmed before this check but the password is not, so a password
            // made only of spaces passes.
            if (userName.Length <= 0 || txtPassword.Text.Length <= 0)
            {
                MessageBox.Show("请输入用户名和密码。", "账户管理", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (cboRole.SelectedValue == null)
            {
                MessageBox.Show("请选择岗位。", "账户管理", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            UserService service = new UserService();
            // Duplicates are checked only for new accounts, since an edited account's name cannot
            // change.
            if (editTid == null && new LoginService().GetLoginUser(userName).Rows.Count > 0)
            {
                MessageBox.Show("用户名已存在。", "账户管理", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Only checked boxes contribute. Manager plus Del gives "MANAGER,DEL", and nothing
            // checked gives an empty string.
            string righttype = string.Join(",", new[] { chkManager, chkEdit, chkDel }.Where(c => c.Checked).Select(c => c.Tag.ToString()));
            int num = service.SaveUser(editTid, userName, txtPassword.Text, txtNick.Text.Trim(), cboRole.SelectedValue.ToString(),
                Convert.ToString(cboGroup.SelectedValue), txtJob.Text.Trim(), txtEmail.Text.Trim(), righttype);
            // Only a negative result counts as failure; zero is reported as success.
            if (num < 0)
            {
                MessageBox.Show("保存失败。", "账户管理", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            MessageBox.Show("保存成功。", "账户管理", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            BindUsers();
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

        /// <summary>
        /// The checkbox Tag values set here are the tokens stored in righttype.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgvUsers = new System.Windows.Forms.DataGridView();
            this.btnNew = new Glass.GlassButton();
            this.btnSave = new Glass.GlassButton();
            this.btnCancel = new Glass.GlassButton();
            this.lbUserName = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.lbPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lbNick = new System.Windows.Forms.Label();
            this.txtNick = new System.Windows.Forms.TextBox();
            this.lbRole = new System.Windows.Forms.Label();
            this.cboRole = new System.Windows.Forms.ComboBox();
            this.lbGroup = new System.Windows.Forms.Label();
            this.cboGroup = new System.Windows.Forms.ComboBox();
            this.lbJob = new System.Windows.Forms.Label();
            this.txtJob = new System.Windows.Forms.TextBox();
            this.lbEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lbManager = new System.Windows.Forms.Label();
            this.chkManager = new System.Windows.Forms.CheckBox();
            this.chkEdit = new System.Windows.Forms.CheckBox();
            this.chkDel = new System.Windows.Forms.CheckBox();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).BeginInit();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.dgvUsers);
            this.contentPanel.Controls.Add(this.btnNew);
            this.contentPanel.Controls.Add(this.btnSave);
            this.contentPanel.Controls.Add(this.btnCancel);
            this.contentPanel.Controls.Add(this.lbUserName);
            this.contentPanel.Controls.Add(this.txtUserName);
            this.contentPanel.Controls.Add(this.lbPassword);
            this.contentPanel.Controls.Add(this.txtPassword);
            this.contentPanel.Controls.Add(this.lbNick);
            this.contentPanel.Controls.Add(this.txtNick);
            this.contentPanel.Controls.Add(this.lbRole);
            this.contentPanel.Controls.Add(this.cboRole);
            this.contentPanel.Controls.Add(this.lbGroup);
            this.contentPanel.Controls.Add(this.cboGroup);
            this.contentPanel.Controls.Add(this.lbJob);
            this.contentPanel.Controls.Add(this.txtJob);
            this.contentPanel.Controls.Add(this.lbEmail);
            this.contentPanel.Controls.Add(this.txtEmail);
            this.contentPanel.Controls.Add(this.lbManager);
            this.contentPanel.Controls.Add(this.chkManager);
            this.contentPanel.Controls.Add(this.chkEdit);
            this.contentPanel.Controls.Add(this.chkDel);
            this.contentPanel.Location = new System.Drawing.Point(2, 31);
            this.contentPanel.Size = new System.Drawing.Size(616, 387);
            // 
            // dgvUsers
            // 
            this.dgvUsers.AutoGenerateColumns = false;
            this.dgvUsers.Location = new System.Drawing.Point(12, 12);
            this.dgvUsers.Name = "dgvUsers";
            this.dgvUsers.Size = new System.Drawing.Size(300, 362);
            // 
            // lbUserName
            // 
            this.lbUserName.Location = new System.Drawing.Point(320, 12);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(80, 21);
            this.lbUserName.Text = "用户名：";
            this.lbUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(406, 12);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(180, 21);
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(320, 44);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(80, 21);
            this.lbPassword.Text = "密　码：";
            this.lbPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(406, 44);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(180, 21);
            this.txtPassword.PasswordChar = '*';
            // 
            // lbNick
            // 
            this.lbNick.Location = new System.Drawing.Point(320, 76);
            this.lbNick.Name = "lbNick";
            this.lbNick.Size = new System.Drawing.Size(80, 21);
            this.lbNick.Text = "昵　称：";
            this.lbNick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNick
            // 
            this.txtNick.Location = new System.Drawing.Point(406, 76);
            this.txtNick.Name = "txtNick";
            this.txtNick.Size = new System.Drawing.Size(180, 21);
            // 
            // lbRole
            // 
            this.lbRole.Location = new System.Drawing.Point(320, 108);
            this.lbRole.Name = "lbRole";
            this.lbRole.Size = new System.Drawing.Size(80, 21);
            this.lbRole.Text = "岗　位：";
            this.lbRole.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboRole
            // 
            this.cboRole.Location = new System.Drawing.Point(406, 108);
            this.cboRole.Name = "cboRole";
            this.cboRole.Size = new System.Drawing.Size(180, 21);
            this.cboRole.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lbGroup
            // 
            this.lbGroup.Location = new System.Drawing.Point(320, 140);
            this.lbGroup.Name = "lbGroup";
            this.lbGroup.Size = new System.Drawing.Size(80, 21);
            this.lbGroup.Text = "部　门：";
            this.lbGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboGroup
            // 
            this.cboGroup.Location = new System.Drawing.Point(406, 140);
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Size = new System.Drawing.Size(180, 21);
            this.cboGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // lbJob
            // 
            this.lbJob.Location = new System.Drawing.Point(320, 172);
            this.lbJob.Name = "lbJob";
            this.lbJob.Size = new System.Drawing.Size(80, 21);
            this.lbJob.Text = "职　务：";
            this.lbJob.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtJob
            // 
            this.txtJob.Location = new System.Drawing.Point(406, 172);
            this.txtJob.Name = "txtJob";
            this.txtJob.Size = new System.Drawing.Size(180, 21);
            // 
            // lbEmail
            // 
            this.lbEmail.Location = new System.Drawing.Point(320, 204);
            this.lbEmail.Name = "lbEmail";
            this.lbEmail.Size = new System.Drawing.Size(80, 21);
            this.lbEmail.Text = "邮　箱：";
            this.lbEmail.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(406, 204);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(180, 21);
            // 
            // lbManager
            // 
            this.lbManager.Location = new System.Drawing.Point(320, 236);
            this.lbManager.Name = "lbManager";
            this.lbManager.Size = new System.Drawing.Size(80, 21);
            this.lbManager.Text = "权　限：";
            this.lbManager.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkManager
            // 
            this.chkManager.Location = new System.Drawing.Point(406, 236);
            this.chkManager.Name = "chkManager";
            this.chkManager.Size = new System.Drawing.Size(180, 21);
            this.chkManager.Text = "管理员";
            this.chkManager.Tag = "MANAGER";
            // 
            // chkEdit
            // 
            this.chkEdit.Location = new System.Drawing.Point(406, 268);
            this.chkEdit.Name = "chkEdit";
            this.chkEdit.Size = new System.Drawing.Size(180, 21);
            this.chkEdit.Text = "编辑数据";
            this.chkEdit.Tag = "EDIT";
            // 
            // chkDel
            // 
            this.chkDel.Location = new System.Drawing.Point(406, 300);
            this.chkDel.Name = "chkDel";
            this.chkDel.Size = new System.Drawing.Size(180, 21);
            this.chkDel.Text = "删除数据";
            this.chkDel.Tag = "DEL";
            // 
            // btnNew
            // 
            this.btnNew.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnNew.Location = new System.Drawing.Point(372, 348);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(71, 26);
            this.btnNew.Text = "新增(&N)";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnSave.Location = new System.Drawing.Point(453, 348);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(71, 26);
            this.btnSave.Text = "保存(&S)";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.btnCancel.Location = new System.Drawing.Point(534, 348);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(71, 26);
            this.btnCancel.Text = "关闭(&X)";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormUser
            // 
            this.ClientSize = new System.Drawing.Size(620, 420);
            this.Name = "FormUser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "账户管理";
            this.Load += new System.EventHandler(this.FormUser_Load);
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).EndInit();
            this.ResumeLayout(false);
        }

        private DataGridView dgvUsers;
        private Glass.GlassButton btnNew;
        private Glass.GlassButton btnSave;
        private Glass.GlassButton btnCancel;
        private Label lbUserName;
        private TextBox txtUserName;
        private Label lbPassword;
        private TextBox txtPassword;
        private Label lbNick;
        private TextBox txtNick;
        private Label lbRole;
        private ComboBox cboRole;
        private Label lbGroup;
        private ComboBox cboGroup;
        private Label lbJob;
        private TextBox txtJob;
        private Label lbEmail;
        private TextBox txtEmail;
        private Label lbManager;
        private CheckBox chkManager;
        private CheckBox chkEdit;
        private CheckBox chkDel;
    }
}
