/*
 * Edits the scheduler's procedure selector and series selector layouts. Each selector is a list of
 * named button groups with display text and an icon, and each procedure group also has a
 * background image with positioned links to its RP codes. Load reads two XML configuration files
 * from RISDataStore into the typed datasets ScreenDesign and ScreenDesignSeries, and the list
 * boxes hold those datasets' rows directly, so editor handlers write into the selected row and
 * then call FireDataChange. Save checks names, writes each row's list position into Seq_Number,
 * and uploads both datasets as UTF-8 XML. The shared flag mBlnLoadingData lets code-driven control
 * changes pass without the change handlers writing back into the rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Velneto.RISr2.Configuration;
using Velneto.RISr2.Datastore;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.DataWindow.DataWindowBase.CustomControls;
using Velneto.RISr2.DataWindow.DataWindowBase.DWHelpers;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.CodeMaintenance;
using Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Data.ModalityUpdate;
using Velneto.RISr2.DataWindow.FormDesigner.Forms;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;
using Velneto.RISr2.r2Common.DataSetItems.Scheduler;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.Logging;
using log4net;

namespace Velneto.RISr2.DataWindow.FormDesigner.ContentArea.Scheduler
{
    using StudySeries = Velneto.RISr2.Datastore.WebReference.StudySeries;

    /// <summary>
    /// Designer content area with two group boxes. The upper one edits RP_GROUP rows and their
    /// RP_GROUP_PLAN links, and the lower one edits Series_Group rows and their Series_Group_Items.
    /// </summary>
    public class SchedulerDesignScreen : ContentAreaBase
    {
        #region GUI fields

        /// <summary>
        /// Holds the RP_GROUP DataRow objects themselves, in Seq_Number order, and shows their
        /// Button_Display_Text. Every RP group editor looks up its row from the item selected here.
        /// </summary>
        private System.Windows.Forms.ListBox lstModalities;

        private System.Windows.Forms.Button btnModalityListUp;

        private System.Windows.Forms.Button btnModalityListDown;

        private System.Windows.Forms.PictureBox picIcon;

        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;

        private System.Windows.Forms.CheckBox chkModalityShowFlag;

        private System.Windows.Forms.Button btnChangeIcon;

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Bound to the active RP codes of the selected group. The code chosen here is the one
        /// whose link is placed when the image panel is clicked.
        /// </summary>
        private Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox cbxStudyGroups;

        private System.Windows.Forms.Label label4;

        private System.Windows.Forms.Button btnChangeStudyGroupImage;

        private System.Windows.Forms.TextBox txtButtonDisplayText;

        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEditRPCodeList;

        /// <summary>
        /// Shows the group's Body_Image, scaled to fit, and hosts one LinkLabel per positioned RP
        /// code. Its child controls are rebuilt by RedrawLinks.
        /// </summary>
        private System.Windows.Forms.Panel pnlStudyGroupImage;
        private System.Windows.Forms.Button btnModalities;
        private System.Windows.Forms.Button btnSPSDurations;
        private System.Windows.Forms.Button btnRemoveRPImage;
        private System.Windows.Forms.Button btnRemoveIcon;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem removeLinkToolStripMenuItem;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem saveIconToolStripMenuItem;
        /// <summary>
        /// Shared error indicator for duplicate or badly formed names on the list and on both
        /// display-text boxes. Each check clears its control's message first, so an old error never
        /// lingers after a passing check.
        /// </summary>
        private Velneto.RISr2.r2Common.Controls.ErrorProviderFixed errorProvider1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private ContextMenuStrip contextMenuStrip3;
        private ToolStripMenuItem toolStripMenuItem1;
        private Infragistics.Win.Misc.UltraGroupBox ugbSeriesBox;
        private Button btnSeriesDelete;
        /// <summary>
        /// Holds Series_Group rows directly, ordered by Seq_Number, the same way lstModalities
        /// holds RP_GROUP rows.
        /// </summary>
        private ListBox lstSeriesGroups;
        private Button btnSeriesNew;
        private Button btnSeriesDown;
        private Button btnSeriesUp;
        private Button btnAddToGroup;
        private Button btnRemoveFromGroup;
        /// <summary>
        /// Filled with STUDY_SERIES rows at their highest version that are not yet in the selected
        /// series group. Multi-select is on, so several rows can move at once.
        /// </summary>
        private ListBox lstAvailableSeries;
        /// <summary>
        /// STUDY_SERIES rows linked to the selected series group through Series_Group_Items. It
        /// uses multi-select, like the available list.
        /// </summary>
        public ListBox lstSelectedSeries;
        private Button btnRemoveIconSeries;
        private TextBox txtButtonDisplayTextSeries;
        private Button btnLoadIconSeries;
        private Label label7;
        private Label label8;
        private PictureBox picIconSeries;
        private Label label9;
        private Label lblAvailSeries;
        private Label lblSelectedSeries;

        #endregion

        #region fields

        /// <summary>
        /// Flag that determines whether to ignore ui event handlers. Usually when setting values 
        /// via code, we don't want the ui handlers to do anything.
        /// </summary>
        bool mBlnLoadingData = false;

        /// <summary>
        /// RP group layout dataset, with tables RP_GROUP and RP_GROUP_PLAN. It is built in Load,
        /// edited in place by the handlers and serialized in Save. It stays null until Load runs.
        /// </summary>
        ScreenDesign mScreenData = null;

        /// <summary>
        /// Series layout dataset, with tables Series_Group and Series_Group_Items. Load, the series
        /// handlers and Save use it the same way as mScreenData.
        /// </summary>
        ScreenDesignSeries mScreenDataSeries = null;

        string[] OrigOrder = new string[4];

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls, fixes the background layouts the editors rely on, and applies user
        /// authorization to the two buttons that open other maintenance screens. Data is not loaded
        /// here; that waits for the Load event.
        /// </summary>
        public SchedulerDesignScreen()
        {
            Logger.Log(101386, "Load Start: " + DateTime.Today.TimeOfDay);
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Layout None keeps the scaled body image at the panel's top-left, so link coordinates
            // saved from mouse clicks line up with the same image pixels later. The icons are
            // centred in their boxes.
            pnlStudyGroupImage.BackgroundImageLayout = ImageLayout.None;
            picIcon.BackgroundImageLayout = ImageLayout.Center;
            picIconSeries.BackgroundImageLayout = ImageLayout.Center;

            //Authorization control setup
            SetControlAuthorization(btnModalities);
            // Only these two buttons carry AccessibleDescription keys. Those keys are the
            // authorization tokens read by SetControlAuthorization.
            SetControlAuthorization(btnSPSDurations);
        }

        /// <summary>
        /// Looks up the current user's level for the control's AccessibleDescription key. Hidden
        /// makes the control invisible. ReadOnly only disables it and leaves its visibility as it
        /// was. Every other level makes it both visible and enabled.
        /// </summary>
        private void SetControlAuthorization(Control c)
        {
            //check authorization levels
            switch ((Velneto.RISr2.r2Common.Login.AuthLevelEnum)Velneto.RISr2.r2Common.Login.AuthorizationManager.GetAuthLevelCurrentUser(c.AccessibleDescription))
            {
                case Velneto.RISr2.r2Common.Login.AuthLevelEnum.Hidden:
                    c.Visible = false;
                    break;
                case Velneto.RISr2.r2Common.Login.AuthLevelEnum.ReadOnly:
                    c.Enabled = false;
                    break;
                default:
                    c.Visible = true;
                    c.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Must override to return an instance of this content area.
        /// This method gets called when the user hits the New/Open tool button, with <paramref name="fileName"/> == null,
        /// if not null, the designer is opening a file/document with the specified file name.
        /// Return new instances of this content area,do not return the same instance that was created in the designer.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public override ContentAreaBase Open(string fileName)
        {
            // A new instance is returned whatever fileName holds. The screen always edits the
            // single pair of configuration files named in Load and Save.
            return new SchedulerDesignScreen();
        }

        /// <summary>
        /// Loads an image file as the selected RP group's button icon. The image is shown at once
        /// and stored in the row as PNG bytes.
        /// </summary>
        private void btnChangeIcon_Click(object sender, System.EventArgs e)
        {
            Logger.Log(101388);
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "PNG|*.png|JPEG|*.jpg|Bitmap|*.bmp|All|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Any readable image is shrunk to a 20x20 thumbnail whatever its aspect ratio.
                    // For example, a 64x32 file is stretched to 20x20.
                    Image img = Image.FromFile(ofd.FileName).GetThumbnailImage(20, 20, null, IntPtr.Zero);
                    picIcon.BackgroundImage = img;

                    DataRow row = GetSelectedRPGroupRow();
                    System.IO.MemoryStream ms = new System.IO.MemoryStream();
                    img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    // The icon is stored as PNG bytes no matter what format was chosen. The
                    // selection handler later decodes these bytes with Image.FromStream.
                    row["Button_Icon"] = ms.ToArray();
                    ms.Close();
                    ms.Dispose();
                    // Any failure from reading the file to writing the row falls through to the
                    // same warning below. That includes having no group selected, which leaves row
                    // null.
                    FireDataChange();
                }
                catch
                {
                    MessageBoxCS.Show("This file type is not supported.", "File type not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Loads a background image for the selected RP group, scales it to fit the panel with its
        /// aspect ratio kept, and stores it as PNG bytes in Body_Image.
        /// </summary>
        private void btnChangeStudyGroupImage_Click(object sender, System.EventArgs e)
        {
            Logger.Log(101389);
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "PNG|*.png|JPEG|*.jpg|Bitmap|*.bmp|All|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The check is on the upper-cased file name ending, so ".png", ".jpg" and
                    // ".bmp" pass while ".jpeg" or any other ending gets the warning.
                    if (ofd.FileName.ToUpper().EndsWith("PNG") || ofd.FileName.ToUpper().EndsWith("JPG") || ofd.FileName.ToUpper().EndsWith("BMP"))
                    {

                        Image img = Image.FromFile(ofd.FileName);
                        // The scale factor first fits the width. If the scaled height would
                        // overflow, the height is fitted instead. With the 197x333 panel, a
                        // 400x300 image gives 197/400 = 0.4925 and a height of 147, so it becomes
                        // 197x147. An 200x800 image would reach 788 high, so the factor becomes
                        // 333/800 = 0.41625 and the result is 83x333.
                        decimal pct = (decimal)pnlStudyGroupImage.Width / (decimal)img.Width;
                        if ((int)(img.Height * pct) > pnlStudyGroupImage.Height)
                        {
                            pct = (decimal)pnlStudyGroupImage.Height / (decimal)img.Height;
                        }
                        // Casting to int truncates, so the scaled size never exceeds the panel.
                        // Link positions are stored in the scaled image's pixels.
                        img = img.GetThumbnailImage((int)(img.Width * pct), (int)(img.Height * pct), null, IntPtr.Zero);
                        pnlStudyGroupImage.BackgroundImage = img;
                        pnlStudyGroupImage.BackgroundImageLayout = ImageLayout.None;

                        DataRow row = GetSelectedRPGroupRow();
                        System.IO.MemoryStream ms = new System.IO.MemoryStream();
                        img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                        // The scaled image is stored, not the original file. The stored bytes
                        // therefore always match what the panel shows.
                        row["Body_Image"] = ms.ToArray();
                        ms.Close();
                        ms.Dispose();
                        FireDataChange();
                    }
                    else
                    {
                        MessageBoxCS.Show("This file type is not supported.", "File type not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch
                {
                    MessageBoxCS.Show("This file type is not supported.", "File type not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void cbxStudyGroups_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Checks the name while typing and copies it into the selected RP_GROUP row. The list text
        /// is refreshed later by the Leave handler.
        /// </summary>
        private void txtButtonDisplayText_TextChanged(object sender, System.EventArgs e)
        {
            Logger.Log(101390);
            // The check runs before the loading guard, so the error indicator also reflects text
            // put into the box by code.
            VerifyRPCode();
            // When the selection handler fills the box, it holds mBlnLoadingData, so loading a row
            // never writes back into it.
            if (lstModalities.SelectedItem == null || mBlnLoadingData)
                return;

            DataRow row = GetSelectedRPGroupRow();
            if (row != null)
                row["Button_Display_Text"] = txtButtonDisplayText.Text;
            FireDataChange();
        }

        /// <summary>
        /// Checks all RP group names for duplicates, then loads the selected group's fields into
        /// the editors. Those fields are text, the show flag, the icon, the background image, the
        /// linked RP codes and the link labels.
        /// </summary>
        private void lstModalities_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Logger.Log(101391);
            string errMsg = "";
            string name1 = "";
            string name2 = "";
            bool flag = false;
            // The list's error is cleared first, so it is shown only while a duplicate still
            // exists.
            errorProvider1.SetError(lstModalities, errMsg);

            // Compares each name with every other name by position, and stops at the first
            // duplicate. For example, with "CT", "MR", "CT", the pair at positions 0 and 2 sets
            // the error "The RP group name CT already exists." If an item is not a DataRow, name1
            // or name2 keeps the previous item's text.
            for (int iter1 = 0; iter1 <= lstModalities.Items.Count - 1; iter1++)
            {
                if ((lstModalities.Items[iter1] is DataRow))
                {
                    DataRow dr = (DataRow)lstModalities.Items[iter1];
                    name1 = dr["Button_Display_Text"].ToString();
                }
                for (int iter2 = 0; iter2 <= lstModalities.Items.Count - 1; iter2++)
                {
                    if ((lstModalities.Items[iter2] is DataRow))
                    {
                        DataRow dr = (DataRow)lstModalities.Items[iter2];
                        name2 = dr["Button_Display_Text"].ToString();
                    }
                    // The non-short-circuit & still requires both conditions. The iter2 != iter1
                    // part keeps an item from matching itself.
                    if (name1.Equals(name2) & iter2 != iter1)
                    {
                        errMsg = string.Format(GUIIntercept.ApplyTranslation("The RP group name {0} already exists.", true), name1);
                        errorProvider1.SetError(lstModalities, errMsg);
                        flag = true;
                    }
                    if (flag == true)
                        break;
                }
                if (flag == true)
                    break;
            }

            // The duplicate check above runs even during loading, but the editors are only filled
            // for a real user selection outside a load.
            if (mBlnLoadingData || lstModalities.SelectedItem == null)
                return;

            // The flag keeps the TextChanged and CheckedChanged handlers from writing these
            // code-set values back into the row.
            mBlnLoadingData = true;
            try
            {
                pnlStudyGroupImage.BackgroundImage = null;
                picIcon.BackgroundImage = null;
                DataRow row = GetSelectedRPGroupRow();
                if (row != null)
                {
                    txtButtonDisplayText.Text = row["Button_Display_Text"].ToString().Trim();
                    // Show_Flag is cast directly to bool, so it must hold a value for every row
                    // that can be selected.
                    chkModalityShowFlag.Checked = (bool)row["Show_Flag"];
                    if (!row.IsNull("Button_Icon"))
                    {
                        // The icon and body image are decoded from the PNG bytes stored by the
                        // load handlers. Both images were cleared just above, so a row without one
                        // shows an empty box.
                        System.IO.MemoryStream ms = new System.IO.MemoryStream((byte[])row["Button_Icon"]);
                        picIcon.BackgroundImage = Image.FromStream(ms);
                        ms.Close();
                        ms.Dispose();
                    }

                    if (!row.IsNull("Body_Image"))
                    {
                        System.IO.MemoryStream ms = new System.IO.MemoryStream((byte[])row["Body_Image"]);
                        pnlStudyGroupImage.BackgroundImage = Image.FromStream(ms);
                        ms.Close();
                        ms.Dispose();
                    }
                    cbxStudyGroups.DropDownStyle = ComboBoxStyle.DropDownList;
                    // The combo box gets only the group's RP codes that are active in the RPCodes
                    // lookup, as GetRPCodesInGroup filters them. Items are shown by their Value
                    // and selected by their Key.
                    cbxStudyGroups.DataSource = AddRemoveRPCodes.GetSelectedRPCodes(GetRPCodesInGroup((decimal)row[mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName]));

                    cbxStudyGroups.DisplayMember = "Value";
                    cbxStudyGroups.ValueMember = "Key";
                    // Rebuilds the link labels for the newly selected group. Without this, the
                    // previous group's links would stay on the panel.
                    RedrawLinks();
                }
            }
            finally
            {
                mBlnLoadingData = false;
            }

        }

        /// <summary>
        /// Moves the selected RP group up one place, then re-runs the text handlers on both swapped
        /// rows so each list entry is rebuilt from its row.
        /// </summary>
        private void btnModalityListUp_Click(object sender, System.EventArgs e)
        {
            Logger.Log(101392);
            // MoveListBoxItem does nothing when the first item is selected or a load is in
            // progress. The refresh below still runs.
            MoveListBoxItem(lstModalities, -1);
            // Briefly selects the item just below the moved one, which is the row it swapped with,
            // and refreshes that entry. Changing the selection also runs the selection handler,
            // which reloads the editors for that row. With a single item this test fails and the
            // method returns.
            if (lstModalities.SelectedIndex < lstModalities.Items.Count - 1)
            {
                lstModalities.SelectedIndex++;
                txtButtonDisplayText_TextChanged(txtButtonDisplayText, null);
                txtButtonDisplayText_Leave(txtButtonDisplayText, null);
            }
            else
                return;

            // Returns the selection to the moved item and refreshes its entry and editors in the
            // same way.
            lstModalities.SelectedIndex--;

            txtButtonDisplayText_TextChanged(txtButtonDisplayText, null);
            txtButtonDisplayText_Leave(txtButtonDisplayText, null);
        }

        /// <summary>
        /// Mirror of the up button. After moving down, the row it swapped with is the one above, so
        /// that is refreshed first and then the moved item is selected again.
        /// </summary>
        private void btnModalityListDown_Click(object sender, System.EventArgs e)
        {
            Logger.Log(101393);
            // Nothing moves when the last item is selected. A move out of range is rejected inside
            // MoveListBoxItem.
            MoveListBoxItem(lstModalities, 1);
            // If the moved item ends at index 0, there is no row above to refresh, so the method
            // returns.
            if (lstModalities.SelectedIndex > 0)
            {
                lstModalities.SelectedIndex--;
                txtButtonDisplayText_TextChanged(txtButtonDisplayText, null);
                txtButtonDisplayText_Leave(txtButtonDisplayText, null);
            }
            else
                return;

            lstModalities.SelectedIndex++;

            txtButtonDisplayText_TextChanged(txtButtonDisplayText, null);
            txtButtonDisplayText_Leave(txtButtonDisplayText, null);
        }

        /// <summary>
        /// Copies the check box into the selected row's Show_Flag. While the selection handler is
        /// setting the box, the change is ignored.
        /// </summary>
        private void chkModalityShowFlag_CheckedChanged(object sender, System.EventArgs e)
        {
            Logger.Log(101394);
            if (lstModalities.SelectedItem == null || mBlnLoadingData)
                return;

            DataRow row = GetSelectedRPGroupRow();
            if (row != null)
                row["Show_Flag"] = chkModalityShowFlag.Checked;
            FireDataChange();

        }
        /// <summary>
        /// Loading of configuration from datastore
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SchedulerDesignScreen_Load(object sender, System.EventArgs e)
        {
            // Reads both layout files, builds the datasets, fills the two group lists in saved
            // order, selects the first entries and translates the captions.
            string xml = null;
            string xmlSeries = null;
            System.Text.Encoding encoding = new UTF8Encoding();
            try
            {
                // The -1 argument is passed through to RISDataStore as given. Any failure to fetch
                // or decode is ignored, leaving xml null so the RP layout starts empty.
                byte[] data = RISDataStore.getInstance().getConfigurationFile("SchedulerDesignScreenData.xml", -1);
                xml = encoding.GetString(data);
            }
            catch
            {

            }
            try
            {
                // The series file is read separately, so a missing series layout does not affect
                // the RP layout. A null result is also treated as no data.
                byte[] data = RISDataStore.getInstance().getConfigurationFile("SchedulerDesignScreenDataSeries.xml", -1);
                if (data != null)
                    xmlSeries = encoding.GetString(data);
            }
            catch
            {

            }


            // Both datasets are always created, so later code can use mScreenData and
            // mScreenDataSeries even when no file was read.
            mScreenData = new ScreenDesign();
            mScreenDataSeries = new ScreenDesignSeries();
            if (!string.IsNullOrEmpty(xml))
            {
                mScreenData.ReadXml(new System.IO.StringReader((xml)));
            }
            if (!string.IsNullOrEmpty(xmlSeries))
                mScreenDataSeries.ReadXml(new System.IO.StringReader((xmlSeries)));

            // While the lists fill, the flag keeps the editors' change handlers from running.
            mBlnLoadingData = true;
            try
            {
                // Select with an empty filter returns every row, sorted by Seq_Number. That number
                // was written from list order by the Persist methods in Save, so the saved order
                // is restored.
                foreach (DataRow dr in mScreenData.Tables["RP_GROUP"].Select("", "Seq_Number"))
                {
                    lstModalities.Items.Add(dr);
                }
                lstModalities.DisplayMember = "Button_Display_Text";
                foreach (DataRow dr in mScreenDataSeries.Series_Group.Select("", "Seq_Number"))
                {
                    lstSeriesGroups.Items.Add(dr);
                }
                lstSeriesGroups.DisplayMember = "Button_Display_Text";
            }
            finally
            {
                mBlnLoadingData = false;
            }
            // Selecting index 0 only fires the selection handler in the normal way, so the handler
            // is also called directly to make sure the editors and links show the first RP group.
            if (lstModalities.Items.Count > 0)
            {
                lstModalities.SelectedIndex = 0;
                // After the load, mBlnLoadingData is false, so this call fills the editors rather
                // than returning early.
                lstModalities_SelectedIndexChanged(null, null);
            }
            if (lstSeriesGroups.Items.Count > 0)
            {
                lstSeriesGroups.SelectedIndex = 0;
            }

            // Captions are translated after the data is loaded. Only control texts change, never
            // row values.
            TranslateForm();
            Logger.Log(101387, "Load End: " + System.DateTime.Today.TimeOfDay);
        }

        /// <summary>
        /// Returns false and writes nothing when a name is duplicated. Otherwise it stamps list
        /// order into Seq_Number, then uploads both datasets under the "ScreenLayout" category, RP
        /// layout first.
        /// </summary>
        public override bool Save()
        {
            Logger.Log(101395);
            // The check may mark lstModalities through errorProvider1, so the user sees the reason
            // the save was refused.
            if (!IsValid())
                return false;
            // Sequence numbers must be written before GetXml, otherwise reordering in the lists
            // would be lost.
            PersistRPGroupLayout();
            PersistSeriesGroupLayout();

            System.Text.Encoding encoding = new UTF8Encoding();
            // GetXml serializes current row values only, and the bytes are UTF-8, matching the
            // decoding in Load.
            byte[] data = encoding.GetBytes(mScreenData.GetXml());
            RISDataStore.getInstance().updateConfigurationFile("SchedulerDesignScreenData.xml", true, data, "ScreenLayout");

            data = encoding.GetBytes(mScreenDataSeries.GetXml());
            RISDataStore.getInstance().updateConfigurationFile("SchedulerDesignScreenDataSeries.xml", true, data, "ScreenLayout");

            return true;

        }
        /// <summary>
        /// Form can only be saved if all group names are unique 
        /// </summary>
        /// <returns></returns>
        private bool IsValid()
        {
            // Compares every pair of RP group names. Each duplicate sets the list's error and
            // marks the result false, and checking goes on to the end. For example, names "CT" and
            // "CT" return false, while "CT" and "MR" return true.
            bool bIsValid = true;
            string errMsg = "";
            string name1 = "";
            string name2 = "";
            string name = "";
            errorProvider1.SetError(lstModalities, errMsg);

            //Validate name against list first
            for (int iter1 = 0; iter1 <= lstModalities.Items.Count - 1; iter1++)
            {
                if ((lstModalities.Items[iter1] is DataRow))
                {
                    DataRow dr = (DataRow)lstModalities.Items[iter1];
                    name = dr["Button_Display_Text"].ToString();
                }
                for (int iter2 = 0; iter2 <= lstModalities.Items.Count - 1; iter2++)
                {
                    if ((lstModalities.Items[iter1] is DataRow))
                    {
                        DataRow dr = (DataRow)lstModalities.Items[iter2];
                        name2 = dr["Button_Display_Text"].ToString();
                    }
                    if (name.Equals(name2) & iter2 != iter1)
                    {
                        errMsg = GUIIntercept.ApplyTranslation("The Study group set name already exists.", true);
                        errorProvider1.SetError(lstModalities, errMsg);
                        bIsValid = false;
                    }
                }
            }
            return bIsValid;
        }

        /// <summary>
        /// Writes each RP group's 1-based position in lstModalities into its Seq_Number. For
        /// example, a list showing MR then CT gives MR 1 and CT 2, which Load's sort restores.
        /// </summary>
        private void PersistRPGroupLayout()
        {
            int i = 0;
            foreach (DataRow item in lstModalities.Items)
            {
                i++;
                DataRow dr = item;

                if ((dr != null))
                {
                    // Only rows with a non-empty RP_GROUP_KEY are numbered. A skipped row still
                    // advances i, so gaps can appear in the numbering.
                    if (dr["RP_GROUP_KEY"].ToString().Length > 0)
                    {
                        dr["Seq_Number"] = i;
                    }
                }
            }
        }
        #region Support methods
        /// <summary>
        /// Moves a listbox item up or down in the list
        /// </summary>
        /// <param name="lb"></param>
        /// <param name="direction"></param>
        private void MoveListBoxItem(ListBox lb, int direction)
        {
            // Moves the selected item by direction places, where -1 is up and +1 is down. Nothing
            // happens when there is no selection or a load is in progress.
            if (lb.SelectedItem == null || mBlnLoadingData)
                return;

            // Checking selected item
            int newIndex = lb.SelectedIndex;
            newIndex += direction;
            // A move past either end is ignored before any data change is raised. For example, the
            // last of 4 items moved down gives index 4, which is not less than 4, so nothing
            // moves.
            if (newIndex >= lb.Items.Count || newIndex < 0) // Check out of bounds
                return;
            // The change is raised before the move. Reordering alters no row values; the order is
            // only written to Seq_Number on Save.
            FireDataChange();
            // Remove and Insert change the selection, so the flag keeps the selection handlers
            // from reloading the editors part-way through the move.
            mBlnLoadingData = true;
            try
            {
                object selected = lb.SelectedItem;
                // Removing removable element
                lb.Items.Remove(selected);
                // Insert it in new position
                lb.Items.Insert(newIndex, selected);
                // The same object is selected again at its new index, so the selection follows the
                // moved item.
                lb.SelectedItem = selected;
            }
            finally
            {
                mBlnLoadingData = false;
            }
        }

        /// <summary>
        /// Finds the RP_GROUP row for the selected list item by querying RP_GROUP on that item's
        /// RP_GROUP_KEY. It returns null when nothing is selected or no row matches.
        /// </summary>
        private DataRow GetSelectedRPGroupRow()
        {
            if (lstModalities.SelectedItem == null)
                return null;
            string groupKey = "";

            DataRow[] rows;
            if (lstModalities.SelectedItem is DataRow)
            {
                DataRow dr = (DataRow)lstModalities.SelectedItem;
                groupKey = dr["RP_GROUP_KEY"].ToString();
            }
            // The key is put straight into the filter text, so it must be numeric for the
            // expression to parse.
            rows = mScreenData.RP_GROUP.Select("RP_GROUP_KEY = " + groupKey);
            if (rows == null || rows.Length == 0)
            {
                return null;
            }
            return rows[0];
        }

        #endregion

        /// <summary>
        /// After confirmation, deletes the selected RP group and all its RP_GROUP_PLAN rows, clears
        /// the RP code combo box and removes the item from the list. It then selects a neighbouring
        /// group.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            Logger.Log(101396);
            if (lstModalities.SelectedIndex > -1)
            {
                DialogResult dr = MessageBoxCS.Show("Are you sure you want to remove the selected study group set?", "Delete study group set", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (!dr.Equals(DialogResult.Yes))
                    return;
            }


            //remove selected modality from list
            int index = lstModalities.SelectedIndex;
            if (lstModalities.SelectedIndex > -1)
            {
                DataRow dr = GetSelectedRPGroupRow();
                // The plan rows are deleted first, so no link rows remain that point to the
                // deleted group.
                DataRow[] dra = mScreenData.RP_GROUP_PLAN.Select(mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName + " = " + dr[mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName].ToString());
                foreach (DataRow drtemp in dra)
                    drtemp.Delete();
                // Delete marks the rows as deleted. GetXml in Save leaves deleted rows out, so
                // they disappear from the saved layout.
                dr.Delete();
                cbxStudyGroups.DataSource = null;
                cbxStudyGroups.Items.Clear();
                lstModalities.Items.RemoveAt(lstModalities.SelectedIndex);
                // After the removal, Count is at least index, so the choice depends on index.
                // Removing index 2 selects index 1. Removing index 0 selects the new first item if
                // any remain; otherwise nothing is selected and the editors keep their last
                // values.
                if (lstModalities.Items.Count >= index && index > 0)
                {
                    lstModalities.SelectedIndex = index - 1;
                    lstModalities_SelectedIndexChanged(lstModalities, null);
                }
                else if (lstModalities.Items.Count > 0)
                {
                    lstModalities.SelectedIndex = 0;
                    lstModalities_SelectedIndexChanged(lstModalities, null);
                }
                // Rebuilds the links for whatever is now selected, or clears the panel when the
                // list is empty.
                RedrawLinks();
            }
            FireDataChange();
        }

        /// <summary>
        /// Asks for a name, then adds a new RP_GROUP row with that display text, selects it and
        /// fills the editors. If a list entry already matches, it selects that entry instead.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            Logger.Log(101397);
            //show new rp code dialog
            FrmNewDataWindow form = new FrmNewDataWindow();
            form.AcceptsAmpersands = true;
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.mNewComponentTypeName = "Study group set";
            for (int iter1 = 0; iter1 <= lstModalities.Items.Count - 1; iter1++)
            {
                // The dialog gets the existing names lowercased and with ampersands removed, so
                // "Head & Neck" is passed as "head  neck".
                form.CurrentModalities.Add((((DataRow)lstModalities.Items[iter1])["Button_Display_Text"].ToString().ToLower().Replace("&", "")));
            }
            if (form.ShowDialog() == DialogResult.OK)
            {
                for (int iter1 = 0; iter1 <= lstModalities.Items.Count - 1; iter1++)
                {
                    // Compares each entry's string form against the trimmed name followed by a
                    // space. On a match, it selects that entry and stops without adding.
                    if (lstModalities.Items[iter1].ToString().StartsWith(form.txtDataWindowName.Text.Trim() + " "))
                    {
                        MessageBoxCS.Show("Study group set name already exists.", "Existing Study group set");
                        lstModalities.SelectedIndex = iter1;
                        FireDataChange();
                        return;
                    }
                }

                string name = form.txtDataWindowName.Text.Trim();
                //Implement logic for adding 'new component' name to the list and making it 'selected'.
                ScreenDesign.RP_GROUPRow dr = mScreenData.RP_GROUP.NewRP_GROUPRow();
                dr.Button_Display_Text = name;
                // The row is added to the table before the list, so GetSelectedRPGroupRow can find
                // it by key once it is selected.
                mScreenData.RP_GROUP.AddRP_GROUPRow(dr);
                lstModalities.Items.Add(dr);
                // Selecting the new last item and running the handlers fills the editors and
                // rebuilds the list entry from the row.
                lstModalities.SelectedIndex = lstModalities.Items.Count - 1;
                lstModalities_SelectedIndexChanged(lstModalities, null);
                // Run directly, these handlers check the new name, write the text box back into
                // the row and rebuild the list entry.
                txtButtonDisplayText_TextChanged(txtButtonDisplayText, null);
                txtButtonDisplayText_Leave(txtButtonDisplayText, null);
            }
            FireDataChange();
        }

        /// <summary>
        /// Sets an error on the RP group name box when the trimmed text fails the pattern, or when
        /// another entry's string form begins with the text and a space.
        /// </summary>
        private void VerifyRPCode()
        {
            string errMsg = "";
            errorProvider1.SetError(txtButtonDisplayText, errMsg);
            // The first character may not be a digit, a period or any listed symbol. Later
            // characters may be digits but not a period or those symbols. Letters, spaces inside
            // the name, hyphens and ampersands pass. For example, "CT Head" matches, while "3D"
            // and "a.b" fail. At least one character is required, so a blank box fails.
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"^([^0-9\.!@#$%\^*()\?;:<>=+\\{}\[\]\~\`/][^!@#$%\^*()\?;:<>=+\\{}\[\]\~\`/\.]*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!rx.IsMatch(txtButtonDisplayText.Text.Trim()))
            {
                errMsg = GUIIntercept.ApplyTranslation("Name must begin with a letter and can only contain letters and numbers.", true);
                errorProvider1.SetError(txtButtonDisplayText, errMsg);
            }
            else
            {
                //Validate name against list first
                for (int iter1 = 0; iter1 <= lstModalities.Items.Count - 1; iter1++)
                {
                    // The selected entry is excluded, so a group is never flagged against itself.
                    if (lstModalities.Items[iter1].ToString().StartsWith(txtButtonDisplayText.Text.Trim() + " ") && lstModalities.SelectedIndex != iter1)
                    {
                        errMsg = GUIIntercept.ApplyTranslation("Study group set name already exists.", true);
                        errorProvider1.SetError(txtButtonDisplayText, errMsg);
                    }
                }
            }

        }

        /// <summary>
        /// Same name rule as VerifyRPCode, applied to the series name box and the lstSeriesGroups
        /// entries.
        /// </summary>
        private void VerifySeries()
        {
            string errMsg = "";
            errorProvider1.SetError(txtButtonDisplayTextSeries, errMsg);
            System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(@"^([^0-9\.!@#$%\^*()\?;:<>=+\\{}\[\]\~\`/][^!@#$%\^*()\?;:<>=+\\{}\[\]\~\`/\.]*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!rx.IsMatch(txtButtonDisplayTextSeries.Text.Trim()))
            {
                errMsg = GUIIntercept.ApplyTranslation("Name must begin with a letter and can only contain letters and numbers.", true);
                errorProvider1.SetError(txtButtonDisplayTextSeries, errMsg);
            }
            else
            {
                //Validate name against list first
                for (int iter1 = 0; iter1 <= lstSeriesGroups.Items.Count - 1; iter1++)
                {
                    if (lstSeriesGroups.Items[iter1].ToString().StartsWith(txtButtonDisplayTextSeries.Text.Trim() + " ") && lstSeriesGroups.SelectedIndex != iter1)
                    {
                        errMsg = GUIIntercept.ApplyTranslation("Study group set name already exists.", true);
                        errorProvider1.SetError(txtButtonDisplayTextSeries, errMsg);
                    }
                }
            }

        }

        /// <summary>
        /// When the name box loses focus, the selected RP group's list entry is replaced with its
        /// own row in the same place, so the list shows the current Button_Display_Text.
        /// </summary>
        private void txtButtonDisplayText_Leave(object sender, EventArgs e)
        {
            Logger.Log(101398);
            //trigger update of sequence, after text has been set
            DataRow dr = GetSelectedRPGroupRow();
            if (dr == null)
                return;

            mBlnLoadingData = true;
            try
            {
                int index = lstModalities.SelectedIndex;
                // Remove and Insert run while mBlnLoadingData is set, so the selection handler
                // does not reload the editors from the row halfway through.
                lstModalities.Items.RemoveAt(index);
                lstModalities.Items.Insert(index, dr);
                lstModalities.SelectedIndex = index;
            }
            finally
            {
                mBlnLoadingData = false;
            }
        }

        /// <summary>
        /// Returns the RP_CODE_KEY values in the group's plan whose code is active ('Y') in the
        /// RPCodes lookup table. For example, plan rows for codes 10 and 11, where 11 is inactive,
        /// give [10]. A group with no plan rows gives an empty list.
        /// </summary>
        private List<decimal> GetRPCodesInGroup(decimal groupKey)
        {
            List<decimal> rpCodes = new List<decimal>();

            ScreenDesign.RP_GROUP_PLANRow[] rows = (ScreenDesign.RP_GROUP_PLANRow[])mScreenData.RP_GROUP_PLAN.Select(string.Format("{0} = {1}", mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName, groupKey));
            RPCodes rpLookup = (RPCodes)RISDataStore.getInstance().getLookupTable("RPCodes");
            foreach (ScreenDesign.RP_GROUP_PLANRow row in rows)
            {
                // An RP code missing from the lookup table counts the same as an inactive one and
                // is left out.
                DataRow[] rpRows = rpLookup.RP_CODE.Select(string.Format("{0} = {1} AND Active = 'Y'", rpLookup.RP_CODE.RP_CODE_KEYColumn.ColumnName, row.RP_CODE_KEY));
                if (rpRows.Length > 0)
                {
                    rpCodes.Add(row.RP_CODE_KEY);
                }
            }
            return rpCodes;
        }

        /// <summary>
        /// Opens the RP code picker with the group's active codes. On OK, it rebuilds the group's
        /// plan rows from the chosen codes. A row for a code that was already linked keeps its
        /// stored link position, font and colour.
        /// </summary>
        private void btnEditRPCodeList_Click(object sender, EventArgs e)
        {
            Logger.Log(101399);
            AddRemoveRPCodes diag = new AddRemoveRPCodes();
            DataRow dr = GetSelectedRPGroupRow();
            if (dr == null)
                return;

            // The picker starts with active codes only, so plan rows for inactive codes are
            // dropped on OK unless the picker returns their keys.
            diag.SelectedRpCodes = GetRPCodesInGroup((decimal)dr[mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName]); ;
            if (diag.ShowDialog() == DialogResult.OK)
            {
                //build out new plan for selected group. Something of a hack, don't want to do delete/inserts for non-selected codes. 
                DataTable copy = mScreenData.RP_GROUP_PLAN.Copy();
                // The group key is read before its plan rows are deleted. The copy taken just
                // above keeps their old values for reuse below.
                decimal groupKey = (decimal)dr[mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName];

                // All plan rows of this group are deleted. Rows for other groups are left as they
                // are.
                foreach (DataRow row in mScreenData.RP_GROUP_PLAN.Select(mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName + " = " + groupKey))
                {
                    row.Delete();
                }

                // AcceptChanges commits the whole dataset, so the deleted rows leave the table and
                // every other pending row change becomes Unchanged.
                mScreenData.AcceptChanges();
                mScreenData.RP_GROUP_PLAN.BeginLoadData();
                foreach (decimal decRPCodeKey in diag.SelectedRpCodes)
                {
                    // Looks in the snapshot for this group's old row for the code, so X_POS,
                    // Y_POS, FontData and ForeColor can be kept.
                    DataRow[] existRows = copy.Select(mScreenData.RP_GROUP_PLAN.RP_CODE_KEYColumn.ColumnName + " = " + decRPCodeKey + " and " + mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName + " = " + groupKey);
                    if (existRows != null && existRows.Length > 0)
                    {
                        // LoadDataRow with acceptChanges true adds the old values back as an
                        // unchanged row.
                        mScreenData.RP_GROUP_PLAN.LoadDataRow(existRows[0].ItemArray, true);
                    }
                    else
                    {
                        // A code that was not linked before gets a new plan row with no position,
                        // so RedrawLinks shows no label for it until it is placed.
                        ScreenDesign.RP_GROUP_PLANRow rp = mScreenData.RP_GROUP_PLAN.NewRP_GROUP_PLANRow();
                        rp.RP_CODE_KEY = decRPCodeKey;
                        rp.RP_GROUP_KEY = (decimal)dr[mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName];
                        mScreenData.RP_GROUP_PLAN.AddRP_GROUP_PLANRow(rp);
                    }
                }
                mScreenData.RP_GROUP_PLAN.EndLoadData();
                // The combo box is bound to the picker's selection directly rather than being
                // filtered again by GetRPCodesInGroup.
                cbxStudyGroups.DataSource = AddRemoveRPCodes.GetSelectedRPCodes(diag.SelectedRpCodes);
                cbxStudyGroups.DisplayMember = "Value";
                cbxStudyGroups.ValueMember = "Key";
                FireDataChange();
                RedrawLinks();
            }
        }

        /// <summary>
        /// Places the code selected in the combo box at the clicked point on the background panel.
        /// It stores the panel-relative X/Y in that code's plan row and redraws the links.
        /// </summary>
        private void pnlStudyGroupImage_MouseClick(object sender, MouseEventArgs e)
        {
            Logger.Log(101400);
            if (cbxStudyGroups.SelectedItem == null)
                return;

            DataRow dr = GetSelectedRPGroupRow();
            // The selected combo value is the RP code key, which is combined with the group key to
            // find the single plan row for this pair.
            string key = cbxStudyGroups.SelectedValue.ToString();

            DataRow[] rows = mScreenData.RP_GROUP_PLAN.Select(mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName + " = " + dr[mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName] + " AND " + mScreenData.RP_GROUP_PLAN.RP_CODE_KEYColumn.ColumnName + " = " + key);
            // Clicks on an existing link label go to that label, not the panel. This position
            // therefore always comes from clicking the image area itself.
            rows[0]["X_POS"] = e.X;
            rows[0]["Y_POS"] = e.Y;
            RedrawLinks();
            FireDataChange();
        }

        /// <summary>
        /// Deserialization binder for stored link fonts. It maps only the Font, FontStyle and
        /// GraphicsUnit type names. Any other type in the data throws, so decoding stops.
        /// </summary>
        private sealed class FontBinder : System.Runtime.Serialization.SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Font).FullName)
                    return typeof(Font);
                if (typeName == typeof(FontStyle).FullName)
                    return typeof(FontStyle);
                if (typeName == typeof(GraphicsUnit).FullName)
                    return typeof(GraphicsUnit);
                // The exception raised here is caught in RedrawLinks, which then leaves the
                // label's default font in place.
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in font data: " + typeName);
            }
        }

        /// <summary>
        /// Disposes the panel's current labels and adds one LinkLabel for each positioned, active
        /// RP code of the selected group. Labels get letter prefixes in plan-row order when the
        /// configuration enables them.
        /// </summary>
        private void RedrawLinks()
        {
            // The old labels are disposed, not just removed, because this runs on every selection,
            // edit and click.
            ControlHelper.ClearControlsWithDispose(pnlStudyGroupImage.Controls);
            // The panel font is reset to its parent's each time, so a font chosen for another
            // group does not carry over to the panel.
            pnlStudyGroupImage.Font = pnlStudyGroupImage.Parent.Font;
            DataRow grpRow = GetSelectedRPGroupRow();
            if (grpRow != null)
            {
                RPCodes rpLookup = (RPCodes)RISDataStore.getInstance().getLookupTable("RPCodes");
                DataRow[] rows = mScreenData.RP_GROUP_PLAN.Select(mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName + " = " + grpRow[mScreenData.RP_GROUP_PLAN.RP_GROUP_KEYColumn.ColumnName]);
                // Letters advance for every active plan row, placed or not, but inactive codes
                // skip ahead before the increment. For example, with active rows r1 unplaced, r2
                // and r3 placed, the labels read "B" and "C".
                char c = 'A';
                foreach (ScreenDesign.RP_GROUP_PLANRow dr in rows)
                {
                    RPCodes.RP_CODERow[] rpRows = (RPCodes.RP_CODERow[])rpLookup.RP_CODE.Select(string.Format("{0} = {1} AND Active= 'Y'", rpLookup.RP_CODE.RP_CODE_KEYColumn.ColumnName, dr.RP_CODE_KEY));
                    // An inactive or missing code takes no letter and draws no label.
                    if (rpRows.Length == 0)
                    { continue; }

                    // Rows whose position was cleared by Remove Link hold -100, not null. They
                    // still get a label, placed outside the panel's visible area.
                    if (!dr.IsNull("X_POS"))
                    {
                        LinkLabel ll = new LinkLabel();
                        ll.Tag = dr;
                        if (!dr.IsFontDataNull())
                        {
                            System.IO.MemoryStream ms = new System.IO.MemoryStream(dr.FontData);
                            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                            // The binder limits the stream to font-related types. If
                            // deserialization fails, only a console message is written and the
                            // label keeps its default font.
                            formatter.Binder = new FontBinder();
                            ms.Position = 0;
                            try
                            {
                                Font myFont = (Font)formatter.Deserialize(ms);
                                ll.Font = myFont;
                            }
                            catch
                            {
                                // The colour below is applied even when the font fails to decode.
                                Console.WriteLine("Font data for RP Link is invalid");
                            }
                            ms.Close();
                            ms.Dispose();

                            // ForeColor holds Color.ToArgb as a decimal string, written by the
                            // font button. For example, opaque red is stored as "-65536" and
                            // parsed back here. The colour is only applied when FontData is
                            // present, because both are written together.
                            ll.ForeColor = Color.FromArgb(int.Parse(dr.ForeColor));
                            ll.LinkColor = ll.ForeColor;
                        }
                        // After 'Z' (the 27th active code), or when the prefix option is off, the
                        // label is just two spaces. It still shows as a clickable area.
                        if ((c > 'Z') || ((!((SystemConfiguration)GUIConfiguration.getInstance()).IsScheduleProcedurePickerAbc123PrefixsEnabled)))
                        {
                            ll.Text = "  ";
                        }
                        else
                        {
                            ll.Text = "  " + c.ToString() + "  ";
                        }
                        // The position is stored panel-relative, so the label appears where the
                        // user clicked, over the scaled background image.
                        ll.Location = new Point(int.Parse(dr["X_POS"].ToString()), int.Parse(dr["Y_POS"].ToString()));
                        ll.BackColor = Color.Transparent;
                        ll.AutoSize = true;
                        ll.MouseEnter += new EventHandler(ll_MouseEnter);
                        ll.MouseLeave += new EventHandler(ll_MouseLeave);
                        pnlStudyGroupImage.Controls.Add(ll);
                    }
                    // The letter advances whether or not this row was drawn, so letters stay tied
                    // to the plan-row order.
                    c++;
                }
            }
        }

        private void ll_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Attaches the Remove Link menu to the hovered label and records that label in the menu
        /// item's Tag. The menu handler reads the Tag to know which link to remove.
        /// </summary>
        private void ll_MouseEnter(object sender, EventArgs e)
        {
            Control ll = sender as Control;
            ll.ContextMenuStrip = contextMenuStrip1;
            // Only one label can be the target at a time. The last label hovered is the one
            // removed.
            removeLinkToolStripMenuItem.Tag = ll;

        }

        /// <summary>
        /// Any edit in the box wired to this handler only raises a data change. No row is written.
        /// </summary>
        private void txtPCodeFormat_TextChanged(object sender, EventArgs e)
        {
            FireDataChange();
        }

        /// <summary>
        /// Opens the SPS code maintenance screen in the main shell. This button is subject to
        /// SetControlAuthorization.
        /// </summary>
        private void btnSPSDurations_Click(object sender, EventArgs e)
        {
            Logger.Log(101401);
            MainShell.FindInstance(null).DoOpen(new SPSCodeMaint(), null);
        }

        /// <summary>
        /// Opens the modality maintenance screen in the main shell. Like the SPS button, it may be
        /// hidden or disabled by authorization.
        /// </summary>
        private void btnModalities_Click(object sender, EventArgs e)
        {
            Logger.Log(101402);
            MainShell.FindInstance(null).DoOpen(new ModalityMaintenanceForm(), null);
        }

        /// <summary>
        /// After confirmation, clears the background image from the panel and from the selected
        /// group's Body_Image. The existing link positions are left as they are.
        /// </summary>
        private void btnRemoveRPImage_Click(object sender, EventArgs e)
        {
            Logger.Log(101403);
            if (MessageBoxCS.Show("Are you sure you want to delete the background image?", "Delete image", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                pnlStudyGroupImage.BackgroundImage = null;
                DataRow row = GetSelectedRPGroupRow();
                if (row != null)
                    row["Body_Image"] = null;
                FireDataChange();
            }
        }

        /// <summary>
        /// After confirmation, clears the RP group icon from the picture box and from Button_Icon.
        /// </summary>
        private void btnRemoveIcon_Click(object sender, EventArgs e)
        {
            Logger.Log(101404);
            if (MessageBoxCS.Show("Are you sure you want to delete the selected icon?", "Delete icon", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                picIcon.BackgroundImage = null;
                DataRow row = GetSelectedRPGroupRow();
                if (row != null)
                    row["Button_Icon"] = null;
                FireDataChange();
            }
        }

        /// <summary>
        /// Removes the label stored in the menu item's Tag. It moves that row's position to
        /// -100,-100 instead of clearing it, then disposes the label.
        /// </summary>
        private void removeLinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Logger.Log(101405);
            ToolStripMenuItem mi = sender as ToolStripMenuItem;
            LinkLabel ctl = mi.Tag as LinkLabel;
            if (ctl != null)
            {
                if (ctl.Parent != null)
                {
                    DataRow dr = ctl.Tag as DataRow;
                    // The plan row keeps its font and colour. Clicking the panel with this code
                    // selected gives it a real position again.
                    dr["X_POS"] = -100;
                    dr["Y_POS"] = -100;

                    ctl.Parent.Controls.Remove(ctl);
                    ctl.Dispose();
                }
            }
            FireDataChange();
        }

        /// <summary>
        /// Lets the user pick a link font and colour for the selected RP group. The choice is
        /// applied to the visible labels and stored in every plan row of the group.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Logger.Log(101406);
            DataRow groupRow = GetSelectedRPGroupRow();
            if (groupRow == null)
                return;
            FontDialog fd = new FontDialog();
            fd.ShowColor = true;
            // The dialog starts from the first label's font and colour. Without labels it starts
            // from the panel font and the dialog's default colour.
            if (pnlStudyGroupImage.Controls.Count > 0)
            {
                fd.Color = pnlStudyGroupImage.Controls[0].ForeColor;
                fd.Font = pnlStudyGroupImage.Controls[0].Font;
            }
            else
            {
                fd.Font = pnlStudyGroupImage.Font;
            }
            if (fd.ShowDialog() == DialogResult.OK)
            {
                pnlStudyGroupImage.Font = fd.Font;
                pnlStudyGroupImage.ForeColor = fd.Color;
                // Every child of the panel is cast to LinkLabel. RedrawLinks adds only LinkLabels
                // there.
                foreach (Control ctl in pnlStudyGroupImage.Controls)
                {
                    ctl.Font = fd.Font;
                    ((LinkLabel)ctl).LinkColor = fd.Color;
                    ctl.ForeColor = fd.Color;
                }
                //turn the font into a byte array
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                // The font is serialized in the binary format that RedrawLinks reads back through
                // FontBinder.
                formatter.Serialize(ms, fd.Font);
                byte[] data = ms.ToArray();

                decimal grpKey = (decimal)groupRow["RP_GROUP_KEY"];
                // All plan rows of the group get the same font bytes and colour, including rows
                // not yet placed, so every later label for the group looks the same.
                foreach (ScreenDesign.RP_GROUP_PLANRow row in mScreenData.RP_GROUP_PLAN.Select("RP_GROUP_KEY = " + grpKey))
                {
                    row.FontData = data;
                    // The colour is stored as a signed ARGB integer in text form. For example,
                    // opaque red is stored as "-65536".
                    row.ForeColor = fd.Color.ToArgb().ToString();
                }
                ms.Close();
                ms.Dispose();
                FireDataChange();
            }
        }

        /// <summary>
        /// Exports the RP group icon as a PNG named after the display text. It does nothing when no
        /// icon is shown.
        /// </summary>
        private void saveIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (picIcon.BackgroundImage == null)
                return;

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "PNG|*.png";
            // Spaces become underscores and ampersands are removed, so "Head & Neck" suggests
            // "Head__Neck.png".
            sfd.FileName = txtButtonDisplayText.Text.Replace(' ', '_').Replace("&", "").Trim() + ".png";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string file = sfd.FileName;

                picIcon.BackgroundImage.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>
        /// Exports the background image as PNG using the same naming rule with a "_bg" suffix. It
        /// does nothing when no image is shown.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (pnlStudyGroupImage.BackgroundImage == null)
                return;

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "PNG|*.png";
            // For example, "Head & Neck" suggests "Head__Neck_bg.png".
            sfd.FileName = txtButtonDisplayText.Text.Replace(' ', '_').Replace("&", "").Trim() + "_bg.png";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                string file = sfd.FileName;

                pnlStudyGroupImage.BackgroundImage.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>
        /// Apply translations to the form control captions. This is done in code behind to prevent
        /// runtime load of the Translation dataset.
        /// </summary>
        private void TranslateForm()
        {
            // Each caption is replaced by its translation through GUIIntercept. The RP section
            // passes true, and the series section uses the single-argument overload.
            this.btnAdd.Text = GUIIntercept.ApplyTranslation(this.btnAdd.Text, true);
            this.btnChangeIcon.Text = GUIIntercept.ApplyTranslation(this.btnChangeIcon.Text, true);
            this.btnChangeStudyGroupImage.Text = GUIIntercept.ApplyTranslation(this.btnChangeStudyGroupImage.Text, true);
            this.btnEditRPCodeList.Text = GUIIntercept.ApplyTranslation(this.btnEditRPCodeList.Text, true);
            this.btnModalities.Text = GUIIntercept.ApplyTranslation(this.btnModalities.Text, true);
            this.btnRemove.Text = GUIIntercept.ApplyTranslation(this.btnRemove.Text, true);
            this.btnRemoveIcon.Text = GUIIntercept.ApplyTranslation(this.btnRemoveIcon.Text, true);
            this.btnRemoveRPImage.Text = GUIIntercept.ApplyTranslation(this.btnRemoveRPImage.Text, true);
            this.btnSPSDurations.Text = GUIIntercept.ApplyTranslation(this.btnSPSDurations.Text, true);
            this.button1.Text = GUIIntercept.ApplyTranslation(this.button1.Text, true);

            this.chkModalityShowFlag.Text = GUIIntercept.ApplyTranslation(this.chkModalityShowFlag.Text, true);

            this.label1.Text = GUIIntercept.ApplyTranslation(this.label1.Text, true);
            this.label2.Text = GUIIntercept.ApplyTranslation(this.label2.Text, true);
            this.label3.Text = GUIIntercept.ApplyTranslation(this.label3.Text, true);
            this.label4.Text = GUIIntercept.ApplyTranslation(this.label4.Text, true);
            this.label5.Text = GUIIntercept.ApplyTranslation(this.label5.Text, true);
            this.label6.Text = GUIIntercept.ApplyTranslation(this.label6.Text, true);

            this.removeLinkToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(this.removeLinkToolStripMenuItem.Text, true);
            this.saveIconToolStripMenuItem.Text = GUIIntercept.ApplyTranslation(this.saveIconToolStripMenuItem.Text, true);
            this.toolStripMenuItem1.Text = GUIIntercept.ApplyTranslation(this.toolStripMenuItem1.Text, true);
            this.ultraGroupBox2.Text = GUIIntercept.ApplyTranslation(this.ultraGroupBox2.Text, true);

            ugbSeriesBox.Text = GUIIntercept.ApplyTranslation(ugbSeriesBox.Text);
            label9.Text = GUIIntercept.ApplyTranslation(label9.Text);
            label8.Text = GUIIntercept.ApplyTranslation(label8.Text);
            label7.Text = GUIIntercept.ApplyTranslation(label7.Text);
            lblAvailSeries.Text = GUIIntercept.ApplyTranslation(lblAvailSeries.Text);
            lblSelectedSeries.Text = GUIIntercept.ApplyTranslation(lblSelectedSeries.Text);

            btnSeriesNew.Text = GUIIntercept.ApplyTranslation(btnSeriesNew.Text);
            btnSeriesDelete.Text = GUIIntercept.ApplyTranslation(btnSeriesDelete.Text);
            btnLoadIconSeries.Text = GUIIntercept.ApplyTranslation(btnLoadIconSeries.Text);
            btnRemoveIconSeries.Text = GUIIntercept.ApplyTranslation(btnRemoveIconSeries.Text);
        }


        /// <summary>
        /// Loads the STUDY_SERIES lookup table and binds the available list to all of its rows by
        /// description, with no version or group filtering.
        /// </summary>
        private void LoadSeriesList()
        {
            StudySeries seriesLookup = new StudySeries();
            RISDataStore.getInstance().loadLookupTable(seriesLookup);
            lstAvailableSeries.DataSource = seriesLookup.STUDY_SERIES;
            lstAvailableSeries.DisplayMember = seriesLookup.STUDY_SERIES.DESCRIPTIONColumn.ColumnName;
        }

        /// <summary>
        /// Asks for a name for a new series group, adds a Series_Group row with that display text,
        /// and selects it in lstSeriesGroups. The dialog is given the lstModalities names, and the
        /// same list is checked for an existing entry.
        /// </summary>
        private void btnSeriesNew_Click(object sender, EventArgs e)
        {
            //show new rp code dialog
            FrmNewDataWindow form = new FrmNewDataWindow();
            form.AcceptsAmpersands = true;
            form.StartPosition = FormStartPosition.CenterParent;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.mNewComponentTypeName = "Series group set";
            for (int iter1 = 0; iter1 <= lstModalities.Items.Count - 1; iter1++)
            {
                form.CurrentModalities.Add((((DataRow)lstModalities.Items[iter1])["Button_Display_Text"].ToString().ToLower().Replace("&", "")));
            }
            if (form.ShowDialog() == DialogResult.OK)
            {
                for (int iter1 = 0; iter1 <= lstModalities.Items.Count - 1; iter1++)
                {
                    if (lstModalities.Items[iter1].ToString().StartsWith(form.txtDataWindowName.Text.Trim() + " "))
                    {
                        MessageBoxCS.Show("Series group set name already exists.", "Existing Study group set");
                        lstModalities.SelectedIndex = iter1;
                        FireDataChange();
                        return;
                    }
                }
                string name = form.txtDataWindowName.Text.Trim();
                //Implement logic for adding 'new component' name to the list and making it 'selected'.
                ScreenDesignSeries.Series_GroupRow dr = mScreenDataSeries.Series_Group.NewSeries_GroupRow();
                dr.Button_Display_Text = name;
                // The row is added to Series_Group before the list, and the selection handler
                // fills the editors from it directly.
                mScreenDataSeries.Series_Group.AddSeries_GroupRow(dr);
                lstSeriesGroups.Items.Add(dr);
                lstSeriesGroups.SelectedIndex = lstSeriesGroups.Items.Count - 1;
                lstSeriesGroups_SelectedIndexChanged(lstSeriesGroups, null);
            }
            FireDataChange();
        }

        /// <summary>
        /// Fills the series editors from the selected Series_Group row: name, icon, linked series
        /// and the series still available to add. With no selection, the editors are cleared.
        /// </summary>
        private void lstSeriesGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            Logger.Log(123465);
            try
            {
                picIconSeries.BackgroundImage = null;
                ScreenDesignSeries.Series_GroupRow dr = GetSelectedSGGroupRow();
                if (dr != null)
                {
                    txtButtonDisplayTextSeries.Text = dr.Button_Display_Text.Trim();
                    if (!dr.IsNull("Button_Icon"))
                    {
                        System.IO.MemoryStream ms = new System.IO.MemoryStream(dr.Button_Icon);
                        picIconSeries.BackgroundImage = Image.FromStream(ms);
                        ms.Close();
                        ms.Dispose();
                    }
                    // The group's items are found by Series_Group_Key. Each item's Series_Key
                    // refers to STUDY_SERIES_KEY in the lookup table.
                    ScreenDesignSeries.Series_Group_ItemsRow[] Series = (ScreenDesignSeries.Series_Group_ItemsRow[])mScreenDataSeries.Series_Group_Items.Select(mScreenDataSeries.Series_Group_Items.Series_Group_KeyColumn.ColumnName + " = " + dr.Series_Group_Key);
                    StudySeries SeriesList = new StudySeries();
                    // A fresh copy of the lookup table is loaded on every selection change. The
                    // list items are rows of that copy.
                    RISDataStore.getInstance().loadLookupTable(SeriesList);

                    lstSelectedSeries.Items.Clear();
                    foreach (ScreenDesignSeries.Series_Group_ItemsRow doctype in Series)
                    {
                        // Items are matched to lookup rows by primary key, so the selected list
                        // shows each linked series' own version, even when it is not the newest.
                        StudySeries.STUDY_SERIESRow row = SeriesList.STUDY_SERIES.FindBySTUDY_SERIES_KEY(doctype.Series_Key);
                        lstSelectedSeries.Items.Add(row);
                    }
                    lstSelectedSeries.DisplayMember = SeriesList.STUDY_SERIES.DESCRIPTIONColumn.ColumnName;

                    /////////////////////////////// & Available Series
                    List<StudySeries.STUDY_SERIESRow> list = new List<StudySeries.STUDY_SERIESRow>();
                    // For each lookup row, it queries all rows with the same NAME sorted by
                    // VERSION descending and keeps the row only if its VERSION equals the first,
                    // which is the highest. For example, "Chest" at versions 1, 2 and 3 keeps only
                    // version 3.
                    foreach (StudySeries.STUDY_SERIESRow row in (SeriesList.STUDY_SERIES).Select())
                    {
                        // Single quotes in the name are doubled so the filter expression stays
                        // well formed. For example, O'Brien becomes 'O''Brien'.
                        decimal DecMaxVersion = (decimal)SeriesList.STUDY_SERIES.Select("NAME = '" + row.NAME.Replace("'", "''") + "'", "VERSION DESC")[0]["VERSION"];    //holds Greatest Version# allowed in Display
                        if (row.VERSION == DecMaxVersion)
                        {
                            list.Add(row);
                        }
                    }
                    lstAvailableSeries.Items.Clear();
                    // Newest-version rows already linked to the group by key are left out of the
                    // available list, so a series never shows in both lists.
                    foreach (StudySeries.STUDY_SERIESRow row in list)
                    {
                        Boolean blnFound = false;
                        foreach (ScreenDesignSeries.Series_Group_ItemsRow drow in Series)
                        {
                            if (row.STUDY_SERIES_KEY == drow.Series_Key)
                            {
                                blnFound = true;
                            }
                        }
                        if (blnFound == false)
                        {
                            lstAvailableSeries.Items.Add(row);
                        }
                    }
                    lstAvailableSeries.DisplayMember = SeriesList.STUDY_SERIES.DESCRIPTIONColumn.ColumnName;


                }
                else
                {
                    txtButtonDisplayTextSeries.Text = string.Empty;
                    lstSelectedSeries.Items.Clear();
                    lstAvailableSeries.Items.Clear();
                }
            }
            finally
            {
                mBlnLoadingData = false;
            }

        }

        /// <summary>
        /// After confirmation, deletes the selected series group and its Series_Group_Items rows,
        /// then selects the item that took its place, or the new last item.
        /// </summary>
        private void btnSeriesDelete_Click(object sender, EventArgs e)
        {
            Logger.Log(123466);
            if (lstSeriesGroups.SelectedIndex > -1)
            {
                DialogResult dr = MessageBoxCS.Show("Are you sure you want to remove the selected series group set?", "Delete study group set", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (!dr.Equals(DialogResult.Yes))
                    return;
            }


            //remove selected series from list
            int index = lstSeriesGroups.SelectedIndex;
            if (lstSeriesGroups.SelectedIndex > -1)
            {
                ScreenDesignSeries.Series_GroupRow dr = GetSelectedSGGroupRow();
                // The items are deleted before the group row, so no items remain that point to the
                // removed group.
                DataRow[] dra = mScreenDataSeries.Series_Group_Items.Select(mScreenDataSeries.Series_Group_Items.Series_Group_KeyColumn.ColumnName + " = " + dr.Series_Group_Key);
                foreach (DataRow drtemp in dra)
                    drtemp.Delete();
                dr.Delete();
                lstSeriesGroups.Items.RemoveAt(lstSeriesGroups.SelectedIndex);
                // Removing index 1 of 3 selects the new index 1. Removing the last of 3 selects
                // index 1. Removing the only group sets index -1, which leaves nothing selected.
                if (lstSeriesGroups.Items.Count > index)
                {
                    lstSeriesGroups.SelectedIndex = index;
                }
                else
                {
                    lstSeriesGroups.SelectedIndex = lstSeriesGroups.Items.Count - 1;
                }
            }
            FireDataChange();
        }

        /// <summary>
        /// Returns the selected list item itself as a Series_GroupRow, without querying the table
        /// as the RP version does. It returns null when nothing is selected.
        /// </summary>
        private ScreenDesignSeries.Series_GroupRow GetSelectedSGGroupRow()
        {
            if (lstSeriesGroups.SelectedItem == null)
                return null;
            string groupKey = "";
            ScreenDesignSeries.Series_GroupRow newRow = null;
            if (lstSeriesGroups.SelectedItem is ScreenDesignSeries.Series_GroupRow)
            {
                newRow = (ScreenDesignSeries.Series_GroupRow)lstSeriesGroups.SelectedItem;
                groupKey = newRow["Series_Group_Key"].ToString();
            }
            return newRow;
        }

        /// <summary>
        /// Links each selected available series to the selected group. It adds a Series_Group_Items
        /// row for each one, moves the entries across, and keeps a selection near the old position.
        /// </summary>
        private void btnAddToGroup_Click(object sender, EventArgs e)
        {
            Logger.Log(123467);
            ScreenDesignSeries.Series_GroupRow rp = GetSelectedSGGroupRow();
            // The selection is copied first because removing items below changes SelectedItems
            // while it is being enumerated.
            StudySeries.STUDY_SERIESRow[] SELECTEDseries = new StudySeries.STUDY_SERIESRow[lstAvailableSeries.SelectedItems.Count];
            lstAvailableSeries.SelectedItems.CopyTo(SELECTEDseries, 0);
            int index = lstAvailableSeries.SelectedIndex;
            if (SELECTEDseries != null)
            {
                foreach (StudySeries.STUDY_SERIESRow series in SELECTEDseries)
                {
                    ScreenDesignSeries.Series_Group_ItemsRow newseriesrow = mScreenDataSeries.Series_Group_Items.NewSeries_Group_ItemsRow();
                    newseriesrow.Series_Group_Key = rp.Series_Group_Key;
                    newseriesrow.Series_Key = series.STUDY_SERIES_KEY;
                    mScreenDataSeries.Series_Group_Items.AddSeries_Group_ItemsRow(newseriesrow);
                    // Moving the row objects between lists keeps the display in step with the new
                    // item rows, without reloading the lookup table.
                    lstAvailableSeries.Items.Remove(series);
                    lstSelectedSeries.Items.Add(series);
                }
                // The available list keeps the first selected index when possible, otherwise the
                // last entry. With nothing selected, index is -1 and the selection stays empty.
                if (lstAvailableSeries.Items.Count > index)
                {
                    lstAvailableSeries.SelectedIndex = index;
                }
                else
                {
                    lstAvailableSeries.SelectedIndex = lstAvailableSeries.Items.Count - 1;
                }
                FireDataChange();
            }

        }

        private void ugbSeriesBox_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Unlinks each selected series from the selected group, moves it back to the available
        /// list and keeps a selection near the old position.
        /// </summary>
        private void btnRemoveFromGroup_Click(object sender, EventArgs e)
        {
            Logger.Log(123468);
            ScreenDesignSeries.Series_GroupRow rp = GetSelectedSGGroupRow();
            StudySeries.STUDY_SERIESRow[] SELECTEDseries = new StudySeries.STUDY_SERIESRow[lstSelectedSeries.SelectedItems.Count];
            lstSelectedSeries.SelectedItems.CopyTo(SELECTEDseries, 0);
            int index = lstSelectedSeries.SelectedIndex;
            if (SELECTEDseries != null)
            {
                foreach (StudySeries.STUDY_SERIESRow series in SELECTEDseries)
                {
                    DataRow[] rows = mScreenDataSeries.Series_Group_Items.Select(mScreenDataSeries.Series_Group_Items.Series_Group_KeyColumn.ColumnName + " = " + rp.Series_Group_Key + " AND " + mScreenDataSeries.Series_Group_Items.Series_KeyColumn.ColumnName + " = " + series.STUDY_SERIES_KEY);
                    // Only an exact single match is deleted and moved. If there is no matching
                    // item row, or more than one, the series stays where it is.
                    if (rows.Length == 1)
                    {
                        rows[0].Delete();
                        lstSelectedSeries.Items.Remove(series);
                        lstAvailableSeries.Items.Add(series);
                    }
                }
                if (lstSelectedSeries.Items.Count > index)
                {
                    lstSelectedSeries.SelectedIndex = index;
                }
                else
                {
                    lstSelectedSeries.SelectedIndex = lstSelectedSeries.Items.Count - 1;
                }
                FireDataChange();
            }


        }

        /// <summary>
        /// Series-group equivalent of the RP icon loader. The file becomes a 20x20 thumbnail stored
        /// as PNG bytes in Button_Icon, and any failure shows the file-type warning.
        /// </summary>
        private void btnLoadIconSeries_Click(object sender, EventArgs e)
        {
            Logger.Log(123469);
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "PNG|*.png|JPEG|*.jpg|Bitmap|*.bmp|All|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    Image img = Image.FromFile(ofd.FileName).GetThumbnailImage(20, 20, null, IntPtr.Zero);
                    picIconSeries.BackgroundImage = img;
                    DataRow row = GetSelectedSGGroupRow();
                    MemoryStream ms = new System.IO.MemoryStream();
                    img.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    row["Button_Icon"] = ms.ToArray();
                    ms.Close();
                    ms.Dispose();
                    FireDataChange();
                }
                catch
                {
                    MessageBoxCS.Show("This file type is not supported.", "File type not supported", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// After confirmation, clears the series group's icon from the picture box and from
        /// Button_Icon.
        /// </summary>
        private void btnRemoveIconSeries_Click(object sender, EventArgs e)
        {
            Logger.Log(123470);
            if (MessageBoxCS.Show("Are you sure you want to delete the selected icon?", "Delete icon", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                picIconSeries.BackgroundImage = null;
                DataRow row = GetSelectedSGGroupRow();
                row["Button_Icon"] = null;
                FireDataChange();
            }

        }

        /// <summary>
        /// Moves the selected series group up. The new order reaches Seq_Number only when
        /// PersistSeriesGroupLayout runs during Save.
        /// </summary>
        private void btnSeriesUp_Click(object sender, EventArgs e)
        {
            Logger.Log(123471);
            MoveListBoxItem(lstSeriesGroups, -1);
        }

        /// <summary>
        /// Writes each series group's 1-based list position into Seq_Number, skipping rows with an
        /// empty key, in the same way as PersistRPGroupLayout.
        /// </summary>
        private void PersistSeriesGroupLayout()
        {
            Logger.Log(123472);
            int i = 0;
            foreach (DataRow item in lstSeriesGroups.Items)
            {
                i++;
                DataRow dr = item;

                if ((dr != null))
                {
                    if (dr["SERIES_GROUP_KEY"].ToString().Length > 0)
                    {
                        dr["Seq_Number"] = i;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected series group down one place, within the same bounds check as
        /// MoveListBoxItem.
        /// </summary>
        private void btnSeriesDown_Click(object sender, EventArgs e)
        {
            Logger.Log(123473);
            MoveListBoxItem(lstSeriesGroups, 1);
        }

        /// <summary>
        /// Checks the series group name and, outside a load, copies it into the selected
        /// Series_Group row.
        /// </summary>
        private void txtButtonDisplayTextSeries_TextChanged(object sender, EventArgs e)
        {
            Logger.Log(123474);
            VerifySeries();
            if (lstSeriesGroups.SelectedItem == null || mBlnLoadingData)
                return;

            DataRow row = GetSelectedSGGroupRow();
            if (row != null)
                row["Button_Display_Text"] = txtButtonDisplayTextSeries.Text;
            FireDataChange();
        }

        /// <summary>
        /// Rebuilds the selected series group's list entry from its row when the name box loses
        /// focus, so the list shows the edited name.
        /// </summary>
        private void txtButtonDisplayTextSeries_Leave(object sender, EventArgs e)
        {
            Logger.Log(123475);
            //trigger update of sequence, after text has been set
            DataRow dr = GetSelectedSGGroupRow();
            if (dr == null)
                return;

            mBlnLoadingData = true;
            try
            {
                int index = lstSeriesGroups.SelectedIndex;
                lstSeriesGroups.Items.RemoveAt(index);
                lstSeriesGroups.Items.Insert(index, dr);
                lstSeriesGroups.SelectedIndex = index;
            }
            finally
            {
                mBlnLoadingData = false;
            }
        }



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Logger.Log(101407);
            // The designer container holds the context menus and the error provider, which are
            // disposed with it. Link labels are disposed together with the panel's controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstModalities = new System.Windows.Forms.ListBox();
            this.btnModalityListUp = new System.Windows.Forms.Button();
            this.btnModalityListDown = new System.Windows.Forms.Button();
            this.picIcon = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnModalities = new System.Windows.Forms.Button();
            this.btnSPSDurations = new System.Windows.Forms.Button();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnRemoveRPImage = new System.Windows.Forms.Button();
            this.btnRemoveIcon = new System.Windows.Forms.Button();
            this.btnEditRPCodeList = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.txtButtonDisplayText = new System.Windows.Forms.TextBox();
            this.cbxStudyGroups = new Velneto.RISr2.DataWindow.DataWindowBase.CustomControls.Combobox();
            this.btnChangeStudyGroupImage = new System.Windows.Forms.Button();
            this.btnChangeIcon = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chkModalityShowFlag = new System.Windows.Forms.CheckBox();
            this.pnlStudyGroupImage = new System.Windows.Forms.Panel();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeLinkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorProvider1 = new Velneto.RISr2.r2Common.Controls.ErrorProviderFixed(this.components);
            this.ugbSeriesBox = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblAvailSeries = new System.Windows.Forms.Label();
            this.lblSelectedSeries = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnRemoveIconSeries = new System.Windows.Forms.Button();
            this.txtButtonDisplayTextSeries = new System.Windows.Forms.TextBox();
            this.btnAddToGroup = new System.Windows.Forms.Button();
            this.btnLoadIconSeries = new System.Windows.Forms.Button();
            this.btnSeriesDelete = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.btnRemoveFromGroup = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.lstSeriesGroups = new System.Windows.Forms.ListBox();
            this.lstAvailableSeries = new System.Windows.Forms.ListBox();
            this.picIconSeries = new System.Windows.Forms.PictureBox();
            this.lstSelectedSeries = new System.Windows.Forms.ListBox();
            this.btnSeriesNew = new System.Windows.Forms.Button();
            this.btnSeriesDown = new System.Windows.Forms.Button();
            this.btnSeriesUp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSeriesBox)).BeginInit();
            this.ugbSeriesBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIconSeries)).BeginInit();
            this.SuspendLayout();
            // 
            // lstModalities
            // 
            this.lstModalities.FormattingEnabled = true;
            this.lstModalities.Location = new System.Drawing.Point(16, 55);
            this.lstModalities.Name = "lstModalities";
            this.lstModalities.Size = new System.Drawing.Size(153, 303);
            this.lstModalities.TabIndex = 0;
            this.lstModalities.SelectedIndexChanged += new System.EventHandler(this.lstModalities_SelectedIndexChanged);
            // 
            // btnModalityListUp
            // 
            this.btnModalityListUp.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.up;
            this.btnModalityListUp.Location = new System.Drawing.Point(175, 175);
            this.btnModalityListUp.Name = "btnModalityListUp";
            this.btnModalityListUp.Size = new System.Drawing.Size(28, 23);
            this.btnModalityListUp.TabIndex = 1;
            this.btnModalityListUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnModalityListUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnModalityListUp.UseVisualStyleBackColor = true;
            this.btnModalityListUp.Click += new System.EventHandler(this.btnModalityListUp_Click);
            // 
            // btnModalityListDown
            // 
            this.btnModalityListDown.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.down;
            this.btnModalityListDown.Location = new System.Drawing.Point(175, 205);
            this.btnModalityListDown.Name = "btnModalityListDown";
            this.btnModalityListDown.Size = new System.Drawing.Size(28, 23);
            this.btnModalityListDown.TabIndex = 2;
            this.btnModalityListDown.UseVisualStyleBackColor = true;
            this.btnModalityListDown.Click += new System.EventHandler(this.btnModalityListDown_Click);
            // 
            // picIcon
            // 
            this.picIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picIcon.ContextMenuStrip = this.contextMenuStrip2;
            this.picIcon.Location = new System.Drawing.Point(284, 132);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new System.Drawing.Size(33, 32);
            this.picIcon.TabIndex = 3;
            this.picIcon.TabStop = false;
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveIconToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(125, 26);
            // 
            // saveIconToolStripMenuItem
            // 
            this.saveIconToolStripMenuItem.Name = "saveIconToolStripMenuItem";
            this.saveIconToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.saveIconToolStripMenuItem.Text = "Save Icon";
            this.saveIconToolStripMenuItem.Click += new System.EventHandler(this.saveIconToolStripMenuItem_Click);
            // 
            // btnModalities
            // 
            this.btnModalities.AccessibleDescription = "Studio.PhysicalSiteConfig.ModallityMaintenance.Open";
            this.btnModalities.Location = new System.Drawing.Point(603, 871);
            this.btnModalities.Name = "btnModalities";
            this.btnModalities.Size = new System.Drawing.Size(128, 25);
            this.btnModalities.TabIndex = 10;
            this.btnModalities.Text = "Edit Modalities";
            this.btnModalities.UseVisualStyleBackColor = true;
            this.btnModalities.Click += new System.EventHandler(this.btnModalities_Click);
            // 
            // btnSPSDurations
            // 
            this.btnSPSDurations.AccessibleDescription = "Studio.ProcedureStudyMap.SPSCodes.Open";
            this.btnSPSDurations.Location = new System.Drawing.Point(469, 871);
            this.btnSPSDurations.Name = "btnSPSDurations";
            this.btnSPSDurations.Size = new System.Drawing.Size(128, 25);
            this.btnSPSDurations.TabIndex = 9;
            this.btnSPSDurations.Text = "Edit SPS Durations";
            this.btnSPSDurations.UseVisualStyleBackColor = true;
            this.btnSPSDurations.Click += new System.EventHandler(this.btnSPSDurations_Click);
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.label6);
            this.ultraGroupBox2.Controls.Add(this.label5);
            this.ultraGroupBox2.Controls.Add(this.button1);
            this.ultraGroupBox2.Controls.Add(this.btnRemoveRPImage);
            this.ultraGroupBox2.Controls.Add(this.btnRemoveIcon);
            this.ultraGroupBox2.Controls.Add(this.btnEditRPCodeList);
            this.ultraGroupBox2.Controls.Add(this.btnRemove);
            this.ultraGroupBox2.Controls.Add(this.btnAdd);
            this.ultraGroupBox2.Controls.Add(this.txtButtonDisplayText);
            this.ultraGroupBox2.Controls.Add(this.cbxStudyGroups);
            this.ultraGroupBox2.Controls.Add(this.btnChangeStudyGroupImage);
            this.ultraGroupBox2.Controls.Add(this.btnChangeIcon);
            this.ultraGroupBox2.Controls.Add(this.label3);
            this.ultraGroupBox2.Controls.Add(this.label4);
            this.ultraGroupBox2.Controls.Add(this.label2);
            this.ultraGroupBox2.Controls.Add(this.label1);
            this.ultraGroupBox2.Controls.Add(this.chkModalityShowFlag);
            this.ultraGroupBox2.Controls.Add(this.lstModalities);
            this.ultraGroupBox2.Controls.Add(this.picIcon);
            this.ultraGroupBox2.Controls.Add(this.btnModalityListUp);
            this.ultraGroupBox2.Controls.Add(this.btnModalityListDown);
            this.ultraGroupBox2.Controls.Add(this.pnlStudyGroupImage);
            this.ultraGroupBox2.Location = new System.Drawing.Point(1, 1);
            this.ultraGroupBox2.MinimumSize = new System.Drawing.Size(635, 396);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(736, 525);
            this.ultraGroupBox2.TabIndex = 8;
            this.ultraGroupBox2.Text = "Procedure selector configuration";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(518, 440);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 21;
            this.label6.Text = "Place link for…";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(119, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Study group set buttons";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(521, 494);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 25);
            this.button1.TabIndex = 19;
            this.button1.Text = "Link font";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnRemoveRPImage
            // 
            this.btnRemoveRPImage.Location = new System.Drawing.Point(643, 394);
            this.btnRemoveRPImage.Name = "btnRemoveRPImage";
            this.btnRemoveRPImage.Size = new System.Drawing.Size(75, 25);
            this.btnRemoveRPImage.TabIndex = 18;
            this.btnRemoveRPImage.Text = "Delete";
            this.btnRemoveRPImage.UseVisualStyleBackColor = true;
            this.btnRemoveRPImage.Click += new System.EventHandler(this.btnRemoveRPImage_Click);
            // 
            // btnRemoveIcon
            // 
            this.btnRemoveIcon.Location = new System.Drawing.Point(365, 175);
            this.btnRemoveIcon.Name = "btnRemoveIcon";
            this.btnRemoveIcon.Size = new System.Drawing.Size(75, 25);
            this.btnRemoveIcon.TabIndex = 17;
            this.btnRemoveIcon.Text = "Delete";
            this.btnRemoveIcon.UseVisualStyleBackColor = true;
            this.btnRemoveIcon.Click += new System.EventHandler(this.btnRemoveIcon_Click);
            // 
            // btnEditRPCodeList
            // 
            this.btnEditRPCodeList.Location = new System.Drawing.Point(284, 310);
            this.btnEditRPCodeList.Name = "btnEditRPCodeList";
            this.btnEditRPCodeList.Size = new System.Drawing.Size(75, 25);
            this.btnEditRPCodeList.TabIndex = 15;
            this.btnEditRPCodeList.Text = "View/Edit";
            this.btnEditRPCodeList.UseVisualStyleBackColor = true;
            this.btnEditRPCodeList.Click += new System.EventHandler(this.btnEditRPCodeList_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(94, 362);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 25);
            this.btnRemove.TabIndex = 14;
            this.btnRemove.Text = "Delete";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(16, 362);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 25);
            this.btnAdd.TabIndex = 13;
            this.btnAdd.Text = "New";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtButtonDisplayText
            // 
            this.txtButtonDisplayText.Location = new System.Drawing.Point(281, 55);
            this.txtButtonDisplayText.Name = "txtButtonDisplayText";
            this.txtButtonDisplayText.Size = new System.Drawing.Size(159, 20);
            this.txtButtonDisplayText.TabIndex = 12;
            this.txtButtonDisplayText.TextChanged += new System.EventHandler(this.txtButtonDisplayText_TextChanged);
            this.txtButtonDisplayText.Leave += new System.EventHandler(this.txtButtonDisplayText_Leave);
            // 
            // cbxStudyGroups
            // 
            this.cbxStudyGroups.AllowDefaultsToAddInactiveItems = true;
            this.cbxStudyGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxStudyGroups.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxStudyGroups.FormattingEnabled = true;
            this.cbxStudyGroups.Location = new System.Drawing.Point(521, 456);
            this.cbxStudyGroups.Name = "cbxStudyGroups";
            this.cbxStudyGroups.Size = new System.Drawing.Size(197, 21);
            this.cbxStudyGroups.TabIndex = 11;
            this.cbxStudyGroups.SelectedIndexChanged += new System.EventHandler(this.cbxStudyGroups_SelectedIndexChanged);
            // 
            // btnChangeStudyGroupImage
            // 
            this.btnChangeStudyGroupImage.Location = new System.Drawing.Point(521, 394);
            this.btnChangeStudyGroupImage.Name = "btnChangeStudyGroupImage";
            this.btnChangeStudyGroupImage.Size = new System.Drawing.Size(75, 25);
            this.btnChangeStudyGroupImage.TabIndex = 10;
            this.btnChangeStudyGroupImage.Text = "Load";
            this.btnChangeStudyGroupImage.UseVisualStyleBackColor = true;
            this.btnChangeStudyGroupImage.Click += new System.EventHandler(this.btnChangeStudyGroupImage_Click);
            // 
            // btnChangeIcon
            // 
            this.btnChangeIcon.Location = new System.Drawing.Point(284, 175);
            this.btnChangeIcon.Name = "btnChangeIcon";
            this.btnChangeIcon.Size = new System.Drawing.Size(75, 25);
            this.btnChangeIcon.TabIndex = 10;
            this.btnChangeIcon.Text = "Load";
            this.btnChangeIcon.UseVisualStyleBackColor = true;
            this.btnChangeIcon.Click += new System.EventHandler(this.btnChangeIcon_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(281, 116);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Button icon";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(517, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(96, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Background image";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(281, 294);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(145, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Study groups linked to button";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(281, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Button display text";
            // 
            // chkModalityShowFlag
            // 
            this.chkModalityShowFlag.AutoSize = true;
            this.chkModalityShowFlag.Location = new System.Drawing.Point(284, 221);
            this.chkModalityShowFlag.Name = "chkModalityShowFlag";
            this.chkModalityShowFlag.Size = new System.Drawing.Size(112, 17);
            this.chkModalityShowFlag.TabIndex = 3;
            this.chkModalityShowFlag.Text = "Button icon visible";
            this.chkModalityShowFlag.UseVisualStyleBackColor = true;
            this.chkModalityShowFlag.CheckedChanged += new System.EventHandler(this.chkModalityShowFlag_CheckedChanged);
            // 
            // pnlStudyGroupImage
            // 
            this.pnlStudyGroupImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStudyGroupImage.ContextMenuStrip = this.contextMenuStrip3;
            this.pnlStudyGroupImage.Location = new System.Drawing.Point(521, 55);
            this.pnlStudyGroupImage.Name = "pnlStudyGroupImage";
            this.pnlStudyGroupImage.Size = new System.Drawing.Size(197, 333);
            this.pnlStudyGroupImage.TabIndex = 16;
            this.pnlStudyGroupImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlStudyGroupImage_MouseClick);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.contextMenuStrip3.Name = "contextMenuStrip1";
            this.contextMenuStrip3.Size = new System.Drawing.Size(135, 26);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(134, 22);
            this.toolStripMenuItem1.Text = "Save Image";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeLinkToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(143, 26);
            // 
            // removeLinkToolStripMenuItem
            // 
            this.removeLinkToolStripMenuItem.Name = "removeLinkToolStripMenuItem";
            this.removeLinkToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.removeLinkToolStripMenuItem.Text = "Remove Link";
            this.removeLinkToolStripMenuItem.Click += new System.EventHandler(this.removeLinkToolStripMenuItem_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ugbSeriesBox
            // 
            this.ugbSeriesBox.Controls.Add(this.lblAvailSeries);
            this.ugbSeriesBox.Controls.Add(this.lblSelectedSeries);
            this.ugbSeriesBox.Controls.Add(this.label9);
            this.ugbSeriesBox.Controls.Add(this.btnRemoveIconSeries);
            this.ugbSeriesBox.Controls.Add(this.txtButtonDisplayTextSeries);
            this.ugbSeriesBox.Controls.Add(this.btnAddToGroup);
            this.ugbSeriesBox.Controls.Add(this.btnLoadIconSeries);
            this.ugbSeriesBox.Controls.Add(this.btnSeriesDelete);
            this.ugbSeriesBox.Controls.Add(this.label7);
            this.ugbSeriesBox.Controls.Add(this.btnRemoveFromGroup);
            this.ugbSeriesBox.Controls.Add(this.label8);
            this.ugbSeriesBox.Controls.Add(this.lstSeriesGroups);
            this.ugbSeriesBox.Controls.Add(this.lstAvailableSeries);
            this.ugbSeriesBox.Controls.Add(this.picIconSeries);
            this.ugbSeriesBox.Controls.Add(this.lstSelectedSeries);
            this.ugbSeriesBox.Controls.Add(this.btnSeriesNew);
            this.ugbSeriesBox.Controls.Add(this.btnSeriesDown);
            this.ugbSeriesBox.Controls.Add(this.btnSeriesUp);
            this.ugbSeriesBox.Location = new System.Drawing.Point(1, 532);
            this.ugbSeriesBox.Name = "ugbSeriesBox";
            this.ugbSeriesBox.Size = new System.Drawing.Size(736, 333);
            this.ugbSeriesBox.TabIndex = 11;
            this.ugbSeriesBox.Text = "Series selector configuration";
            this.ugbSeriesBox.Click += new System.EventHandler(this.ugbSeriesBox_Click);
            // 
            // lblAvailSeries
            // 
            this.lblAvailSeries.AutoSize = true;
            this.lblAvailSeries.Location = new System.Drawing.Point(226, 109);
            this.lblAvailSeries.Name = "lblAvailSeries";
            this.lblAvailSeries.Size = new System.Drawing.Size(82, 13);
            this.lblAvailSeries.TabIndex = 31;
            this.lblAvailSeries.Text = "Available Series";
            // 
            // lblSelectedSeries
            // 
            this.lblSelectedSeries.AutoSize = true;
            this.lblSelectedSeries.Location = new System.Drawing.Point(508, 109);
            this.lblSelectedSeries.Name = "lblSelectedSeries";
            this.lblSelectedSeries.Size = new System.Drawing.Size(79, 13);
            this.lblSelectedSeries.TabIndex = 30;
            this.lblSelectedSeries.Text = "Selected series";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(13, 30);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(121, 13);
            this.label9.TabIndex = 29;
            this.label9.Text = "Series group set buttons";
            // 
            // btnRemoveIconSeries
            // 
            this.btnRemoveIconSeries.Location = new System.Drawing.Point(588, 78);
            this.btnRemoveIconSeries.Name = "btnRemoveIconSeries";
            this.btnRemoveIconSeries.Size = new System.Drawing.Size(75, 25);
            this.btnRemoveIconSeries.TabIndex = 28;
            this.btnRemoveIconSeries.Text = "Delete";
            this.btnRemoveIconSeries.UseVisualStyleBackColor = true;
            this.btnRemoveIconSeries.Click += new System.EventHandler(this.btnRemoveIconSeries_Click);
            // 
            // txtButtonDisplayTextSeries
            // 
            this.txtButtonDisplayTextSeries.Location = new System.Drawing.Point(226, 51);
            this.txtButtonDisplayTextSeries.Name = "txtButtonDisplayTextSeries";
            this.txtButtonDisplayTextSeries.Size = new System.Drawing.Size(159, 20);
            this.txtButtonDisplayTextSeries.TabIndex = 27;
            this.txtButtonDisplayTextSeries.TextChanged += new System.EventHandler(this.txtButtonDisplayTextSeries_TextChanged);
            this.txtButtonDisplayTextSeries.Leave += new System.EventHandler(this.txtButtonDisplayTextSeries_Leave);
            // 
            // btnAddToGroup
            // 
            this.btnAddToGroup.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.right;
            this.btnAddToGroup.Location = new System.Drawing.Point(473, 208);
            this.btnAddToGroup.Name = "btnAddToGroup";
            this.btnAddToGroup.Size = new System.Drawing.Size(32, 23);
            this.btnAddToGroup.TabIndex = 25;
            this.btnAddToGroup.UseVisualStyleBackColor = true;
            this.btnAddToGroup.Click += new System.EventHandler(this.btnAddToGroup_Click);
            // 
            // btnLoadIconSeries
            // 
            this.btnLoadIconSeries.Location = new System.Drawing.Point(507, 78);
            this.btnLoadIconSeries.Name = "btnLoadIconSeries";
            this.btnLoadIconSeries.Size = new System.Drawing.Size(75, 25);
            this.btnLoadIconSeries.TabIndex = 26;
            this.btnLoadIconSeries.Text = "Load";
            this.btnLoadIconSeries.UseVisualStyleBackColor = true;
            this.btnLoadIconSeries.Click += new System.EventHandler(this.btnLoadIconSeries_Click);
            // 
            // btnSeriesDelete
            // 
            this.btnSeriesDelete.Location = new System.Drawing.Point(94, 293);
            this.btnSeriesDelete.Name = "btnSeriesDelete";
            this.btnSeriesDelete.Size = new System.Drawing.Size(75, 25);
            this.btnSeriesDelete.TabIndex = 26;
            this.btnSeriesDelete.Text = "Delete";
            this.btnSeriesDelete.UseVisualStyleBackColor = true;
            this.btnSeriesDelete.Click += new System.EventHandler(this.btnSeriesDelete_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(504, 30);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(61, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "Button icon";
            // 
            // btnRemoveFromGroup
            // 
            this.btnRemoveFromGroup.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.left;
            this.btnRemoveFromGroup.Location = new System.Drawing.Point(473, 237);
            this.btnRemoveFromGroup.Name = "btnRemoveFromGroup";
            this.btnRemoveFromGroup.Size = new System.Drawing.Size(32, 23);
            this.btnRemoveFromGroup.TabIndex = 24;
            this.btnRemoveFromGroup.UseVisualStyleBackColor = true;
            this.btnRemoveFromGroup.Click += new System.EventHandler(this.btnRemoveFromGroup_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(226, 30);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(93, 13);
            this.label8.TabIndex = 24;
            this.label8.Text = "Button display text";
            // 
            // lstSeriesGroups
            // 
            this.lstSeriesGroups.FormattingEnabled = true;
            this.lstSeriesGroups.Location = new System.Drawing.Point(16, 51);
            this.lstSeriesGroups.Name = "lstSeriesGroups";
            this.lstSeriesGroups.Size = new System.Drawing.Size(153, 238);
            this.lstSeriesGroups.TabIndex = 22;
            this.lstSeriesGroups.SelectedIndexChanged += new System.EventHandler(this.lstSeriesGroups_SelectedIndexChanged);
            // 
            // lstAvailableSeries
            // 
            this.lstAvailableSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstAvailableSeries.FormattingEnabled = true;
            this.lstAvailableSeries.Location = new System.Drawing.Point(226, 125);
            this.lstAvailableSeries.Name = "lstAvailableSeries";
            this.lstAvailableSeries.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAvailableSeries.Size = new System.Drawing.Size(234, 199);
            this.lstAvailableSeries.Sorted = true;
            this.lstAvailableSeries.TabIndex = 23;
            // 
            // picIconSeries
            // 
            this.picIconSeries.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picIconSeries.ContextMenuStrip = this.contextMenuStrip2;
            this.picIconSeries.Location = new System.Drawing.Point(507, 46);
            this.picIconSeries.Name = "picIconSeries";
            this.picIconSeries.Size = new System.Drawing.Size(33, 32);
            this.picIconSeries.TabIndex = 23;
            this.picIconSeries.TabStop = false;
            // 
            // lstSelectedSeries
            // 
            this.lstSelectedSeries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstSelectedSeries.FormattingEnabled = true;
            this.lstSelectedSeries.Location = new System.Drawing.Point(511, 125);
            this.lstSelectedSeries.Name = "lstSelectedSeries";
            this.lstSelectedSeries.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelectedSeries.Size = new System.Drawing.Size(219, 199);
            this.lstSelectedSeries.TabIndex = 22;
            // 
            // btnSeriesNew
            // 
            this.btnSeriesNew.Location = new System.Drawing.Point(16, 293);
            this.btnSeriesNew.Name = "btnSeriesNew";
            this.btnSeriesNew.Size = new System.Drawing.Size(75, 25);
            this.btnSeriesNew.TabIndex = 25;
            this.btnSeriesNew.Text = "New";
            this.btnSeriesNew.UseVisualStyleBackColor = true;
            this.btnSeriesNew.Click += new System.EventHandler(this.btnSeriesNew_Click);
            // 
            // btnSeriesDown
            // 
            this.btnSeriesDown.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.down;
            this.btnSeriesDown.Location = new System.Drawing.Point(175, 136);
            this.btnSeriesDown.Name = "btnSeriesDown";
            this.btnSeriesDown.Size = new System.Drawing.Size(28, 23);
            this.btnSeriesDown.TabIndex = 24;
            this.btnSeriesDown.UseVisualStyleBackColor = true;
            this.btnSeriesDown.Click += new System.EventHandler(this.btnSeriesDown_Click);
            // 
            // btnSeriesUp
            // 
            this.btnSeriesUp.Image = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.up;
            this.btnSeriesUp.Location = new System.Drawing.Point(175, 106);
            this.btnSeriesUp.Name = "btnSeriesUp";
            this.btnSeriesUp.Size = new System.Drawing.Size(28, 23);
            this.btnSeriesUp.TabIndex = 23;
            this.btnSeriesUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSeriesUp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSeriesUp.UseVisualStyleBackColor = true;
            this.btnSeriesUp.Click += new System.EventHandler(this.btnSeriesUp_Click);
            // 
            // SchedulerDesignScreen
            // 
            this.AccessibleName = "Studio.SchedulingEditors.ProcSelectorConfig";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.Controls.Add(this.ultraGroupBox2);
            this.Controls.Add(this.ugbSeriesBox);
            this.Controls.Add(this.btnSPSDurations);
            this.Controls.Add(this.btnModalities);
            this.DisplayIndex = 240;
            this.DisplayName = "Proc selector config";
            this.DisplayNameSingular = "Proc selector config";
            this.GroupName = "Scheduling Editors";
            this.IconImage = global::Velneto.RISr2.DataWindow.FormDesigner.Properties.Resources.procedureSelector;
            this.Name = "SchedulerDesignScreen";
            this.Size = new System.Drawing.Size(743, 899);
            this.Load += new System.EventHandler(this.SchedulerDesignScreen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            this.contextMenuStrip3.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugbSeriesBox)).EndInit();
            this.ugbSeriesBox.ResumeLayout(false);
            this.ugbSeriesBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picIconSeries)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
