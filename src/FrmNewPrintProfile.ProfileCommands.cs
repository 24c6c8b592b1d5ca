/*
 * Event handlers for the print-profile designer form. They save the profile header from the input
 * fields, view, edit and export a profile as XML, and switch options on and off by printer type.
 * Keyboard handlers move, resize, copy, paste, select and delete the PrnLabel controls placed on
 * PicMain. The handlers share several pieces of state: ObjPrntSave holds the header values,
 * IntProfileID the open profile, ObjProperty.ObjCurrent the single selected label, _Labels the
 * multi-selection and copyobj the label to paste. SubReSetPage rebuilds the design surface after a
 * save or a view, KeyDown changes positions and KeyUp persists them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Windows.Forms;

using System.Drawing;
using System.Data;
using System.Drawing.Printing;
using System.Resources;

using Microsoft.VisualBasic;
using System.Linq;
using System.Xml.Linq;
using GarreDor.Common;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PrjPrinter.Resources;

namespace PrjPrinter
{
    public partial class FrmNewPrintProfile : Form
    {
        /// <summary>
        /// Checks the profile name and printer first and returns before anything is stored if
        /// either is empty. It then copies every input into ObjPrntSave and compares the section
        /// heights with the paper height. SavePrintHeaderData runs only after every check has
        /// passed, and the page is then rebuilt from the saved ID.
        /// </summary>
        private void Cmdsave_Click(object sender, EventArgs e)
        {
            if (TxtprofileName.Text == "")
            {
                MessageBox.Show("Enter the Profile Name");
                TxtprofileName.Focus();
                return;
            }
            if (PrinterName.Text == "")
            {
                MessageBox.Show("Select the Default Printer");
                PrinterName.Focus();
                return;
            }
            // Only a profile that already has a ProfileFor, changed to a different one in the
            // combo, reaches this prompt. A new profile, whose StrPPH_ProfileFor is empty, skips
            // it.
            if (ObjPrntSave.StrPPH_ProfileFor != "" && ObjPrntSave.StrPPH_ProfileFor != CmbProfileFor.SelectedValue.ToString())
            {
                DialogResult Dr = MessageBox.Show("Do you want to Change Profile For....? If yes, field to be removed.", "Profile Mapping", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (Dr == DialogResult.Yes)
                {
                    // Two lookup pairs run, with first argument 0 and then 1. Each time the old
                    // and new ProfileFor tables go to ProfileMisMatchColumnRemove for
                    // IntProfileID. The removal happens as soon as Yes is chosen, before the
                    // height check further down.
                    DataTable dt = objprint.GetColumnName(0, 0, ObjPrntSave.StrPPH_ProfileFor);
                    DataTable dt1 = objprint.GetColumnName(0, 0, CmbProfileFor.SelectedValue.ToString());
                    objprint.ProfileMisMatchColumnRemove(IntProfileID, dt, dt1);

                    dt = objprint.GetColumnName(1, 0, ObjPrntSave.StrPPH_ProfileFor);
                    dt1 = objprint.GetColumnName(1, 0, CmbProfileFor.SelectedValue.ToString());
                    objprint.ProfileMisMatchColumnRemove(IntProfileID, dt, dt1);
                }
                else
                {
                    // Answering No leaves the header unsaved and puts the focus back on the
                    // ProfileFor combo.
                    CmbProfileFor.Focus();
                    return;
                }
            }

            ObjPrntSave.StrPPH_ProfileName = TxtprofileName.Text;
            ObjPrntSave.StrPPH_ProfileFor = CmbProfileFor.SelectedValue.ToString();
            // Order-by and group-by are optional. No selection stores an empty string rather than
            // null.
            if (CboOrderby.SelectedValue != null)
            {
                ObjPrntSave.StrPPH_OrderName = CboOrderby.SelectedValue.ToString();
            }
            else
            {
                ObjPrntSave.StrPPH_OrderName = "";
            }
            if (cbogroupby.SelectedValue != null)
            {
                ObjPrntSave.StrPPH_GroupbyName = cbogroupby.SelectedValue.ToString();
            }
            else
            {
                ObjPrntSave.StrPPH_GroupbyName = "";
            }

            this.strPrintFor = ObjPrntSave.StrPPH_ProfileFor.ToString();
            // textboxchk writes "0" into an empty box before it is parsed, so blank numeric fields
            // are saved as zero. Text that is not a number is not handled here, and Parse throws.
            ObjPrntSave.DblPPH_PaperHeight = float.Parse(textboxchk(txtpaperHeight).Text);
            ObjPrntSave.DblPPH_PaperWidth = float.Parse(textboxchk(txtpaperwidth).Text);
            ObjPrntSave.DblPPH_PaperHeader = float.Parse(textboxchk(txtpaperHeader).Text);
            ObjPrntSave.DblPPH_PageHeader = float.Parse(textboxchk(txtpageheader).Text);
            ObjPrntSave.DblPPH_PageDetail = float.Parse(textboxchk(txtpagedetails).Text);
            ObjPrntSave.DblPPH_PageFooter = float.Parse(textboxchk(txtpagefooter).Text);
            ObjPrntSave.DblPPH_PaperFooter = float.Parse(textboxchk(txtpaperfooter).Text);
            ObjPrntSave.DblPPH_AckWidth = float.Parse(textboxchk(txtackwidth).Text);
            ObjPrntSave.DblPPH_AckHeight = float.Parse(textboxchk(txtAckHeight).Text);
            ObjPrntSave.IntPPH_NoOfRows = int.Parse(textboxchk(txtnoofrows).Text);
            ObjPrntSave.IntPPH_NoOfCopy = int.Parse(textboxchk(txtnoofcopy).Text);
            // Check boxes are stored as 1 or 0.
            ObjPrntSave.IntPPH_Default = chksetdefault.Checked == true ? 1 : 0;
            ObjPrntSave.IntPPH_Winprint = ChkwinPrint.Checked == true ? 1 : 0;
            // Paper mode and printer type are stored as combo indexes, so the item order is part
            // of the saved data. SubReSetPage and CmbPrinterType_SelectedIndexChanged both treat
            // printer type index 1 specially.
            ObjPrntSave.IntPPH_PaperModel = cmbPaperMode.SelectedIndex;
            ObjPrntSave.IntPPH_PrinterType = CmbPrinterType.SelectedIndex;
            ObjPrntSave.StrPPH_PrinterName = PrinterName.SelectedValue.ToString();
            ObjPrntSave.IntPPH_forward = int.Parse(textboxchk(TxtForwardLine).Text);
            ObjPrntSave.IntPPH_Backward = int.Parse(textboxchk(TxtBacKline).Text);
            ObjPrntSave.IntPPH_linespace = int.Parse(textboxchk(txtlinespace).Text);
            ObjPrntSave.IntPPH_GroupbyTotal = ChkGroupTotal.Checked == true ? 1 : 0;
            ObjPrntSave.IntPPH_Active = ChkActive.Checked == true ? 1 : 0;
            ObjPrntSave.IntPPH_manualSpc = chkmanualspace.Checked == true ? 1 : 0;
            ObjPrntSave.IntPPH_Automail = chkmail.Checked == true ? 1 : 0;
            ObjPrntSave.IntPPH_CopyTobottom = this.CboCopyAs.SelectedIndex;
            // Copy space gets the same empty-to-zero treatment as textboxchk, done inline.
            if (txtcopySpace.Text == "")
            {
                txtcopySpace.Text = "0";
            }
            ObjPrntSave.DblPPH_CopySpace = float.Parse(this.txtcopySpace.Text);


            // The paper size value goes through CommonUtil.ConvertToInt, and no selection stores
            // 0.
            if (CboSize.SelectedValue != null)
            {
                ObjPrntSave.IntPPH_rawkind = CommonUtil.ConvertToInt(CboSize.SelectedValue.ToString());
            }
            else
            {
                ObjPrntSave.IntPPH_rawkind = 0;
            }
            // Index 0 stores "P". Any other index, including -1 for no selection, stores "L".
            if (CboOrienation.SelectedIndex == 0)
            {
                ObjPrntSave.StrPPH_orientation = "P";
            }
            else
            {
                ObjPrntSave.StrPPH_orientation = "L";

            }
            ObjPrntSave.StrPPH_Copydesc = TxtCopyDesc.Text;

            ObjPrntSave.IntPPH_Scape = 0;
            float SectionsHeight = 0;
            // Worked example: paper height 297 with sections 20 + 30 + 200 + 30 + 15 = 295 gives a
            // HeightDiff of 2. With an allowed difference of 5 the save goes on, but with 1 it
            // stops at the message. Math.Abs means sections taller than the paper are caught as
            // well.
            SectionsHeight = ObjPrntSave.DblPPH_PaperHeader + ObjPrntSave.DblPPH_PageHeader + ObjPrntSave.DblPPH_PageDetail + ObjPrntSave.DblPPH_PageFooter + ObjPrntSave.DblPPH_PaperFooter;
            float HeightDiff = Math.Abs(ObjPrntSave.DblPPH_PaperHeight - SectionsHeight);
            // The tolerance is the optid of the Options row named 'AllowDiffht', and ISNULL turns
            // a null column into 0.
            float AllowedDiff = CommonUtil.ConvertTofloat(new DatabaseUtil().GetValue("Select ISNULL(optid,0) from Options where  optname='AllowDiffht'", 0, false).ToString());

            if (HeightDiff > AllowedDiff)
            {
                MessageBox.Show("Paper Height and Session Height mismatch...");
                txtpaperHeight.Focus();
                return;
            }
            // The profile label and IntProfileID below both read IntPPH_ProfileID after this save.
            ObjPrntSave.SavePrintHeaderData();

            tbllabprofilename.Text = CmbProfileFor.Text.ToString() + " :" + TxtprofileName.Text + " [ " + ObjPrntSave.IntPPH_ProfileID + " ]";
            try
            {
                // Active "0" shows Inactive in red and anything else shows Active in green. The
                // colour is chosen by comparing the text just set. The empty catch covers only
                // this status display.
                TSSStatus.Text = ObjPrntSave.IntPPH_Active.ToString() == "0" ? " Inactive" : " Active";
                if (TSSStatus.Text == " Active")
                {
                    TSSStatus.ForeColor = System.Drawing.Color.Green;
                }
                else
                {
                    TSSStatus.ForeColor = System.Drawing.Color.Red;
                }
                TSSStatus.Text = "STATUS :" + TSSStatus.Text.ToUpper();
            }
            catch { }
            TSBEditProfile.Visible = true;
            // SubReSetPage parses this ID back as a short, so it must lie between -32768 and
            // 32767.
            IntProfileID = ObjPrntSave.IntPPH_ProfileID;
            SubReSetPage(IntProfileID.ToString());
            SubWindows("FieldSelect");
        }

        private void CmdCancel_Click(object sender, EventArgs e)
        {
            SubWindows("");
        }

        #region View Profile

        /// <summary>
        /// Loads the selected profile read-only. The status comes from the PPH_Active column of the
        /// selected DataRowView, the page is rebuilt, and then PicMain and the field tools are
        /// disabled. They are enabled again only by BtnEdit, which is shown here.
        /// </summary>
        private void CmdView_Click(object sender, EventArgs e)
        {
            this.strPrintFor = cmdViewProfileFor.SelectedValue.ToString();
            tbllabprofilename.Text = cmdViewProfileFor.Text.ToString() + " :" + CmbProfile.Text.ToString() + "[ " + CmbProfile.SelectedValue.ToString() + " ]";
            try
            {
                DataRowView dr = (DataRowView)CmbProfile.SelectedItem;
                if (dr != null)
                {
                    TSSStatus.Text = dr["PPH_Active"].ToString() == "0" ? " Inactive" : " Active";
                    if (TSSStatus.Text == " Active")
                    {
                        TSSStatus.ForeColor = System.Drawing.Color.Green;
                    }
                    else
                    {
                        TSSStatus.ForeColor = System.Drawing.Color.Red;
                    }
                    TSSStatus.Text = "STATUS :" + TSSStatus.Text.ToUpper();
                }
            }
            catch { }
            SubReSetPage(CmbProfile.SelectedValue.ToString());
            PicMain.Enabled = false;
            TSBEditProfile.Enabled = false;
            TSBFields.Enabled = false;
            TSBFieldSelect.Enabled = false;
            SubWindows("OpenProfile");
            BtnEdit.Visible = true;

        }

        /// <summary>
        /// Writes a backup XML of the profile before editing is enabled. Example: profile 12 named
        /// "Sales Bill/A" becomes "12_Sales_BillA_" followed by the ddMMyyyyHHmmss timestamp. Any
        /// exception shows its message, and because the enabling lines come after the export,
        /// editing stays disabled.
        /// </summary>
        private void BtnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder is relative to the current working directory and is created when
                // missing.
                string StrBackupFolder = Path.Combine(Environment.CurrentDirectory, "../Export/PrintProfile");
                if (!Directory.Exists(StrBackupFolder))
                {
                    Directory.CreateDirectory(StrBackupFolder);
                }
                string StrBackupName = CmbProfile.SelectedValue.ToString() + "_" + CmbProfile.Text.Replace(' ', '_').Replace("/", "") + "_" + DateTime.Now.ToString("ddMMyyyyHHmmss");
                // The data comes from IntProfileID, set by SubReSetPage in CmdView_Click, while
                // the file name comes from CmbProfile.
                exportprofile(this.IntProfileID, StrBackupFolder, StrBackupName);
                PicMain.Enabled = true;
                TSBEditProfile.Enabled = true;
                TSBFields.Enabled = true;
                TSBFieldSelect.Enabled = true;
                SubWindows("FieldSelect");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void Cmdexportprofile_Click(object sender, EventArgs e)
        {
            // Interactive export: no path is passed, so exportprofile asks for a folder and names
            // the file after the profile.
            exportprofile(int.Parse(CmbProfile.SelectedValue.ToString()));
        }

        /// <summary>
        /// Writes the profile header and its details as one XML file. A file name is passed only
        /// for backups. Without one the file is named after the selected profile and a success
        /// message is shown, so backups are written silently.
        /// </summary>
        private void exportprofile(int profileid, string Strpath = "", string StrfName = "")
        {
            bool BlnExport = false;
            // With no path given, the user picks a folder. Cancelling leaves BlnExport false, so
            // nothing is written.
            if (string.IsNullOrEmpty(Strpath))
            {
                DialogResult Dr = folderBrowserDialog1.ShowDialog();
                Strpath = folderBrowserDialog1.SelectedPath.ToString();
                if (Dr == DialogResult.OK)
                {
                    BlnExport = true;
                }
            }
            else
            {
                BlnExport = true;
            }

            if (BlnExport == true && Strpath != "")
            {
                DataSet ds = objprint.GetDSPrnHeader(profileid);
                // Tables are renamed so the XML elements read Prnt_Header and Prnt_Details.
                ds.Tables[0].TableName = "Prnt_Header";

                DataSet dt = objprint.GetDSPrnDetails(profileid, 0);
                dt.Tables[0].TableName = "Prnt_Details";
                // Merge adds the detail table to the header DataSet, so the single WriteXml call
                // writes both.
                ds.Merge(dt);
                string strfilepath;

                // Slashes are dropped from the profile's name, as for the backup, so the file stays in
                // the chosen folder.
                if (string.IsNullOrEmpty(StrfName))
                {
                    strfilepath = Strpath + "//" + CmbProfile.Text.Replace("/", "") + ".xml";
                }
                else
                {
                    strfilepath = Strpath + "//" + StrfName + ".xml";
                }
                // An existing file with the same name is deleted first, so the export replaces it.
                if (File.Exists(strfilepath))
                {
                    File.Delete(strfilepath);
                }
                ds.WriteXml(strfilepath);
                if (string.IsNullOrEmpty(StrfName))
                {
                    MessageBox.Show("Exported successfully" + Environment.NewLine + "Path : " + strfilepath);
                }

            }

        }

        #endregion



        private void CmbSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillColumnList();
        }

        private void cmdViewProfileFor_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillProfileName();
        }

        /// <summary>
        /// Returns while the combo has no ValueMember or an empty value. It then refills order-by,
        /// group-by and paper sizes for the chosen type and shows the child-profile button only for
        /// "S".
        /// </summary>
        private void CmbProfileFor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbProfileFor.ValueMember == "")
            {
                return;
            }
            if (CmbProfileFor.SelectedValue.ToString() == "")
            {
                return;
            }
            FillOrderby(CmbProfileFor.SelectedValue.ToString());
            FillGroupby(CmbProfileFor.SelectedValue.ToString());
            if (CmbProfileFor.SelectedValue.ToString() == "S")
            {
                BtnAddchildProfile.Visible = true;
            }
            else
            {
                BtnAddchildProfile.Visible = false;
            }
            FillPaperSize();
            // After the paper-size list is refilled, the size stored in the loaded header is
            // selected again.
            CboSize.SelectedValue = ObjPrntSave.IntPPH_rawkind;
        }
        /// <summary>
        /// Every dependent option is disabled first, and only the set for the chosen type is turned
        /// back on. Index 1 offers windows print, plus manual spacing only while windows print is
        /// unchecked. Other types offer paper size, mail, copy-as and copy space.
        /// </summary>
        private void CmbPrinterType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChkwinPrint.Enabled = false;
            CboSize.Enabled = false;
            chkmanualspace.Enabled = false;
            CboCopyAs.Enabled = false;
            txtcopySpace.Enabled = false;
            chkmail.Enabled = false;
            if (CmbPrinterType.SelectedIndex == 1)
            {
                ChkwinPrint.Enabled = true;
                chkmanualspace.Enabled = !ChkwinPrint.Checked;
            }
            else
            {
                CboSize.Enabled = true;
                chkmail.Enabled = true;
                CboCopyAs.Enabled = true;
                txtcopySpace.Enabled = true;
            }
        }


        private void editProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The form is open already; the open profile's header is edited, as with the Edit button.
            TSBEditProfile_Click(sender, e);
        }

        /// <summary>
        /// Removes the label the context menu was opened on, both from storage and from PicMain.
        /// When its QryID is above 0, labels whose ParentID equals its ID are deleted too. Those
        /// children are gathered first and removed afterwards, so the foreach over PicMain.Controls
        /// does not change the collection it is walking.
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrnLabel objremove = (PrnLabel)CMTemp.SourceControl;
            objremove.Parent = null;
            if (objremove.QryID > 0)
            {
                List<Resources.PrnLabel> ObjPrnLabel = new List<PrnLabel>();
                foreach (Control cr in PicMain.Controls)
                {
                    if (cr.GetType() == typeof(Resources.PrnLabel))
                    {
                        PrnLabel c = (PrnLabel)cr;
                        if (c.ParentID == objremove.ID)
                        {
                            objprint.DeleteDetailsData(c.ID.ToString());
                            ObjPrnLabel.Add(c);
                        }
                    }
                }
                foreach (Resources.PrnLabel c1 in ObjPrnLabel)
                {
                    PicMain.Controls.Remove(c1);

                }
            }


            objprint.DeleteDetailsData(objremove.ID.ToString());
            PicMain.Controls.Remove(objremove);
            SelectBox.HideHandles();
        }

        /// <summary>
        /// Works only on labels whose FieldType is "Box". The chosen file is read whole into bytes,
        /// kept in BKimage, shown as the image and saved through Savedetails with the current print
        /// mode.
        /// </summary>
        private void addImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrnLabel objBox = (PrnLabel)BoxMenu.SourceControl;

            if (objBox.FieldType == "Box")
            {
                OpenFileDialog ob = new OpenFileDialog();
                if (ob.ShowDialog() == DialogResult.OK)
                {

                    FileStream fs = new FileStream(ob.FileName, FileMode.Open, FileAccess.Read);
                    byte[] ibyte = new byte[fs.Length];

                    fs.Read(ibyte, 0, Convert.ToInt32(fs.Length));
                    fs.Close();
                    objBox.BKimage = ibyte;
                    // The memory stream is left open because Image.FromStream needs its source
                    // stream for the life of the image. BKimage keeps the raw bytes for saving.
                    MemoryStream mstr = new MemoryStream(ibyte);
                    objBox.Image = Image.FromStream(mstr);
                    objBox.Refresh();
                    objprt.Savedetails(objBox, IntProfileID, ObjProperty.printmode);
                }

            }
        }

        /// <summary>
        /// Box labels only. The chosen colour is saved straight away through Savedetails.
        /// </summary>
        private void backColorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrnLabel objBox = (PrnLabel)BoxMenu.SourceControl;

            if (objBox.FieldType == "Box")
            {
                ColorDialog ob = new ColorDialog();
                if (ob.ShowDialog() == DialogResult.OK)
                {
                    objBox.BackColor = ob.Color;
                    objprt.Savedetails(objBox, IntProfileID, ObjProperty.printmode);
                }
            }
        }

        /// <summary>
        /// Changes only the z-order on screen. Nothing is saved here.
        /// </summary>
        private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrnLabel objBox = (PrnLabel)BoxMenu.SourceControl;

            if (objBox.FieldType == "Box")
            {
                objBox.SendToBack();
            }
        }

        private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrnLabel objBox = (PrnLabel)BoxMenu.SourceControl;

            if (objBox.FieldType == "Box")
            {
                objBox.BringToFront();
            }
        }

        private void pictureBox2_Click(object sender, EventArgs e)
        {
            SubWindows("");
        }

        private void pictureBox3_Click(object sender, EventArgs e)
        {
            SubWindows("");
        }

        private void pictureBox1_Click_1(object sender, EventArgs e)
        {
            SubWindows("");
        }

        /// <summary>
        /// The row values follow the column order used by paste in KeyDown: field type, text, then
        /// section, here "Label", "Text" and 0.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            dtControl.Rows.Add("Label", "Text", 0);
            LstSelectColumn.DataSource = dtControl;
            LstSelectColumn.DisplayMember = "ControlString";
        }





        /// <summary>
        /// Only child nodes react. A node's Name is looked up as a control name anywhere on the
        /// form. Holding Ctrl adds the label to the multi-selection and clears the single
        /// selection. Otherwise the label becomes the single selection through a simulated left
        /// mouse press at 0,0.
        /// </summary>
        private void TVPrintField_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (TVPrintField.SelectedNode != null && TVPrintField.SelectedNode.Parent != null)
            {
                PrnLabel objLabel = (PrnLabel)GetControlByName(this, TVPrintField.SelectedNode.Name);
                if (objLabel != null)
                {
                    
                    if (Control.ModifierKeys == Keys.Control)
                    {
                        ObjProperty.ObjCurrent = null;                        
                        int intid = -1;
                        // A linear search through _Labels keeps the same label from being added
                        // twice.
                        int intlength = _Labels.Length;
                        for (int i = 0; i < intlength; i++)
                        {
                            if (_Labels[i] == objLabel)
                            {
                                intid = i;
                                break;
                            }
                        }
                        if (intid == -1)
                        {
                            TSBLeft.Enabled = true;
                            TSBRight.Enabled = true;
                            TSBTop.Enabled = true;
                            TSBBottom.Enabled = true;
                            // The array grows by one slot for each label added. Labels other than
                            // Boxes are highlighted green to mark the selection.
                            Array.Resize(ref _Labels, _Labels.Length + 1);
                            _Labels[_Labels.Length - 1] = objLabel;
                            if (objLabel.FieldType != "Box")
                                objLabel.BackColor = System.Drawing.Color.Green;
                        }
                    }
                    else
                    {
                        ctrlToMove_MouseDown(objLabel, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 1));
                        SelectBox.SelectControl(objLabel, null);
                        SubWindows("PrintField");
                        // Cleared because no mouse button is actually held after the simulated
                        // press.
                        mMouseDown = false;
                    }
                }
            }
        }




        /// <summary>
        /// Depth-first search that returns the first control whose Name matches, including
        /// ParentCntl itself, or null when none does. Example: a label nested in PicMain on the
        /// form is found through the form's child list and then PicMain's.
        /// </summary>
        public Control GetControlByName(Control ParentCntl, string NameToSearch)
        {
            if (ParentCntl.Name == NameToSearch)
            {
                return ParentCntl;
            }
            foreach (Control c in ParentCntl.Controls)
            {
                Control FoundControl = GetControlByName(c, NameToSearch);
                if (FoundControl != null)
                {                    
                    return FoundControl;
                }
            }
            return null;
        }


     




        /// <summary>
        /// Ctrl or Alt with an arrow is left to FrmNewPrintProfile_KeyDown, as Windows does. Mono
        /// would take it to move the focus to the next control.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Left, Up, Right and Down are the consecutive key codes 37 to 40, so this range
            // covers exactly the four arrows.
            if ((keyData & (Keys.Control | Keys.Alt)) != 0 && (keyData & Keys.KeyCode) >= Keys.Left && (keyData & Keys.KeyCode) <= Keys.Down)
            {
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Escape clears all selection and Ctrl+V pastes. With a single current label, Alt resizes
        /// lines, Ctrl moves or copies and Shift+Delete deletes. With no current label, Ctrl+A
        /// selects the section. Otherwise Ctrl with an arrow moves the whole multi-selection.
        /// Positions are saved in KeyUp, not here.
        /// </summary>
        private void FrmNewPrintProfile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                ObjProperty.ObjCurrent = null;
                SelectBox.HideHandles();
                SubWindows("FieldSelect");
                TSBLeft.Enabled = false;
                TSBRight.Enabled = false;
                TSBTop.Enabled = false;
                TSBBottom.Enabled = false;
                // Restores each selected label's normal colour before the selection is dropped.
                // Label and Summary are tested before ParentID, so a child that is a Label or
                // Summary keeps its own colour. FromArgb(-16777216) is 0xFF000000, opaque black,
                // for lines.
                for (int i = 0; i < _Labels.Length; i++)
                {
                    if (_Labels[i] != null)
                    {
                        if (_Labels[i].FieldType == "Label")
                        {
                            _Labels[i].BackColor = System.Drawing.Color.LightBlue;
                        }
                        else if(_Labels[i].FieldType == "Summary")
                        {
                            _Labels[i].BackColor = System.Drawing.Color.LightYellow;
                        }
                        else if (_Labels[i].ParentID > 0)
                        {
                            _Labels[i].BackColor = System.Drawing.Color.LightSkyBlue;
                        }
                        else if (_Labels[i].FieldType == "Horizontal Line")
                        {
                            _Labels[i].BackColor = System.Drawing.Color.FromArgb(-16777216);
                            _Labels[i].ForeColor = System.Drawing.Color.FromArgb(-16777216);
                        }
                        else if (_Labels[i].FieldType == "Vertical Line")
                        {
                            _Labels[i].BackColor = System.Drawing.Color.FromArgb(-16777216);
                            _Labels[i].ForeColor = System.Drawing.Color.FromArgb(-16777216);
                        }
                        else
                        {
                            _Labels[i].BackColor = System.Drawing.Color.White;
                        }
                        _Labels[i] = null;
                    }

                }
                // Every entry is nulled first, then the array is shrunk to zero length.
                Array.Resize<PrnLabel>(ref _Labels, 0);
                return;
            }
            // Tested before the current-label branch, so Ctrl+V works whatever is selected, as
            // long as something has been copied. The row added to dtControl carries the copied
            // type, text and section.
            if (copyobj != null && e.Control && e.KeyCode==Keys.V)
            {
                dtControl.Rows.Add(copyobj.FieldType, copyobj.Text, copyobj.Section);
                PastControl(10, 10, copyobj.Section);
                PicMain.Refresh();
                return;
            }
            int legnth = _Labels.Length;
            if (ObjProperty.ObjCurrent != null)
            {
                #region ALT
                // Alt resizes only lines, by one pixel per key: a horizontal line's width with
                // Left or Right, a vertical line's height with Up or Down. Other types are left
                // unchanged.
                if (e.Alt)
                {
                    this.ActiveControl = null;
                    if (ObjProperty.ObjCurrent.FieldType == "Horizontal Line")
                    {
                        if (e.Alt && e.KeyCode == Keys.Right)
                        {
                            ObjProperty.ObjCurrent.Width = ObjProperty.ObjCurrent.Width + 1;
                        }
                        if (e.Alt && e.KeyCode == Keys.Left)
                        {
                            ObjProperty.ObjCurrent.Width = ObjProperty.ObjCurrent.Width - 1;
                        }
                    }
                    else if (ObjProperty.ObjCurrent.FieldType == "Vertical Line")
                    {
                        if (e.Alt && e.KeyCode == Keys.Down)
                        {
                            ObjProperty.ObjCurrent.Height = ObjProperty.ObjCurrent.Height + 1;
                        }
                        if (e.Alt && e.KeyCode == Keys.Up)
                        {
                            ObjProperty.ObjCurrent.Height = ObjProperty.ObjCurrent.Height - 1;
                        }
                    }
                    PPGmain.Refresh();
                    SelectBox.MoveHandles();
                }
                #endregion

                #region CTRL 
                // Ctrl with an arrow moves the current label one step through SectionValidate, and
                // its result is ignored here. Ctrl+C keeps a reference to the label itself in
                // copyobj. The return keeps the Shift block from running.
                if (e.Control)
                {
                    this.ActiveControl = null;
                    if (e.Control && e.KeyCode == Keys.Left)
                    {
                        SectionValidate(ObjProperty.ObjCurrent, -1, 0);
                    }
                    else if (e.Control && e.KeyCode == Keys.Right)
                    {
                        SectionValidate(ObjProperty.ObjCurrent, 1, 0);
                    }
                    else if (e.Control && e.KeyCode == Keys.Up)
                    {
                        SectionValidate(ObjProperty.ObjCurrent, 0, -1);
                    }
                    else if (e.Control && e.KeyCode == Keys.Down)
                    {
                        SectionValidate(ObjProperty.ObjCurrent, 0, 1);
                    }
                    else if (e.Control && e.KeyCode == Keys.C)
                    {
                        copyobj = ObjProperty.ObjCurrent;
                    }
                    PPGmain.Refresh();
                    SelectBox.MoveHandles();
                    return;
                }
                #endregion

                #region SHIFT Delete
                // Shift+Delete repeats the context-menu removal: child labels for a QryID above 0
                // first, then the label itself, both from storage and from PicMain.
                if (e.Shift)
                {
                    if (e.Shift && e.KeyCode == Keys.Delete)
                    {
                        if (ObjProperty.ObjCurrent.QryID > 0)
                        {
                            List<Resources.PrnLabel> ObjPrnLabel = new List<PrnLabel>();
                            foreach (Control cr in PicMain.Controls)
                            {
                                if (cr.GetType() == typeof(Resources.PrnLabel))
                                {
                                    PrnLabel c = (PrnLabel)cr;
                                    if (c.ParentID == ObjProperty.ObjCurrent.ID)
                                    {
                                        objprint.DeleteDetailsData(c.ID.ToString());
                                        ObjPrnLabel.Add(c);
                                    }
                                }
                            }
                            foreach (Resources.PrnLabel c1 in ObjPrnLabel)
                            {
                                PicMain.Controls.Remove(c1);

                            }
                        }

                        objprint.DeleteDetailsData(ObjProperty.ObjCurrent.ID.ToString());
                        PicMain.Controls.Remove(ObjProperty.ObjCurrent);
                        SelectBox.HideHandles();
                        PicMain.Refresh();
                        return;
                    }
                }
                #endregion
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                ObjProperty.ObjCurrent = null;
                for (int i = 0; i < _Labels.Length; i++)
                {
                    if (_Labels[i] != null)
                    {
                        if (_Labels[i].FieldType == "Label")
                        {
                            _Labels[i].BackColor = System.Drawing.Color.LightBlue;
                        }
                        else if (_Labels[i].FieldType == "Summary")
                        {
                            _Labels[i].BackColor = System.Drawing.Color.LightYellow;
                        }
                        else if (_Labels[i].ParentID > 0)
                        {
                            _Labels[i].BackColor = System.Drawing.Color.LightSkyBlue;
                        }
                        else if (_Labels[i].FieldType == "Horizontal Line" || _Labels[i].FieldType == "Vertical Line")
                        {
                            _Labels[i].BackColor = System.Drawing.Color.FromArgb(-16777216);
                            _Labels[i].ForeColor = System.Drawing.Color.FromArgb(-16777216);
                        }
                        else
                        {
                            _Labels[i].BackColor = System.Drawing.Color.White;
                        }
                        _Labels[i] = null;
                    }

                }
                Array.Resize<PrnLabel>(ref _Labels, 0);
                foreach (System.Windows.Forms.Control c in PicMain.Controls)
                {
                    if (c is PrnLabel)
                    {
                        PrnLabel objlabel = (PrnLabel)c;
                        if (objlabel != null && objlabel.Section == this.CurrentSeaction)
                        {
                            Array.Resize(ref _Labels, _Labels.Length + 1);
                            _Labels[_Labels.Length - 1] = objlabel;
                            if (objlabel.FieldType != "Box")
                                objlabel.BackColor = System.Drawing.Color.Green;
                        }
                    }
                }
            }
            else if (legnth > 0)
            {
                #region All Control

                bool BlnMoved = true;
                this.ActiveControl = null;
                System.Windows.Forms.Keys keyback = Keys.Left;
                for (int i = 0; i < legnth; i++)
                {
                    keyback = e.KeyCode;
                    if (_Labels[i] != null)
                    {
                        if (e.Control && e.KeyCode == Keys.Left)
                        {
                            BlnMoved = SectionValidate(_Labels[i], -1, 0);
                        }
                        else if (e.Control && e.KeyCode == Keys.Right)
                        {
                            BlnMoved = SectionValidate(_Labels[i], 1, 0);
                        }
                        else if (e.Control && e.KeyCode == Keys.Up)
                        {
                            BlnMoved = SectionValidate(_Labels[i], 0, -1);
                        }
                        else if (e.Control && e.KeyCode == Keys.Down)
                        {
                            BlnMoved = SectionValidate(_Labels[i], 0, 1);
                        }
                        if (BlnMoved == false)
                        {
                            MessageBox.Show("Unable to move.. Section validate faild..");

                            for (int j = 0; j < i; j++)
                            {
                                if (e.Control && keyback == Keys.Right)
                                {
                                    BlnMoved = SectionValidate(_Labels[j], -1, 0);
                                }
                                else if (e.Control && keyback == Keys.Left)
                                {
                                    BlnMoved = SectionValidate(_Labels[j], 1, 0);
                                }
                                else if (e.Control && keyback == Keys.Down)
                                {
                                    BlnMoved = SectionValidate(_Labels[j], 0, -1);
                                }
                                else if (e.Control && keyback == Keys.Up)
                                {
                                    BlnMoved = SectionValidate(_Labels[j], 0, 1);
                                }
                            }
                            return;
                        }

                    }
                    SelectBox.HideHandles();
                }
                PPGmain.Refresh();
                SelectBox.MoveHandles();
                #endregion
            }
        }

        /// <summary>
        /// Saves positions through Savedetails with the print mode from SubReSetPage: the single
        /// current label if there is one, otherwise each label in the multi-selection. It saves
        /// only on a key-up that reports neither Alt nor Control.
        /// </summary>
        private void FrmNewPrintProfile_KeyUp(object sender, KeyEventArgs e)
        {
            int legnth = _Labels.Length;
            if (ObjProperty.ObjCurrent != null && !e.Alt && !e.Control)
            {
                objprt.Savedetails(ObjProperty.ObjCurrent, IntProfileID, ObjProperty.printmode);
            }
            else if (legnth > 0 && !e.Alt && !e.Control)
            {
                for (int i = 0; i < legnth; i++)
                {
                    if (_Labels[i] != null)
                    {
                        objprt.Savedetails(_Labels[i], IntProfileID, ObjProperty.printmode);
                    }
                }
            }
        }
        /// <summary>
        /// The row count is editable only for paper mode index 1. Every other mode makes it
        /// read-only and resets it to "0", which Cmdsave_Click stores as IntPPH_NoOfRows.
        /// </summary>
        private void cmbPaperMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                txtnoofrows.ReadOnly = true;
                if (cmbPaperMode.SelectedIndex == 1)
                {
                    txtnoofrows.ReadOnly = false;
                }
                else
                {
                    txtnoofrows.Text = "0";
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the same TextBox after writing "0" into it when it is empty. The zero therefore
        /// also shows on the form.
        /// </summary>
        private TextBox textboxchk(Object sender)
        {
            TextBox tx = sender as TextBox;
            if (string.IsNullOrEmpty(tx.Text))
            {
                tx.Text = "0";
            }
            return tx;
        }

        /// <summary>
        /// Comparing with != 0 also covers negatives, whose remainder is -1: IsOdd(-3) is true and
        /// IsOdd(4) is false.
        /// </summary>
        public static bool IsOdd(int value)
        {
            return value % 2 != 0;
        }

        /// <summary>
        /// Tries to open the file for reading with no sharing, and any IOException counts as
        /// locked. A missing file also returns true, because FileNotFoundException is an
        /// IOException. The finally block closes a stream that did open before false is returned.
        /// </summary>
        public static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            return false;
        }




 



        /// <summary>
        /// Clears PicMain and loads the header for the ID. It sets the print mode and tool
        /// availability from printer type and windows print, reloads the field list and layout, and
        /// shows the toolbar. Cmdsave_Click and CmdView_Click both end up here.
        /// </summary>
        private void SubReSetPage(string StrProfileID)
        {
            // The foreach is repeated until the collection is empty, since removing controls while
            // walking it may leave some behind.
            do
            {
                foreach (Control c in PicMain.Controls)
                {
                    PicMain.Controls.Remove(c);
                }
            } while (PicMain.Controls.Count != 0);
            IntProfileID = short.Parse(StrProfileID);
            ObjPrntSave.GetHeaderDetails(StrProfileID);
            ObjProperty.Intmanualsapace = ObjPrntSave.IntPPH_manualSpc;
            ObjProperty.StrPrintName = objprint.PrinterName;
            objprint.SetpageSize(StrProfileID);
            tblhrline.Enabled = false;
            TSBdrawline.Enabled = false;
            TSBdrwbox.Enabled = false;
            tspdf.Enabled = false;
            dtControl.Rows.Clear();
            LstSelectColumn.DataSource = dtControl;
            // Printer type 1 without windows print is DotMatrix, and type 1 with windows print is
            // DotWindows. Every other type is Laser, which enables the line, box, PDF and
            // horizontal line tools, except that paper model 2 disables line drawing again.
            if (ObjPrntSave.IntPPH_PrinterType == 1 && ObjPrntSave.IntPPH_Winprint == 0)
            {
                ObjProperty.printmode = printmode.DotMatrix;
            }
            else if (ObjPrntSave.IntPPH_PrinterType == 1 && ObjPrntSave.IntPPH_Winprint == 1)
            {
                ObjProperty.printmode = printmode.DotWindows;
            }
            else
            {
                ObjProperty.printmode = printmode.Laser;
                tblhrline.Enabled = true;
                TSBdrawline.Enabled = true;
                TSBdrwbox.Enabled = true;
                tspdf.Enabled = true;
                if (ObjPrntSave.IntPPH_PaperModel == 2)
                {
                    TSBdrawline.Enabled = false;
                }
            }
            // Font colour is offered only for printer type 0.
            if (ObjPrntSave.IntPPH_PrinterType == 0)
            {
                TSMFontColor.Visible = true;
            }
            else
            {
                TSMFontColor.Visible = false;
            }

            PicMain.Left = 0;
            PicMain.Top = 0;
            PicMain.Image = null;
            PicMain.Refresh();
            SetHeaderFooter();
            // Setting index 0 raises SelectedIndexChanged only when the index actually changes.
            // That is why FillColumnList is also called directly, before SubLoadProfile places the
            // saved fields.
            CmbSection.SelectedIndex = 0;
            FillColumnList();
            SubLoadProfile(StrProfileID);
            TSBEditProfile.Visible = true;
            TSBProperty.Visible = true;
            TSBPreView.Visible = true;
            TSBprint.Visible = true;
            tspdf.Visible = true;
            TSTSeqno.Visible = true;
            TSLSeqNo.Visible = true;
            TSBFieldSelect.Visible = true;
            TSBFields.Visible = true;
            TSBaddtext.Visible = true;
            TSBdrawline.Visible = true;
            TSBdrwbox.Visible = true;
            tblhrline.Visible = true;
            TSBLeft.Visible = true;
            TSBRight.Visible = true;
            TSBTop.Visible = true;
            TSBBottom.Visible = true;
            TSS2.Visible = true;
            SubWindows("FieldSelect");
        }
    }
}
