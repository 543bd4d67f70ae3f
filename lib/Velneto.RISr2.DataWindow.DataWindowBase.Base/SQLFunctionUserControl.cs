using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.r2Common.Controls;

namespace Velneto.RISr2.DataWindow.DataWindowBase.Base
{
    /// <summary>
    /// Edits the SQL function of a worklist column, with a check by the database.
    /// </summary>
    public class SQLFunctionUserControl : UserControl
    {
        private static readonly Regex msBasicFormat = new Regex(@"^\s*([A-Za-z_][A-Za-z0-9_]*)(\s*\.\s*[A-Za-z_][A-Za-z0-9_]*)+\s*$");
        private readonly TextBox txtSQL = new TextBox();

        /// <summary>An editor with no SQL.</summary>
        public SQLFunctionUserControl() : this("")
        {
        }

        /// <summary>An editor showing the SQL.</summary>
        public SQLFunctionUserControl(string sqlFunction)
        {
            Size = new Size(400, 160);
            Button loCheck = new Button();
            loCheck.Text = "Check SQL";
            loCheck.Dock = DockStyle.Bottom;
            loCheck.Click += new EventHandler(btnCheck_Click);
            txtSQL.Multiline = true;
            txtSQL.ScrollBars = ScrollBars.Both;
            txtSQL.Dock = DockStyle.Fill;
            txtSQL.Font = new Font(FontFamily.GenericMonospace, 9f);
            txtSQL.Text = sqlFunction ?? "";
            Controls.Add(txtSQL);
            Controls.Add(loCheck);
        }

        /// <summary>The SQL as edited.</summary>
        public string SQLFunction
        {
            get { return txtSQL.Text.Trim(); }
            set { txtSQL.Text = value ?? ""; }
        }

        /// <summary>
        /// Whether the database accepts the SQL, as a statement or as a condition; the result is
        /// shown as asked.
        /// </summary>
        public bool validateSQL(string sql, bool showValidMessage, bool showErrorMessage)
        {
            string lstrError = string.IsNullOrEmpty(sql) || sql.Trim().Length == 0
                ? "The SQL function is empty."
                : RISDataStore.getInstance().validateSQLFunction(sql);
            if (lstrError.Length > 0)
            {
                if (showErrorMessage)
                    MessageBoxCS.Show(lstrError, "SQL is not valid", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (showValidMessage)
                MessageBoxCS.Show("The SQL is valid.", "Check SQL");
            return true;
        }

        /// <summary>
        /// The table path of SQL that only names a column through its tables ("ORDERS.PATIENT.NAME"),
        /// in upper case; null for any other SQL.
        /// </summary>
        public string ConvertSQLBasicFormatToTablePath(string sql)
        {
            if (sql == null || !msBasicFormat.IsMatch(sql))
                return null;
            return Regex.Replace(sql, @"\s", "").ToUpperInvariant();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            validateSQL(SQLFunction, true, true);
        }
    }
}
