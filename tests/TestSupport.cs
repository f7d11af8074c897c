using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GPZ.TService.AppCode.DAO;
using GPZ.TService.AppCode.Rule;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RaldeRa.Tests
{
    /// <summary>
    /// The test database ($CRM_DB, loaded fresh by tools/test.sh) and plain SQL on it.
    /// </summary>
    public static class Db
    {
        public static readonly string Name = Environment.GetEnvironmentVariable("CRM_DB") ?? "crm_test";

        /// <summary>Points the program's connection at the test database.</summary>
        public static void Use()
        {
            ExecuteData.database = "mysql";
            ExecuteData.dbserver = "127.0.0.1";
            ExecuteData.dbport = "3306";
            ExecuteData.dbuser = "crm";
            ExecuteData.dbpass = "Y3Jt";
            ExecuteData.dbname = Name;
        }

        public static DataTable Query(string sql, params object[] args)
        {
            Use();
            return new BusinessRule().SearchList(sql, args);
        }

        public static string Scalar(string sql, params object[] args)
        {
            DataTable dt = Query(sql, args);
            return dt == null || dt.Rows.Count == 0 ? null : dt.Rows[0][0].ToString();
        }

        public static int Exec(string sql, params object[] args)
        {
            Use();
            return new BusinessRule().ExecuteDatabase(sql, args);
        }
    }

    /// <summary>
    /// Drives forms as a user would: handlers by name, and every modal window (message box or
    /// dialog) that opens meanwhile is answered and recorded.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Runs action; each modal window that opens is recorded as "Type|caption|message" and
        /// closed with the answer (or handled by onShown when given).
        /// </summary>
        public static List<string> Modals(Action action, DialogResult answer = DialogResult.OK, Action<Form> onShown = null)
        {
            List<string> seen = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !handled.Contains(f)).ToList())
                {
                    handled.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(f.GetType().Name + "|" + f.Text + "|" + (text == null ? "" : text.GetValue(f)));
                    if (onShown != null && text == null)
                    {
                        onShown(f);
                    }
                    else
                    {
                        f.DialogResult = answer;
                        f.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>
        /// Logs in through FormLogin shown as a dialog (as 重新登录 opens it); shown gets the
        /// messages it gave.
        /// </summary>
        public static bool Login(string name, string pass, out List<string> shown)
        {
            Db.Use();
            bool ok = false;
            using (RaldeRa.Forms.User.FormLogin form = new RaldeRa.Forms.User.FormLogin())
            {
                // The click runs after the timer's tick returns, so its message boxes are answered too.
                shown = Modals(() => ok = form.ShowDialog() == DialogResult.OK, DialogResult.OK, f => f.BeginInvoke(new Action(() =>
                {
                    Field<TextBox>(f, "txtUserName").Text = name;
                    Field<TextBox>(f, "txtPassword").Text = pass;
                    Click(f, "btnLogin_Click");
                    if (f.DialogResult != DialogResult.OK)
                    {
                        f.Close();
                    }
                })));
            }
            shown.RemoveAt(0);
            return ok;
        }

        /// <summary>Calls a (private) handler or method of the form by name.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .First(x => x.Name == method && x.GetParameters().Length == args.Length);
            return m.Invoke(m.IsStatic ? null : target, args);
        }

        /// <summary>Clicks a handler that takes (sender, EventArgs).</summary>
        public static object Click(object target, string handler)
        {
            return Call(target, handler, target, EventArgs.Empty);
        }

        /// <summary>Reads a (private) field of the form, e.g. a control.</summary>
        public static T Field<T>(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                {
                    return (T)f.GetValue(f.IsStatic ? null : target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }
}
