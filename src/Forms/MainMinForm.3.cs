/*
 * Drives the main window's menus, grids, tray behaviour, search and dialogs. ApplyMenuPermissions
 * sets menu visibility from the signed-in user's role and rights and from the enabled-module list
 * in FunctionParam.cusTabShow. Search clicks turn the category, mode and input boxes into a
 * condition string that LoadCustomers receives. Closing the window only hides it to the tray: a
 * short hideTimer tick does the hiding, and a tray click restores the window and starts
 * refreshTimer. Grid clicks record the chosen row's ids in CFService's static fields, which the
 * opened dialogs and the notice update then use.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using GPZ.AppCommons.Common;
using GPZ.AppCommons;

using Com.App.Receipt.Forms.ReportPrint;
using Com.KHSYS.AppCode.Customer;
using Com.KHSYS.AppCode.Notice;
using Com.App.Sms.Forms;
using Com.KHSYS.Forms.SeeCustomer;
using Com.KHSYS.Forms.Params;
using System.Globalization;

namespace RaldeRa.Forms
{

	public partial class MainMinForm:Form
	{
        void ApplyMenuPermissions()
		{
			// Each menu group follows the same test: the user's role equals one string-table
			// entry, or the user's rights list contains another. Either match is enough.
			bool isAdmin = FunctionParam.userEntity.UserRole.Equals(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17490)) || FunctionParam.userEntity.Righttype.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17496));
			SystemMenu.Visible = isAdmin;
			ParamsMenu.Visible = isAdmin;

			userFormItem.Visible = FunctionParam.userEntity.UserRole.Equals(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17504)) || FunctionParam.userEntity.Righttype.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17510));

			bool canManage = FunctionParam.userEntity.UserRole.Equals(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17518)) || FunctionParam.userEntity.Righttype.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17524));
			RoleMenu.Visible = canManage;
			SupplierMenu.Visible = EmailMenu.Visible = CustomerMenu.Visible = PartMenu.Visible = MyAccountMenu.Visible = UserMenu.Visible = canManage;

			// Report and SMS menus need two things. The module must be listed in cusTabShow, and
			// the user must pass the role or rights test. If the module is absent, the flag stays
			// false and the menu is hidden whatever the role.
			bool showReport = false;
			if (FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17532))) {
				showReport = FunctionParam.userEntity.UserRole.Equals(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17556)) || FunctionParam.userEntity.Righttype.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17562));
			}
			MyAccountMenu.Visible = showReport;
			ReportMenu.Visible = showReport;

			bool showSms = false;
			if (FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17570))) {
				showSms = FunctionParam.userEntity.UserRole.Equals(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17600)) || FunctionParam.userEntity.Righttype.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17606));
				MyAccountMenu.Visible = showSms;
			}
			SmsMenu.Visible = showSms;

			// These module checks come after the role-based assignments, so they can only hide
			// menus, never show them. Moving them earlier would let the role tests above override
			// them.
			if (!FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17614))) {
				CustomerMenu.Visible = SupplierMenu.Visible = false;
			}
			if (!FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17632))) {
				UserMenu.Visible = false;
			}
			if (!FunctionParam.cusTabShow.Contains(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17652))) {
				RoleMenu.Visible = false;
			}
        }

        void OnRowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
            // Draws a 1-based row number in each row header after the row is painted. For example,
            // RowIndex 0 is drawn as "1", offset AutoHideMargin from the left edge and 4 pixels
            // down.
            DataGridView grid = (DataGridView)sender;
            var brush = new SolidBrush(grid.RowHeadersDefaultCellStyle.ForeColor);
            e.Graphics.DrawString((e.RowIndex + 1).ToString(CultureInfo.CurrentUICulture), grid.DefaultCellStyle.Font, brush, e.RowBounds.Location.X + AutoHideMargin, e.RowBounds.Location.Y + 4);
            // A new brush is created on every row paint and disposed here, so no GDI handle
            // outlives a single paint call.
            brush.Dispose();
        }

        void OnGridCellContentClick(object sender, DataGridViewCellEventArgs e)
		{
        	DataGridView grid=(DataGridView)sender;
			// RowIndex -1 is the header row, so header clicks are ignored. Each column is looked
			// up by name first because a grid may not have it.
			if(e.RowIndex >= 0 && grid.Columns["urlcolumn"]!=null && e.ColumnIndex == grid.Columns["urlcolumn"].Index) {
	        	string text=((DataRowView) grid.Rows[e.RowIndex].DataBoundItem).Row["tname"].ToString();
	        	// A blank tname opens nothing; otherwise the name is passed as the alias parameter
	        	// of the page that is opened.
	        	if(text.Length>0){
	        		QCommon.openUrl(string.Format("http://www.shop.example/sharp/h5/index.php?r=mall/comm&alias={0}",text));
	        	}
			}else if(e.RowIndex >= 0 && grid.Columns["refreshcolumn"]!=null && e.ColumnIndex == grid.Columns["refreshcolumn"].Index) {
				// The refresh column calls whatever delegate was stored in FunctionParam.dgvform
				// and does nothing if none is set.
				if(FunctionParam.dgvform!=null){
	        		FunctionParam.dgvform();
	        	}
			}
        }

		#region Event

        void OnFormClosing(object sender, FormClosingEventArgs e)
		{
        	// Only a close started by the user is intercepted, and only while MainForm.isClose is
        	// false. Other close reasons, such as shutdown, go through and OnFormClosed then exits
        	// the application.
        	if(e.CloseReason.ToString().ToLower().Contains("userclosing")){
        		if(!MainForm.isClose){
        			e.Cancel = true;
        			// The close is cancelled and the hiding is handed to hideTimer. MinimizeToTray
        			// therefore runs about 100 ms later, after this event has returned.
        			closingToTray = true;
	                hideTimer.Interval = 100;
	                hideTimer.Enabled = true;
        		}
        	}
        }
        
        void MinimizeToTray()
		{
            Hide();
            trayIcon.Visible = true;
            ShowInTaskbar = false;
            // The balloon shows the user's nick, group and role text, separated by arrows, for 300
            // ms.
            trayIcon.ShowBalloonTip(300, FunctionParam.SoftName, string.Format("--→{0}--→{1}-→{2}",FunctionParam.userEntity.Nick,FunctionParam.userEntity.UserGroupText,FunctionParam.userEntity.UserRoleText), ToolTipIcon.Info);
        }

        void OnHideTimerTick(object sender, EventArgs e)
		{
            // The timer is a one-shot: it disables itself before acting, so the window is hidden
            // once per close request.
            hideTimer.Enabled = false;
            if (closingToTray) {
                MinimizeToTray();
            }
        }

        void OnFormClosed(object sender, FormClosedEventArgs e)
		{
        	Application.Exit(); 
		}

        void OnTrayIconClick(object sender, MouseEventArgs e)
		{
            // Reverses MinimizeToTray: restores the window and taskbar button, removes the tray
            // icon, and restarts refreshTimer at a 500 ms interval.
            WindowState = FormWindowState.Normal;
            Visible = true;
            trayIcon.Visible = false;
            ShowInTaskbar = true;
            refreshTimer.Enabled = true;
            refreshTimer.Interval = 500;
        }

        void OnBackToMain(object sender, EventArgs e)
		{
            Hide();
            // The existing main form instance held in UCCHomePage.mainfrm is reused when present;
            // a new MainForm is created only when none is held.
            if (UCCHomePage.mainfrm != null) {
                UCCHomePage.mainfrm.Show();
            } else {
                new MainForm().Show();
            }
        }

        void OnSearchTypeSelected(object sender, EventArgs e)
		{
            LoadSearchValues(categoryCombo.Text);
        }

        void BuildSearchQuery(object sender, EventArgs e)
		{
            // The first branch matches one specific category value and uses only the keyword.
            // Otherwise searchMode picks among keyword, range (SearchBox to endDateBox) and
            // category-value searches.
            string selectedValue = categoryCombo.ComboBox.SelectedValue.ToString();
            if (selectedValue.Equals(StringTable.ProcessMemoryHelper.LoadEmbeddedString(18632))) {
                currentCondition = string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(18642), keywordBox.Text);
            } else if (searchMode == StringTable.ProcessMemoryHelper.LoadEmbeddedString(18800)) {
                if (keywordBox.Text.Trim().Length <= 0) {
                    MessageBox.Show(StringTable.ProcessMemoryHelper.LoadEmbeddedString(18818), StringTable.ProcessMemoryHelper.LoadEmbeddedString(18836), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // When input is missing, a warning is shown and the method returns before
                    // LoadCustomers, so the grid keeps its current rows.
                    return;
                }
                currentCondition = string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(18844), selectedValue, keywordBox.Text.Trim());
            } else if (searchMode == StringTable.ProcessMemoryHelper.LoadEmbeddedString(18806)) {
                if (!(SearchBox.Text.Trim().Length > 0 && endDateBox.Text.Trim().Length > 0)) {
                    MessageBox.Show(StringTable.ProcessMemoryHelper.LoadEmbeddedString(18880), StringTable.ProcessMemoryHelper.LoadEmbeddedString(18898), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                currentCondition = string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(18906), selectedValue, SearchBox.Text.Trim(), endDateBox.Text.Trim());
            } else if (searchMode == StringTable.ProcessMemoryHelper.LoadEmbeddedString(18812)) {
                if (searchCategoryCombo.Text.Trim().Length <= 0) {
                    MessageBox.Show(StringTable.ProcessMemoryHelper.LoadEmbeddedString(18964), StringTable.ProcessMemoryHelper.LoadEmbeddedString(18982), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                currentCondition = string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(18990), selectedValue, searchCategoryCombo.Text.Trim());
            }
            // If neither the category nor any known searchMode matches, currentCondition keeps the
            // value from the previous search, and that search is run again.
            LoadCustomers(currentCondition);
        }

        protected void LoadHomePage()
		{
            browser.Navigate(string.Format(StringTable.ProcessMemoryHelper.LoadEmbeddedString(19012), FunctionParam.ServiceUrl, QCommon.GetCopyright()));
        }

        #endregion
        #region Event

        void OpenBaseParamsForm(object sender, EventArgs e)
		{
            FormBase frm = new FormBase();
            // Every dialog opener follows this pattern: show modally, then dispose. A form shown
            // with ShowDialog is not disposed when it closes, so each open creates and releases a
            // fresh instance.
            frm.ShowDialog();
            frm.Dispose();
        }

        void OpenCustomerForm(object sender, EventArgs e)
		{
            FormCustomer frm = new FormCustomer();
            frm.ShowDialog();
            frm.Dispose();
        }
        
        void OpenSmsSettings(object sender, EventArgs e)
		{
            FormSmsSet frm =new FormSmsSet();
            frm.ShowDialog();
			frm.Dispose();
        }
        
		void OpenEmailSettings(object sender, EventArgs e)
		{
            FormEmail frm =new FormEmail();
            frm.ShowDialog();
			frm.Dispose();
        }
        void OpenRoleForm(object sender, EventArgs e)
		{
            FormRole frm =new FormRole();
            frm.ShowDialog();
			frm.Dispose();
        }
        
        void OpenSystemMenu(object sender, EventArgs e)
		{
            FormGroup frm =new FormGroup();
            frm.ShowDialog();
			frm.Dispose();
        }
        
        
        void OpenAddPartForm(object sender, EventArgs e)
		{
            Com.App.Receipt.Forms.JXCSystem.FormAddPart frm =new Com.App.Receipt.Forms.JXCSystem.FormAddPart();
            frm.act="新建";
            frm.ShowDialog();
			frm.Dispose();
        }

        void EditColumnsAndReload(object sender, EventArgs e)
		{
			// The current table must be set before FormColumn is created, because the column
			// editor works on FunctionParam.CurrentUseTable.
			GPZ.AppCommons.FunctionParam.CurrentUseTable="t_service_customer";
			GPZ.AppDefine.Forms.Column.FormColumn frm=new GPZ.AppDefine.Forms.Column.FormColumn();
            if(frm.ShowDialog() == DialogResult.OK) {
            	// After the column edit is confirmed, the cached column table and sqldata_long are
            	// cleared, then GetAllFields reloads the field list. Without the clearing, stale
            	// columns would remain.
            	if(CFService.dtColumn!=null){
					CFService.dtColumn.Clear();
				}
				CFService qService=new CFService();
				CFService.sqldata_long="";
        	    qService.GetAllFields();
        		qService=null;
            }
			frm.Dispose();
			// Categories are reloaded whether the dialog was confirmed or cancelled.
			LoadCategories();
        }
        
        void OpenPrintTemplate(object sender, EventArgs e)
		{
        	string E_tableT="读取中卷文件表";
        	// The default name is replaced by the current table only when that table name occurs
        	// in the string-table entry. It is then lower-cased and every "t_" is removed, so
        	// "t_service_customer" becomes "service_customer".
        	if(StringTable.ProcessMemoryHelper.LoadEmbeddedString(17728).Contains(GPZ.AppCommons.FunctionParam.CurrentUseTable))
		     E_tableT=GPZ.AppCommons.FunctionParam.CurrentUseTable;
		    E_tableT=E_tableT.ToLower().Replace("t_","");
            FormPrintTemplete frm =new FormPrintTemplete();
            // The template form opens on its first tab, with cur_receipt set to the derived table
            // name.
            frm.cur_tabindex=0;
            frm.cur_receipt=E_tableT;
            if(frm.ShowDialog()==DialogResult.OK){
            
            }
			frm.Dispose();
        }
        

		void OpenMyAccount(object sender, EventArgs e)
		{
            FormMyAcc frm =new FormMyAcc();
            frm.ShowDialog();
			frm.Dispose();
        }

		//添加员工
        void OpenUserForm(object sender, EventArgs e)
		{
            FormUser frm =new FormUser();
            frm.ShowDialog();
			frm.Dispose();
        }
        
        void ShowAbout(object sender, EventArgs e)
		{
            RaldeRa.Forms.User.FormAbout frm =new RaldeRa.Forms.User.FormAbout();
            frm.ShowDialog();
			frm.Dispose();
        }

        void OpenSysParamAddForm(object sender, EventArgs e)
		{
			Com.KHSYS.Forms.SysParam.FormAddPart frmAdd = new Com.KHSYS.Forms.SysParam.FormAddPart();
			// Unlike OpenAddPartForm, which opens a different FormAddPart class, this form is
			// given a different act string before it is shown.
			frmAdd.act="编辑";
            frmAdd.ShowDialog();
            frmAdd.Dispose();
        }

        void OpenFileUpload(object sender, EventArgs e)
        {
            Com.APP.FileUpload.Forms.FormAddPart frm = new Com.APP.FileUpload.Forms.FormAddPart();
            if (frm.ShowDialog() == DialogResult.OK)
            {

            }
            frm.Dispose();
        }
        
        void OpenStaticReport(object sender, EventArgs e)
        {
        	Com.App.Receipt.Forms.JXCSystem.FormYYStatic frm=new Com.App.Receipt.Forms.JXCSystem.FormYYStatic();
            frm.ShowDialog();
            frm.Dispose();
        }

        void DoNothing(object sender, EventArgs e)
        {

        }

        #endregion

        private void LoadConfigText()
		{
        	
            try {
            	// The configuration text lives in sysconfig.txt in the application folder. An
            	// empty file is created first, so a first run shows an empty box.
            	string sth = string.Format(@"{0}\sysconfig.txt", FunctionParam.AppPath);
            	if(!File.Exists(sth)){
            		File.Create(sth).Dispose();
            	}
            	// Any exception while creating or reading the file is caught and ignored, and the
            	// text box then keeps its previous content.
            	using (StreamReader sr = new StreamReader (sth, System.Text.Encoding.UTF8)) {
            		configTextBox.Text=sr.ReadToEnd();
            	}
    	
        	} catch { 
    	} finally { 
    	} 
        }
        //保存数据
        void SaveConfigText(object sender,EventArgs e){
        	string sth = string.Format(@"{0}\sysconfig.txt", FunctionParam.AppPath);
        	if(!File.Exists(sth)){
        		File.Create(sth).Dispose();
        	}
        	// The file is overwritten, not appended, with the trimmed text box content in UTF-8.
        	// Leading and trailing whitespace is not kept across a save and reload.
        	using (StreamWriter sr = new StreamWriter (sth,false,System.Text.Encoding.UTF8)) {
        		sr.Write(configTextBox.Text.Trim());
        	}
        }
		
		//查看客户
        void OnCustomerGridCellClick(object sender, DataGridViewCellEventArgs e) {
        	string text="";
			DataGridView grid=(DataGridView)sender;
			// Does nothing unless TodayGrid exists. After that, any click on a data row records
			// its id and tid in CFService before any column-specific action runs.
			if (TodayGrid == null) {
			    return;
			}
	        if(e.RowIndex >= 0) {
	            text=((DataRowView) grid.Rows[e.RowIndex].DataBoundItem).Row["noticecontent"].ToString();
	            CFService.cf_seeid=((DataRowView) grid.Rows[e.RowIndex].DataBoundItem).Row["id"].ToString();
	            CFService.cf_tid=((DataRowView) grid.Rows[e.RowIndex].DataBoundItem).Row["tid"].ToString();
	        }
	        
	        if(e.RowIndex >= 0 && grid.Columns["seecolumn"]!=null && e.ColumnIndex == grid.Columns["seecolumn"].Index) {
	        	// For the view column, cf_seeid is replaced with the row's cmaincolumn value just
	        	// before FormSeeCustomer is opened.
	        	CFService.cf_seeid =TodayGrid.Rows[e.RowIndex].Cells["cmaincolumn"].Value.ToString();
	        	FormSeeCustomer seeForm=new FormSeeCustomer();
	        	if(seeForm.ShowDialog() == DialogResult.OK) {
	        		long noticeId;
	        		// The notice is marked with cmain '2' only if the dialog returns OK and
	        		// idcolumn parses as a long. Otherwise nothing is updated and the grid is not
	        		// refreshed.
	        		if(long.TryParse(TodayGrid.Rows[e.RowIndex].Cells["idcolumn"].Value.ToString(), out noticeId)) {
	        			string sql=string.Format("update notice set cmain='2' where id={0} ",noticeId);
	        			NoticeService noticeService=new NoticeService();
	            		noticeService.UpdateNoticeStat("mysqlcrud",sql);
	            		noticeService=null;
	            		// TodayGrid is reloaded after the update so that it shows the notice's new
	            		// state.
	            		RefreshTodayGrid();
	        		}
	        	}
	        	seeForm.Dispose();
	        }else if(e.RowIndex >= 0 && grid.Columns["urlcolumn"]!=null && e.ColumnIndex == grid.Columns["urlcolumn"].Index) {
	        	// The link and refresh columns behave as in OnGridCellContentClick: the row's
	        	// tname is opened as the page alias, or the dgvform delegate is called.
	        	text=((DataRowView) grid.Rows[e.RowIndex].DataBoundItem).Row["tname"].ToString();
	        	if(text.Length>0){
	        		QCommon.openUrl(string.Format("http://www.shop.example/sharp/h5/index.php?r=mall/comm&alias={0}",text));
	        	}
	        }else if(e.RowIndex >= 0 && grid.Columns["refreshcolumn"]!=null && e.ColumnIndex == grid.Columns["refreshcolumn"].Index) {
	        	if(FunctionParam.dgvform!=null){
	        		FunctionParam.dgvform();
	        	}
	        }
        }
    }
}
