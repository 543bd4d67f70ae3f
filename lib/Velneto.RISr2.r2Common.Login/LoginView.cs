/*
 * Shows a fixed dialog that either signs a user in or, in About mode, only shows product, version
 * and build. These texts live in static fields, so setText on one instance also decides what later
 * instances, such as the About box, show. In sign-in mode, OK points the shared RISDataStore at
 * the configured server with the typed credentials and has the server validate them. Only on
 * success does it put the user details in UserContext and close with OK; any failure keeps the
 * dialog open with a message.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.Logging;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Utils;

namespace Velneto.RISr2.r2Common.Login
{
    /// <summary>
    /// The sign-in dialog: user name and password are checked by the RIS server (setting
    /// RisServerUrl); OK closes the dialog only when the server accepts them, after which
    /// <see cref="UserContext"/> holds the user. Created with "About" it is the About box, showing
    /// the product, version and build the sign-in dialog was given.
    /// </summary>
    public class LoginView : Form
    {
        private const string csDefaultServerUrl = "http://localhost/RIS/ServiceWse.asmx";

        private static string msProduct = Application.ProductName;
        private static string msVersion = "V " + Application.ProductVersion;
        private static string msBuild = string.Empty;

        private readonly bool mAbout;
        private Label lblProduct;
        private Label lblVersion;
        private Label lblBuild;
        private Label lblUserName;
        private Label lblPassword;
        private Label lblMessage;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// The sign-in dialog.
        /// </summary>
        public LoginView()
            : this(null)
        {
        }

        /// <summary>
        /// The dialog in the given mode: "About" for the About box, anything else signs in.
        /// </summary>
        public LoginView(string mode)
        {
            // Any other mode, null included, gives the sign-in dialog.
            mAbout = string.Equals(mode, "About", StringComparison.OrdinalIgnoreCase);
            InitializeComponent();
            // Must come after InitializeComponent, which creates the labels ShowTexts writes to.
            ShowTexts();
        }

        /// <summary>
        /// Sets the product name, version and build description the dialog (and later the About
        /// box) shows.
        /// </summary>
        public void setText(string product, string version, string buildDescription)
        {
            // Null arguments become empty text.
            msProduct = product ?? string.Empty;
            msVersion = version ?? string.Empty;
            msBuild = buildDescription ?? string.Empty;
            ShowTexts();
        }

        private void ShowTexts()
        {
            lblProduct.Text = msProduct;
            lblVersion.Text = msVersion;
            lblBuild.Text = msBuild;
            Text = mAbout ? GUIIntercept.ApplyTranslation("About", true) + " " + msProduct : msProduct + " - " + GUIIntercept.ApplyTranslation("Sign In", true);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (mAbout)
            {
                // The About box signs no one in; its Close button only ends the dialog.
                DialogResult = DialogResult.OK;
                return;
            }
            string userId = txtUserName.Text.Trim();
            if (userId.Length == 0)
            {
                ShowMessage("Please enter your user name.");
                txtUserName.Focus();
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                RISDataStore store = RISDataStore.getInstance();
                // The built-in default URL is used when the setting is absent. The URL and
                // credentials stay on the shared store, so later server calls run as this user.
                store.Url = ConfigurationManager.AppSettings["RisServerUrl"] ?? csDefaultServerUrl;
                store.Credentials = new NetworkCredential(userId, txtPassword.Text);
                if (!((ServiceWse)store).ValidateCredentials())
                {
                    // Credentials are cleared on refusal, as in the catch below, so a failed
                    // attempt leaves the store without them; only the password is cleared for the
                    // retry.
                    store.Credentials = null;
                    Logger.Info("Sign-in refused for " + userId);
                    ShowMessage("The user name or password is incorrect.");
                    txtPassword.Clear();
                    txtPassword.Focus();
                    return;
                }
                UserContext.getInstance().SignIn(store.getUserDetailByUserID(userId, true));
                Logger.Info("Signed in: " + userId);
            }
            catch (Exception ex)
            {
                // Any exception, whether from validation, loading the user details or SignIn, is
                // reported as an unreachable server and keeps the dialog open.
                RISDataStore.getInstance().Credentials = null;
                Logger.Error("Sign-in failed", ex);
                ShowMessage("The RIS server cannot be reached: " + ex.Message);
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            // Reached only after a successful sign-in, because the refusal and error paths return
            // before this.
            DialogResult = DialogResult.OK;
        }

        private void ShowMessage(string message)
        {
            // The message is translated here, so callers pass the untranslated text.
            lblMessage.Text = GUIIntercept.ApplyTranslation(message);
            lblMessage.Visible = true;
        }

        private void InitializeComponent()
        {
            lblProduct = new Label();
            lblVersion = new Label();
            lblBuild = new Label();
            lblUserName = new Label();
            lblPassword = new Label();
            lblMessage = new Label();
            txtUserName = new TextBox();
            txtPassword = new TextBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblProduct.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            lblProduct.Location = new Point(16, 12);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new Size(330, 30);

            lblVersion.Location = new Point(18, 44);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(330, 18);

            lblBuild.Location = new Point(18, 62);
            lblBuild.Name = "lblBuild";
            lblBuild.Size = new Size(330, 18);

            lblUserName.Location = new Point(18, 96);
            lblUserName.Name = "lblUserName";
            lblUserName.Size = new Size(90, 20);
            lblUserName.Text = GUIIntercept.ApplyTranslation("User name:", true);

            txtUserName.Location = new Point(112, 93);
            txtUserName.Name = "txtUserName";
            txtUserName.Size = new Size(234, 20);
            txtUserName.TabIndex = 0;

            lblPassword.Location = new Point(18, 124);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(90, 20);
            lblPassword.Text = GUIIntercept.ApplyTranslation("Password:", true);

            txtPassword.Location = new Point(112, 121);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '*';
            txtPassword.Size = new Size(234, 20);
            txtPassword.TabIndex = 1;

            lblMessage.ForeColor = Color.Firebrick;
            lblMessage.Location = new Point(18, 150);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(330, 32);
            lblMessage.Visible = false;

            btnOK.Location = new Point(190, 186);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = GUIIntercept.ApplyTranslation(mAbout ? "Close" : "OK", true);
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(271, 186);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = GUIIntercept.ApplyTranslation("Cancel", true);

            lblUserName.Visible = txtUserName.Visible = lblPassword.Visible = txtPassword.Visible = btnCancel.Visible = !mAbout;
            if (mAbout)
            {
                btnOK.Location = btnCancel.Location;
            }

            AcceptButton = btnOK;
            CancelButton = mAbout ? btnOK : btnCancel;
            ClientSize = new Size(362, 222);
            Controls.AddRange(new Control[] { lblProduct, lblVersion, lblBuild, lblUserName, txtUserName, lblPassword, txtPassword, lblMessage, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoginView";
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
