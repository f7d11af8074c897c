/*
 * Builds toolbar buttons from the module-group rows of common_parameter and attaches the caller's
 * click handlers. Bind_WNGroup inserts icon buttons at a fixed position, while Bind_WNGroup_Main
 * appends text buttons with separators. Both walk the rows from last to first, add an extra button
 * after the phone-number group, and store the '|'-joined group codes in FunctionParam.cusTabShow
 * and FunctionParam.ShowOrHide. GetData builds a JSON search request for a table and field.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

using GPZ.TService.AppCode.Rule;
using GPZ.AppCommons;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace RaldeRa.AppCode.SysParam
{
    public class WNService : BusinessRule
    {
        /// <summary>
        /// 取得模块接口分组
        /// </summary>
        public System.Data.DataTable Search_WNGroup()
        {
            // Only active groups (flag = 1) whose editable column equals the integer value of
            // UnEditableType.否 are returned.
            string sql = string.Format(@"select * from common_parameter where paramkey = 'param_group' and flag = 1 and editable = '{0}'", (int)UnEditableType.否);
            DataTable dt = this.SearchList(sql);
            return dt;
        }
        /// <summary>
        /// 处理模块接口分组
        /// </summary>
        public void Bind_WNGroup(ToolStrip tStrip, int Index, EventHandler eventHandler, EventHandler eventTel)
        {
            DataTable dt = this.Search_WNGroup();
            if (dt != null && dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();

                // Rows are walked backwards and each button is inserted at the same Index, so the
                // strip ends up in table order: rows A, B, C insert C, then B before it, then A,
                // giving A, B, C.
                for(int i=dt.Rows.Count-1;i>=0;i--)
                {
                    string name = dt.Rows[i]["paramname"].ToString().ToLower(), text = dt.Rows[i]["paramvalue"].ToString();
                    string code = dt.Rows[i]["paramgroup"].ToString(),tag = dt.Rows[i]["paramcode"].ToString() + ".gif";

                    // The code string is built in the reverse of table order, so rows A, B, C give
                    // "C|B|A".
                    if (sb.Length > 0)
                    {
                        sb.Append("|" + code);
                    }
                    else
                    {
                        sb.Append(code);
                    }
                    // The button's Tag holds the group code, which lets the shared click handler
                    // tell the buttons apart.
                    ToolStripButton toolButton = Bind_ToolStripButton(eventHandler, name, text, code, tag);
                    tStrip.Items.Insert(Index, toolButton);

                    if (code.Equals(ModuleType.PhoneNumType))
                    {
                        // The phone button has an empty name and tag and is inserted at Index
                        // after its group's button, so it lands just before that button.
                        ToolStripButton Tel_Button = Bind_ToolStripButton(eventTel, "", "外显电话", "", "");
                        tStrip.Items.Insert(Index, Tel_Button);
                    }
                }
                // Both fields receive the same joined string.
                FunctionParam.cusTabShow = FunctionParam.ShowOrHide = sb.ToString();
                dt.Dispose();
            }
        }
        /// <summary>
        /// 处理模块接口分组(用于首页处理)
        /// </summary>
        public void Bind_WNGroup_Main(ToolStrip tStrip, int Index, EventHandler eventHandler, EventHandler eventTel)
        {
            DataTable dt = this.Search_WNGroup();
            if (dt != null && dt.Rows.Count > 0)
            {
                StringBuilder sb = new StringBuilder();

                // Buttons here are appended, so the strip shows them in reverse table order: rows
                // A, B, C give C, B, A.
                for (int i = dt.Rows.Count - 1; i >= 0; i--)
                {
                    string name = dt.Rows[i]["paramname"].ToString().ToLower(), text = dt.Rows[i]["paramvalue"].ToString();
                    string code = dt.Rows[i]["paramgroup"].ToString(), tag = dt.Rows[i]["paramcode"].ToString() + ".gif";

                    if (sb.Length > 0)
                    {
                        sb.Append("|" + code);
                    }
                    else
                    {
                        sb.Append(code);
                    }
                    // Each button is preceded by its own separator.
                    tStrip.Items.Add(Bind_ToolSeparator());
                    tStrip.Items.Add(Bind_ToolButton(name, text, code, eventHandler));

                    if (code.Equals(ModuleType.PhoneNumType))
                    {
                        tStrip.Items.Add(Bind_ToolSeparator());
                        // Unlike the icon version, this phone button reuses the group's name and
                        // code as its Tag.
                        tStrip.Items.Add(Bind_ToolButton(name, "外显电话", code, eventTel));
                    }
                }
                FunctionParam.cusTabShow =  FunctionParam.ShowOrHide = sb.ToString();
                dt.Dispose();
            }
        }

        ToolStripSeparator Bind_ToolSeparator()
        {
            ToolStripSeparator toolSeparator = new ToolStripSeparator();
            toolSeparator.BackColor = System.Drawing.Color.Transparent;
            toolSeparator.ForeColor = System.Drawing.Color.Transparent;
            toolSeparator.Name = "slip";
            toolSeparator.Size = new System.Drawing.Size(6, 25);

            return toolSeparator;
        }

        ToolStripButton Bind_ToolButton(string name,string text,string code, EventHandler eventHandler)
        {
            // An empty paramname falls back to the group code for the control's Name.
            name = name.Length <= 0 ? code : name;

            ToolStripButton toolButton = new ToolStripButton();
            toolButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            toolButton.ForeColor = System.Drawing.Color.LightCyan;
            toolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButton.Name = name;
            toolButton.Size = new System.Drawing.Size(44, 22);
            toolButton.Tag = code;
            toolButton.Text = text;

            toolButton.Click += new EventHandler(eventHandler);

            return toolButton;
        }

        ToolStripButton Bind_ToolStripButton(EventHandler eventHandler, string name, string text, string code, string tag)
        {
            // The icon file is named after paramcode, for example a code of x looks for
            // image\groupside\x.gif under the application path.
            string pwdpath = FunctionParam.AppPath + @"\image\groupside\" + tag;
            Image img = ImageResources.Images.GetImage14();
            //图标判断
            if (File.Exists(pwdpath) && Common.FileRule.FileSize(pwdpath) > 0)
            {
                img = new Bitmap(pwdpath);
            }

            ToolStripButton toolButton = new ToolStripButton();
            toolButton.Image = img;
            toolButton.ForeColor = System.Drawing.Color.Black;
            toolButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButton.Name = name;
            toolButton.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            toolButton.Size = new System.Drawing.Size(58, 81);
            toolButton.Text = text;
            toolButton.Tag = code;
            toolButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;

            toolButton.Click += new EventHandler(eventHandler);

            return toolButton;
        }

        /// <summary>
        /// 方便全局取表数据
        /// </summary>
        public DataTable GetData(string vtable, string vdata, string cond)
        {
            this.Function = "A_SearchData";
            // With vtable "t" and vdata "f" this yields {"search":[{"table":"t","field":"f"}], and
            // the condition part closes the object.
            this.JsonData = "{\"search\":[" + string.Format("{{\"table\":\"{0}\",\"field\":\"{1}\"}}", vtable, vdata) + "],";
            // cond is placed raw between braces, so it must be JSON member text such as "id":1,
            // giving "condition":{"id":1}}.
            this.JsonCondition = "\"condition\":" + string.Format("{{{0}}}", cond) + "}";

            // Function, JsonData and JsonCondition are assigned first, ahead of this parameterless
            // SearchList call.
            DataTable dt = this.SearchList();
            return dt;
        }
    }
}
