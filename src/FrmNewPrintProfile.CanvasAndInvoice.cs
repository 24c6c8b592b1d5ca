/*
 * Runs the print-profile designer canvas and the invoice print run. Items waiting as rows in
 * dtControl are placed on the PicMain canvas by PastControl. PicMain_MouseDown chooses their print
 * section by testing the click point against the header, footer and acknowledge bands that
 * objprint holds, and PicMain_MouseMove and PicMain_Click test the same bands to show the section
 * and set the menus. Placed labels share one set of mouse handlers, which select them, group them
 * in the _Labels array, drag them through SectionValidate and save them through
 * objprt.Savedetails. DisplayInvoice reads the profile header and prints or previews by one of
 * three paths: laser drawing through prnDocument, a dot-matrix text file that
 * PrntDocprint_PrintPage pages out, or WinDotMatrix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

using GarreDor.Common;
using PrjPrinter.Resources;
using System.IO;

namespace PrjPrinter
{
    /// <summary>
    /// partial class for the FrmNewPrintProfile
    /// 
    /// </summary>
    public partial class FrmNewPrintProfile : Form
    {
        /// <summary>
        /// Builds one PrnLabel from the first row of dtControl, where column 0 is the item kind and
        /// column 1 is its text or, for a Summary, its query id. It places the label's top-left
        /// corner at X,Y on PicMain in the given section, makes it the current object in the
        /// property grid, and then removes that row. Each call therefore uses up exactly one queued
        /// row, and dtControl must hold at least one row. Width and Height apply only to a Summary,
        /// and ParentID and objparent tie an item to the summary it belongs to.
        /// </summary>
        private void PastControl(int X, int Y, int section, int Width = 0, int Height = 0, int ParentID = 0, object objparent = null)
        {
            PrnLabel temp = new PrnLabel();
            // Horizontal lines are fixed at 2 px high because the minimum and maximum heights are
            // equal. A 0 width in those sizes leaves the width free, so it comes from copyobj when
            // a copied item exists and is 120 px otherwise.
            if (dtControl.Rows[0][0].ToString() == "Horizontal Line")
            {
                temp.AutoSize = false;
                temp.Height = 2;
                temp.MaximumSize = new Size(0, 2);
                temp.MinimumSize = new Size(0, 2);
                temp.BorderStyle = BorderStyle.None;
                temp.BackColor = Color.Black;
                temp.ForeColor = Color.Black;
                if (copyobj != null)
                {
                    temp.Width = copyobj.Width;
                }
                else
                {
                    temp.Width = 120;
                }
            }
            else if (dtControl.Rows[0][0].ToString() == "Vertical Line")
            {
                // Same as the horizontal line with the axes swapped: the width is locked at 2 px
                // and the height comes from copyobj or is 120 px.
                temp.AutoSize = false;
                temp.Width = 2;
                temp.MaximumSize = new Size(2, 0);
                temp.MinimumSize = new Size(2, 0);
                temp.BorderStyle = BorderStyle.None;
                temp.BackColor = Color.Black;
                temp.ForeColor = Color.Black;
                if (copyobj != null)
                {
                    temp.Height = copyobj.Height;
                }
                else
                {
                    temp.Height = 120;
                }
            }
            else if (dtControl.Rows[0][0].ToString() == "Box")
            {
                // A box starts at 50 x 50 px. A Size of 0,0 for both the minimum and the maximum
                // sets no size limit, so the box can be resized freely.
                temp.AutoSize = false;
                temp.Width = 50;
                temp.Height = 50;
                temp.MaximumSize = new Size(0, 0);
                temp.MinimumSize = new Size(0, 0);
                temp.SendToBack();
            }
            else if (dtControl.Rows[0][0].ToString() == "Summary")
            {
                // A Summary takes the Width and Height arguments. Both default to 0, and
                // ctrl_DoubleClick passes 0 as well.
                temp.AutoSize = false;
                temp.Width = Width;
                temp.Height = Height;
                temp.MaximumSize = new Size(0, 0);
                temp.MinimumSize = new Size(0, 0);
                temp.SendToBack();
                temp.BackColor = Color.LightYellow;
            }
            else
            {
                // Fields, labels and any other kind size themselves to their text.
                temp.AutoSize = true;
            }
            temp.FieldType = dtControl.Rows[0][0].ToString();
            temp.Text = dtControl.Rows[0][1].ToString();
            // For a Summary, column 1 holds the query id rather than display text, so the text is
            // cleared and the id is parsed into QryID. Every other kind gets QryID 0.
            if (dtControl.Rows[0][0].ToString() == "Summary")
            {
                temp.Text = "";
                temp.QryID = CommonUtil.ConvertToInt(dtControl.Rows[0][1].ToString());
            }
            else
            {
                temp.QryID = 0;
            }
            temp.ParentID = ParentID;
            // Items created for a summary are tinted light sky blue and keep a reference to it.
            // ctrlToMove_MouseDown restores this same colour when an item with a ParentID above
            // zero leaves a group.
            if (objparent != null)
            {
                temp.BackColor = Color.LightSkyBlue;
                temp.ObjParent = objparent;
            }
            // Setting Parent adds the label to PicMain.Controls, which is the collection the
            // summary grouping code scans for children.
            temp.Parent = PicMain;
            temp.DotMatrixfnt = ObjProperty.FntName;
            // Lines keep the None set above, as they load; a border leaves a 2 px line no client area to click.
            if (temp.FieldType != "Horizontal Line" && temp.FieldType != "Vertical Line")
                temp.BorderStyle = BorderStyle.FixedSingle;
            // Every new item starts with ID 0. ctrlToMove_MouseDown finds a summary's children by
            // matching their ParentID against the summary's ID.
            temp.ID = 0;
            temp.Font = new Font("Arial", 9);
            
            // Every placed item shares these handlers, so selecting, dragging, saving and
            // double-click editing behave the same for every kind. Boxes and summaries also get
            // PicMain_MouseDown further below.
            temp.MouseDown += ctrlToMove_MouseDown;
            temp.MouseUp += ctrlToMove_MouseUp;
            temp.MouseMove += ctrlToMove_MouseMove;
            temp.MouseLeave += Ctrl_MouseLeave;
            temp.DoubleClick += ctrl_DoubleClick;
            temp.ContextMenuStrip = CMTemp;

            // The profile id, the manual spacing and the printer name are copied into ObjProperty
            // alongside the new item.
            ObjProperty.Intprofile = IntProfileID;
            ObjProperty.Intmanualsapace = ObjPrntSave.IntPPH_manualSpc;
            ObjProperty.StrPrintName = objprint.PrinterName;

            temp.Section = section;
            temp.SkipPrint = "0";
            temp.FrontSpace = 0;
            temp.BringToFront();
            // Boxes and summaries go behind the other items, as they load, so items over them stay
            // clickable.
            if (temp.FieldType == "Box" || temp.FieldType == "Summary")
            {
                temp.SendToBack();
            }
            // Cnttype tells the property object what kind of item is current. Fields and the
            // fallback input kind get a width of Length times 10 px. That width uses whatever
            // Length holds at this point, because the default lookup that sets Length runs later.
            if (dtControl.Rows[0][0].ToString() == "Field")
            {
                ObjProperty.Cnttype = Controltype.Label;
                temp.Width = temp.Length * 10;
            }
            else if (dtControl.Rows[0][0].ToString() == "Vertical Line")
            {
                ObjProperty.Cnttype = Controltype.Verticalline;
            }
            else if (dtControl.Rows[0][0].ToString() == "Horizontal Line")
            {
                ObjProperty.Cnttype = Controltype.Horizontalline;
            }
            else if (dtControl.Rows[0][0].ToString() == "Box")
            {
                // A box or summary also forwards its mouse-down to PicMain_MouseDown, so pressing
                // on one while an item is queued still places that item. Boxes also swap CMTemp
                // for BoxMenu as their context menu.
                temp.MouseDown += PicMain_MouseDown;
                ObjProperty.Cnttype = Controltype.Box;
                temp.ContextMenuStrip = BoxMenu;
            }
            else if (dtControl.Rows[0][0].ToString() == "Summary")
            {
                temp.MouseDown += PicMain_MouseDown;
                ObjProperty.Cnttype = Controltype.Summary;
            }
            else
            {
                ObjProperty.Cnttype = Controltype.InputBox;
                temp.Width = temp.Length * 10;
            }


            // Looks up stored defaults keyed by the item's text. PDV_textalign values 1, 2 and 3
            // map to left, right and centre, and any other value leaves the current alignment.
            // PDV_textlengh fills Length and PDV_decimalformat fills NumFormat. int.Parse throws
            // if any of these columns is empty or not a number.
            DataTable dtdefault = objprint.Getdefaultvalue(temp.Text.ToString());
            if (dtdefault != null && dtdefault.Rows.Count > 0)
            {
                DataRow drdflt = dtdefault.Rows[0];
                if (int.Parse(drdflt["PDV_textalign"].ToString()) == 1)
                {
                    temp.TextAlign = ContentAlignment.MiddleLeft;
                }
                else if (int.Parse(drdflt["PDV_textalign"].ToString()) == 2)
                {
                    temp.TextAlign = ContentAlignment.MiddleRight;
                }
                else if (int.Parse(drdflt["PDV_textalign"].ToString()) == 3)
                {
                    temp.TextAlign = ContentAlignment.MiddleCenter;
                }
                temp.Length = int.Parse(drdflt["PDV_textlengh"].ToString());
                temp.NumFormat = int.Parse(drdflt["PDV_decimalformat"].ToString());
            }
            else
            {
                // When no stored default exists, the item is left aligned, has a Length of 10 and
                // uses format 0.
                temp.TextAlign = ContentAlignment.MiddleLeft;
                temp.Length = 10;
                temp.NumFormat = 0;
            }

            // The position is set after all sizing. ObjProperty keeps the position converted by
            // GetMMValue for display in the property grid.
            temp.Left = X;
            temp.Top = Y;
            ObjProperty.ObjCurrent = temp;
            // WireControl attaches the selection handles to the new item, and the property window
            // is then shown and refreshed so it reflects that item.
            SelectBox.WireControl(temp);
            ObjProperty.IntXpos = objprint.GetMMValue(X);
            ObjProperty.IntYpos = objprint.GetMMValue(Y);
            SubWindows("PropertyWin");
            PPGmain.Refresh();
            // Labels get light blue, the same colour the grouping code restores when a label
            // leaves a selection.
            if (temp.FieldType == "Label")
            {
                temp.BackColor = Color.LightBlue;
            }
            // Removing the used row is what lets the next click, or the next loop pass in
            // ctrl_DoubleClick, place the following queued row. Once the table is empty,
            // PicMain_MouseDown does nothing.
            dtControl.Rows.RemoveAt(0);
        }
        /// <summary>
        /// Places the first queued item where the canvas is pressed, provided its kind is one of
        /// the six listed. Column 2 of the row must parse as a number and limits where the item may
        /// go: 1 allows only the acknowledge, header and footer bands, 2 allows only the detail
        /// band, and any other value allows any band. A press that matches no allowed band places
        /// nothing and leaves the row queued.
        /// </summary>
        private void PicMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (dtControl.Rows.Count > 0)
            {
                if (dtControl.Rows[0][0].ToString() == "Field"
                    || dtControl.Rows[0][0].ToString() == "Horizontal Line"
                    || dtControl.Rows[0][0].ToString() == "Vertical Line"
                    || dtControl.Rows[0][0].ToString() == "Label"
                    || dtControl.Rows[0][0].ToString() == "Box"
                    || dtControl.Rows[0][0].ToString() == "Summary"
                    )
                {
                    if (Int16.Parse(dtControl.Rows[0][2].ToString()) == 1)
                    {
                        // Bands are tested in a fixed order, so a point in two bands goes to the
                        // first match: the acknowledge strip at the right edge, then the paper
                        // header, paper footer, page header and page footer. Adding 16 px to the
                        // click point widens the acknowledge and header bands. Example: with a
                        // page width of 800, an Ackwidth of 100 and e.X at 690, the test is 700 <=
                        // 706, so the item goes to the acknowledge section.
                        if ((((float)objprint.pagewidth) - objprint.Ackwidth) <= e.X + 16)
                        {
                            //ACKNOWLEDGE
                            PastControl(e.X, e.Y, PrintSection.Ack);
                        }
                        else if (objprint.Header >= e.Y + 16)
                        {
                            //PAPER HEADER
                            PastControl(e.X, e.Y, PrintSection.PaperHeader);
                        }
                        else if (PicMain.Height - objprint.footer <= e.Y)
                        {
                            //PAPER FOOTER
                            PastControl(e.X, e.Y, PrintSection.PaperFooter);
                        }
                        else if ((((float)objprint.pageHeader) + objprint.Header) >= e.Y + 16)
                        {
                            //PAGE HEADER
                            PastControl(e.X, e.Y, PrintSection.PageHeader);
                        }
                        else if (PicMain.Height - (((float)objprint.pagefooter) + objprint.footer) <= e.Y)
                        {
                            //PAGE FOOTER
                            PastControl(e.X, e.Y, PrintSection.PageFooter);
                        }
                    }
                    else if (Int16.Parse(dtControl.Rows[0][2].ToString()) == 2)
                    {
                        // The detail band accepts a point from 16 px above the paper header's
                        // lower edge to 16 px above the paper footer's top. Example: with Header
                        // at 100, a canvas 1000 high and footer at 80, any e.Y from 84 through 904
                        // qualifies.
                        if (objprint.Header <= e.Y + 16 && PicMain.Height - objprint.footer >= e.Y + 16)
                        {
                            //DETAIL
                            PastControl(e.X, e.Y, PrintSection.Details);
                        }
                    }
                    else
                    {
                        // Uses the same band order as kind 1 and adds detail as the last fallback.
                        // A point that lies in both the detail band and a page band therefore goes
                        // to the page band.
                        if ((((float)objprint.pagewidth) - objprint.Ackwidth) <= e.X + 16)
                        {
                            //ACKNOWLEDGE
                            PastControl(e.X, e.Y, PrintSection.Ack);
                        }
                        else if (objprint.Header >= e.Y + 16)
                        {
                            //PAPER HEADER
                            PastControl(e.X, e.Y, PrintSection.PaperHeader);
                        }
                        else if (PicMain.Height - objprint.footer <= e.Y)
                        {
                            //PAPER FOOTER
                            PastControl(e.X, e.Y, PrintSection.PaperFooter);
                        }
                        else if ((((float)objprint.pageHeader) + objprint.Header) >= e.Y + 16)
                        {
                            //PAGE HEADER
                            PastControl(e.X, e.Y, PrintSection.PageHeader);
                        }
                        else if (PicMain.Height - (((float)objprint.pagefooter) + objprint.footer) <= e.Y)
                        {
                            //PAGE FOOTER
                            PastControl(e.X, e.Y, PrintSection.PageFooter);
                        }
                        else if (objprint.Header <= e.Y + 16 && PicMain.Height - objprint.footer >= e.Y + 16)
                        {
                            //DETAIL
                            PastControl(e.X, e.Y, PrintSection.Details);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Handles a press on a placed item in three ways. Ctrl plus left on anything but a summary
        /// toggles that item in the _Labels group. Ctrl plus left on a summary replaces the group
        /// with the summary and every item whose ParentID equals its ID. A plain left press clears
        /// the group, selects the item and starts a drag.
        /// </summary>
        private void ctrlToMove_MouseDown(object sender, MouseEventArgs e)
        {
            PrnLabel objCurrent = sender as PrnLabel;
            // Clearing ActiveControl first takes focus away from whatever control held it before
            // the canvas claims it.
            this.ActiveControl = null;
            // Mono keeps the focus where it was, even in a hidden list, so the canvas takes it.
            PicMain.Focus();
            int IntIndex = -1;

            if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.Control && objCurrent.FieldType != "Summary")
            {
                //add to group
                int intlength = _Labels.Length;
                // A linear search for the item in the group; IntIndex stays -1 if the item is not
                // there.
                for (int i = 0; i < intlength; i++)
                {
                    if (_Labels[i] == objCurrent)
                    {
                        IntIndex = i;
                        break;
                    }
                }

                // Adding an item grows the array by one and enables the TSBLeft, TSBRight, TSBTop
                // and TSBBottom buttons. Group members turn green, except boxes, which keep their
                // colour.
                if (IntIndex == -1)
                {
                    TSBLeft.Enabled = true;
                    TSBRight.Enabled = true;
                    TSBTop.Enabled = true;
                    TSBBottom.Enabled = true;

                    Array.Resize(ref _Labels, _Labels.Length + 1);
                    _Labels[_Labels.Length - 1] = objCurrent;

                    if (objCurrent.FieldType != "Box")
                    {
                        objCurrent.BackColor = Color.Green;
                    }

                }
                else
                {
                    //remove from group
                    if (_Labels[IntIndex].FieldType == "Label")
                    {
                        // Removing an item restores its normal colour: labels light blue,
                        // summaries light yellow, summary children light sky blue and everything
                        // else white. The item leaves a null slot instead of shrinking the array,
                        // so every later loop over _Labels must skip nulls.
                        _Labels[IntIndex].BackColor = Color.LightBlue;
                    }
                    else if (_Labels[IntIndex].FieldType == "Summary")
                    {
                        _Labels[IntIndex].BackColor = Color.LightYellow;
                    }
                    else if (_Labels[IntIndex].ParentID > 0)
                    {
                        _Labels[IntIndex].BackColor = Color.LightSkyBlue;
                    }
                    else
                    {
                        _Labels[IntIndex].BackColor = Color.White;
                    }
                    _Labels[IntIndex] = null;

                }
            }
            else if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.Control && objCurrent.FieldType == "Summary")
            {
                //add to group if the fieldtype is summary
                int intlength = _Labels.Length;
                // Any existing group is cleared first, and each member gets its normal colour
                // back. The slots are nulled but not removed, so the summary and its children are
                // appended after them.
                for (int i = 0; i < intlength; i++)
                {
                    if (_Labels[i] != null)
                    {
                        if (_Labels[i].FieldType == "Label")
                        {
                            _Labels[i].BackColor = Color.LightBlue;
                        }
                        else if (_Labels[i].FieldType == "Summary")
                        {
                            _Labels[i].BackColor = Color.LightYellow;
                        }
                        else if (_Labels[i].ParentID > 0)
                        {
                            _Labels[i].BackColor = Color.LightSkyBlue;
                        }
                        else
                        {
                            _Labels[i].BackColor = Color.White;
                        }
                        _Labels[i] = null;
                    }
                }

                List<PrnLabel> Labels = new List<PrnLabel>();
                // Children are found by scanning every PrnLabel on the canvas for a ParentID equal
                // to the summary's ID.
                foreach (Control ctl in PicMain.Controls)
                {
                    if (ctl.GetType() == typeof(PrnLabel))
                    {
                        PrnLabel ctrl = (PrnLabel)ctl;
                        if (ctrl.ParentID == objCurrent.ID)
                        {
                            Labels.Add(ctrl);
                        }
                    }
                }
                // The summary goes in first, followed by each child, with one resize per item.
                // Children turn lime green, while the summary keeps its own colour.
                Array.Resize(ref _Labels, _Labels.Length + 1);
                _Labels[_Labels.Length - 1] = objCurrent;
                foreach (PrnLabel lbl in Labels)
                {
                    Array.Resize(ref _Labels, _Labels.Length + 1);
                    _Labels[_Labels.Length - 1] = lbl;
                    lbl.BackColor = Color.LimeGreen;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A plain press ends grouping: it disables the four buttons, gives every member
                // its normal colour back and shrinks the array to length 0.
                TSBLeft.Enabled = false;
                TSBRight.Enabled = false;
                TSBTop.Enabled = false;
                TSBBottom.Enabled = false;

                int intlength = _Labels.Length;
                for (int i = 0; i < intlength; i++)
                {
                    if (_Labels[i] != null)
                    {
                        if (_Labels[i].FieldType == "Label")
                        {
                            _Labels[i].BackColor = Color.LightBlue;
                        }
                        else if (_Labels[i].FieldType == "Summary")
                        {
                            _Labels[i].BackColor = Color.LightYellow;
                        }
                        else if (_Labels[i].ParentID > 0)
                        {
                            _Labels[i].BackColor = Color.LightSkyBlue;
                        }
                        else
                        {
                            _Labels[i].BackColor = Color.White;
                        }
                        _Labels[i] = null;
                    }

                }
                Array.Resize(ref _Labels, 0);

                SelectBox.HideHandles();
                // mMouseDown, together with the press point in startx and starty, lets
                // ctrlToMove_MouseMove drag only this item until ctrlToMove_MouseUp resets them.
                mMouseDown = true;
                startx = e.X;
                starty = e.Y;
                ObjProperty.ObjCurrent = objCurrent;
                ObjProperty.StrPrintName = objprint.PrinterName;
                ObjProperty.Intprofile = IntProfileID;
                SelectBox.WireControl(objCurrent);
                PPGmain.Refresh();
                SubWindows("PropertyWin");
                if (objCurrent.FieldType == "Label")
                {
                    objCurrent.Cursor = Cursors.SizeAll;
                }
            }
        }

        /// <summary>
        /// Ends a press by saving the item through objprt.Savedetails with the current print mode,
        /// then resetting the drag state and the cursor. It saves on every release, including after
        /// a Ctrl-click that only changed the group.
        /// </summary>
        private void ctrlToMove_MouseUp(object sender, MouseEventArgs e)
        {
            PrnLabel objCurrent = sender as PrnLabel;
            objprt.Savedetails(sender, IntProfileID, ObjProperty.printmode);
            mMouseDown = false;
            PPGmain.Refresh();
            startx = 0;
            starty = 0;
            objCurrent.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Moves the item only while it is the current object and the button is held down.
        /// SectionValidate receives the pointer position relative to the item, not to the canvas.
        /// </summary>
        private void ctrlToMove_MouseMove(object sender, MouseEventArgs e)
        {
            PrnLabel objCurrent = sender as PrnLabel;
            if (ObjProperty.ObjCurrent == objCurrent && mMouseDown)
            {
                SectionValidate(objCurrent, e.X, e.Y);

            }
        }
        /// <summary>
        /// Whenever the pointer leaves any placed item, this saves ObjProperty.ObjCurrent, which
        /// may be a different item from the one the pointer left.
        /// </summary>
        private void Ctrl_MouseLeave(object sender, EventArgs e)
        {
            if (ObjProperty.ObjCurrent != null)
            {
                objprt.Savedetails(ObjProperty.ObjCurrent, IntProfileID, ObjProperty.printmode);
            }
        }

        /// <summary>
        /// A double-click opens an editor that depends on the kind. A box takes a background image
        /// from a chosen file. A summary opens FrmSummaryColumns and places the columns it returns
        /// as children of the summary. Other kinds do nothing.
        /// </summary>
        private void ctrl_DoubleClick(object sender, EventArgs e)
        {
            PrnLabel objCurrent = sender as PrnLabel;
            if (objCurrent.FieldType == "Box")
            {
                OpenFileDialog Ofd = new OpenFileDialog();
                if (Ofd.ShowDialog() == DialogResult.OK)
                {
                    // The whole file is read into BKimage, which keeps the raw bytes with the
                    // item, and the displayed image is decoded from a MemoryStream over those same
                    // bytes.
                    FileStream fs = new FileStream(Ofd.FileName, FileMode.Open, FileAccess.Read);
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, Convert.ToInt32(fs.Length));
                    fs.Close();
                    objCurrent.BKimage = bytes;
                    MemoryStream ms = new MemoryStream(bytes);
                    objCurrent.Image = Image.FromStream(ms);
                    objCurrent.Refresh();
                }
            }
            else if (objCurrent.FieldType == "Summary")
            {
                // The queue is emptied so that only the rows the dialog returns get placed.
                dtControl.Rows.Clear();
                FrmSummaryColumns objsumcols = new FrmSummaryColumns(IntProfileID.ToString(), ObjPrntSave.StrPPH_ProfileFor, ObjPrntSave.StrPPH_ProfileName, objCurrent.QryID.ToString(), objCurrent.ID.ToString(), "3");
                objsumcols.ShowDialog();
                DataTable dt = objsumcols.dtControl;
                int IntXOffset = 0;
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Each returned row is copied into the queue and placed at once by
                    // PastControl, which removes it again, so the queue never holds more than one
                    // row here. Children go into the PaperFooter section at the summary's top
                    // edge, each 5 px further right. For three columns the offsets are 0, 5 and
                    // 10, and all three are tied to the summary through ParentID and objparent.
                    foreach (DataRow dr in dt.Rows)
                    {
                        dtControl.ImportRow(dr);
                        PastControl(objCurrent.Left + IntXOffset, objCurrent.Top, PrintSection.PaperFooter, 0, 0, objCurrent.ID, objCurrent);
                        IntXOffset += 5;
                    }
                }


            }
        }
        /// <summary>
        /// Tracks the pointer over the canvas. It stores the position in pnt for PicMain_Click,
        /// shows both coordinates through GetMMValue, and names the section under the pointer. The
        /// section tests match PicMain_MouseDown in the same order but without the 16 px margin,
        /// and detail is the fallback.
        /// </summary>
        private void PicMain_MouseMove(object sender, MouseEventArgs e)
        {
            pnt.X = e.X;
            pnt.Y = e.Y;
            LabXpos.Text = "XPOS : " + objprint.GetMMValue(e.X);
            LabYPos.Text = "YPOS : " + objprint.GetMMValue(e.Y);

            // All section menu items are hidden first, and only the one that belongs to the
            // section found is shown again.
            CntPageheader.Visible = false;
            CntPagefooter.Visible = false;
            CntPaperheader.Visible = false;
            CntPaperfooter.Visible = false;

            CntPaperfooter.Visible = false;
            addSummarySeToolStripMenuItem.Visible = false;

            // Example with Header 100, pageHeader 50, a canvas 1000 high, footer 80 and pagefooter
            // 40, and x left of the acknowledge strip: y 90 is the paper header and y 130 is the
            // page header, since 150 >= 130. At y 900 the paper footer test (920 <= 900) fails,
            // but 880 <= 900 makes it the page footer. y 500 falls through to detail.
            if ((((float)objprint.pagewidth) - objprint.Ackwidth) <= e.X)
            {
                CurrentSeaction = PrintSection.Ack;
                LabSelSection.Text = "Acknowledge Section";
                CntPageheader.Visible = true;
            }
            else if (objprint.Header >= e.Y)
            {
                CurrentSeaction = PrintSection.PaperHeader;
                LabSelSection.Text = "Paper Header Section";
                CntPageheader.Visible = true;
            }
            
            else if (PicMain.Height - objprint.footer <= e.Y)
            {
                CurrentSeaction = PrintSection.PaperFooter;
                LabSelSection.Text = "Paper Footer Section";
                CntPagefooter.Visible = true;
                // The summary menu item appears only in the paper footer, and only when
                // IntPPH_PrinterType is 0 or IntPPH_Winprint is 1.
                if (ObjPrntSave.IntPPH_PrinterType == 0 || ObjPrntSave.IntPPH_Winprint == 1)
                {
                    addSummarySeToolStripMenuItem.Visible = true;
                }
            }
            else if ((((float)objprint.pageHeader) + objprint.Header) >= e.Y)
            {
                CurrentSeaction = PrintSection.PageHeader;
                LabSelSection.Text = "Page Header Section";
                CntPaperheader.Visible = true;
            }
            else if (PicMain.Height - (((float)objprint.pagefooter) + objprint.footer) <= e.Y)
            {
                CurrentSeaction = PrintSection.PageFooter;
                LabSelSection.Text = "Page Footer Section";
                CntPaperfooter.Visible = true;
            }
            else
            {
                CurrentSeaction = PrintSection.Details;
                LabSelSection.Text = "Page Detail Section";
            }
        }

        /// <summary>
        /// Shows the field selector and sets CmbSection from the last pointer position kept in pnt.
        /// Every header, footer and acknowledge band gives index 0, and the detail band gives index
        /// 1, using the same tests as PicMain_MouseMove.
        /// </summary>
        private void PicMain_Click(object sender, EventArgs e)
        {
            SubWindows("FieldSelect");
            if ((((float)objprint.pagewidth) - objprint.Ackwidth) <= pnt.X)
            {
                CmbSection.SelectedIndex = 0;
            }
            else if (objprint.Header >= pnt.Y)
            {
                CmbSection.SelectedIndex = 0;
            }
            else if (PicMain.Height - objprint.footer <= pnt.Y)
            {
                CmbSection.SelectedIndex = 0;
            }
            else if ((((float)objprint.pageHeader) + objprint.Header) >= pnt.Y)
            {
                CmbSection.SelectedIndex = 0;
            }
            else if (PicMain.Height - (((float)objprint.pagefooter) + objprint.footer) <= pnt.Y)
            {
                CmbSection.SelectedIndex = 0;
            }
            else
            {
                CmbSection.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// Shared by the section menu items: it passes the clicked item's text to ConvertSection
        /// for this profile, reloads the page, and switches the panels back to field selection.
        /// </summary>
        private void CntPageheader_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem objMenuItem = sender as ToolStripMenuItem;
            objprint.ConvertSection(objMenuItem.Text, IntProfileID);
            SubReSetPage(IntProfileID.ToString());
            PanFieldSelection.Visible = true;
            PanHeaderDetails.Visible = false;
        }
        /// <summary>
        /// Draws one laser page. A nonzero IntPrintReportId sends the drawing to ObjReportprintView
        /// with that report id; otherwise ObjprintView draws the document by IntPrintSeqno with the
        /// date range and copy number. Both views receive e, and this handler sets no HasMorePages
        /// itself.
        /// </summary>
        private void prnDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            if (IntPrintReportId != 0)
            {
                ObjReportprintView.SubLaserprint(e.Graphics, IntProfileID, IntPrintReportId, e, strPrintFor, Gcompanyid, Gtranyear, GDtHeader, GDtDetail, Dataload, GFrmPage, GToPage);
            }
            else
            {
                ObjprintView.SubLaserprint(e.Graphics, IntProfileID, IntPrintSeqno, e, strPrintFor, NoofCopy, Gcompanyid, Gtranyear, Gfrmdate, Gtodate, Dataload, GFrmPage, GToPage);
            }
        }

        /// <summary>
        /// Prints the text file written by the dot-matrix path as plain Arial 10 lines inside the
        /// margins. When no file name is set it returns at once, and the page is left with nothing
        /// drawn on it.
        /// </summary>
        private void PrntDocprint_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Font printFont = new Font("Arial", 10);
            if (ObjprintView.StrPPH_fileName == "" || ObjprintView.StrPPH_fileName == null)
            {
                return;
            }
            // The file stays open from page to page, so each page goes on where the last one stopped.
            if (streamToPrint == null)
            {
                streamToPrint = new StreamReader(ObjprintView.StrPPH_fileName);
            }
            // count is reset for each page, and DisplayInvoice also resets it before a preview.
            count = 0;
            float linesPerPage = 0;
            float yPos = 0;
            float leftMargin = e.MarginBounds.Left;
            float topMargin = e.MarginBounds.Top;
            string line = null;
            // Lines per page is the margin height divided by the font's line height. Example: a
            // 1000-unit margin with a 16-unit line gives 62.5, so count runs from 0 to 62 and 63
            // lines fit on the page.
            linesPerPage = e.MarginBounds.Height /
               printFont.GetHeight(e.Graphics);
            // count counts the lines of this page. The count test comes first, so a full page stops
            // before ReadLine is called.
            while (count < linesPerPage &&
               ((line = streamToPrint.ReadLine()) != null))
            {
                // Each line sits one font height lower than the last, starting at the top margin.
                yPos = topMargin + (count * printFont.GetHeight(e.Graphics));
                e.Graphics.DrawString(line, printFont, Brushes.Black,
                   leftMargin, yPos, new StringFormat());
                count++;
            }
            // A non-null line means the loop stopped at the page limit, so another page follows. A
            // null line means the file has ended, so the reader is closed and cleared and the next
            // print starts from the top.
            if (line != null)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
                streamToPrint.Close();
                streamToPrint = null;
            }
        }

        /// <summary>
        /// Prints or previews a single document when IntSeqNo is nonzero, or a date range when both
        /// dates are set; if neither is given, it does nothing and returns an empty string. It
        /// returns a message when no valid printer is found and an empty string otherwise. A
        /// nonzero selectedcopy prints only that copy number; otherwise copies 1 through NoOfCopy
        /// are printed, with 0 treated as 1. The arguments are kept in G-prefixed fields because
        /// the page handlers read them from there.
        /// </summary>
        public string DisplayInvoice(int profileid, int IntSeqNo, string strprntfor, int companyid, string tranyear, int NoOfCopy, string frmdate, string todate, bool BlnPrint = true, string PrinterName = "", int selectedcopy = 0, int frompage = 0, int topage = 0)
        {
            ObjprintView = ClsPrintPreView.Instance();
            IntPrintSeqno = IntSeqNo;
            strPrintFor = strprntfor;
            string StrPPH_PrinterName = "";
            if (IntPrintSeqno != 0 || (frmdate != "" && todate != ""))
            {
                // dt is the profile header, and every branch below reads its first row without
                // checking that the row exists.
                DataTable dt = objprint.GetPrnHeader(profileid);

                IntProfileID = profileid;
                Gcompanyid = companyid;
                Gtranyear = tranyear;
                Gfrmdate = frmdate;
                Gtodate = todate;

                //from and to page number
                GToPage = topage;
                GFrmPage = frompage;

                // Dataload is passed on to the laser views, and the paper model 2 paths set it to
                // false after measuring the detail height.
                Dataload = true;
                // An explicit printer name takes precedence over the stored PPS_PrinterName, and
                // validatePrinterName must accept whichever name is used.
                if (!string.IsNullOrEmpty(PrinterName))
                {
                    StrPPH_PrinterName = PrinterName;
                }
                else
                {
                    StrPPH_PrinterName = dt.Rows[0]["PPS_PrinterName"].ToString();
                }

                if (StrPPH_PrinterName == "")
                {
                    MessageBox.Show("Please select the default printer");
                    return "Please select the default printer";
                }

                if (!objprint.validatePrinterName(StrPPH_PrinterName))
                {
                    MessageBox.Show("Please select the default printer(Invalid Printer Name)");
                    return "Please select the default printer";
                }

                // The laser path runs when the printer type is 0, or when PPH_WinPrint is 1 and
                // this is a preview. A profile with PPH_WinPrint set to 1 therefore previews here
                // but prints through WinDotMatrix.
                if (int.Parse(dt.Rows[0]["PPH_PrinterType"].ToString()) == 0 || (int.Parse(dt.Rows[0]["PPH_WinPrint"].ToString()) == 1 && !BlnPrint))
                {
                    // The paper size is built in pixels from the stored width and height through
                    // GetPixelValue. In landscape the stored height becomes the size's width and
                    // the stored width becomes its height, while portrait keeps them as stored.
                    // PPH_CopyTobottom set to 1 doubles the height, and set to 2 doubles the
                    // width.
                    PaperSize ps;
                    if (dt.Rows[0]["PPH_orientation"].ToString() == "L")
                    {
                        ps = new PaperSize("A4Portrait", Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PaperHeight"].ToString()))), Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PaperWidth"].ToString()))));
                        if (CommonUtil.ConvertToInt(dt.Rows[0]["PPH_CopyTobottom"].ToString()) == 1)
                        {
                            ps.Height = ps.Height * 2;
                        }
                        else if (CommonUtil.ConvertToInt(dt.Rows[0]["PPH_CopyTobottom"].ToString()) == 2)
                        {
                            ps.Width = ps.Width * 2;
                        }

                        // Unless the paper model is 2, RawKind is set to Legal when the tested
                        // size is over 297 and to A4 otherwise. Landscape tests PPH_PaperWidth,
                        // and portrait tests PPH_PaperHeight.
                        if (dt.Rows[0]["PPH_PaperModel"].ToString() != "2")
                        {
                            if (double.Parse(dt.Rows[0]["PPH_PaperWidth"].ToString()) > 297)
                            {
                                ps.RawKind = (int)PaperKind.Legal;
                            }
                            else
                            {
                                ps.RawKind = (int)PaperKind.A4;
                            }
                        }
                    }
                    else
                    {
                        ps = new PaperSize("Sample", Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PaperWidth"].ToString()))), Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PaperHeight"].ToString()))));
                        if (CommonUtil.ConvertToInt(dt.Rows[0]["PPH_CopyTobottom"].ToString()) == 1)
                        {
                            ps.Height = ps.Height * 2;
                        }
                        else if (CommonUtil.ConvertToInt(dt.Rows[0]["PPH_CopyTobottom"].ToString()) == 2)
                        {
                            ps.Width = ps.Width * 2;
                        }
                        if (dt.Rows[0]["PPH_PaperModel"].ToString() != "2")
                        {
                            if (double.Parse(dt.Rows[0]["PPH_PaperHeight"].ToString()) > 297)
                            {
                                ps.RawKind = (int)PaperKind.Legal;
                            }
                            else
                            {
                                ps.RawKind = (int)PaperKind.A4;
                            }
                        }
                    }

                    // Paper model 2 sizes the page to its content: the measured detail height plus
                    // the paper and page header and footer heights, each converted to pixels.
                    // Example: a 500 px detail with converted bands of 40, 30, 20 and 10 gives a
                    // 600 px page.
                    if (dt.Rows[0]["PPH_PaperModel"].ToString() == "2")
                    {
                        Graphics g = this.CreateGraphics();
                        float IntHeight = ObjprintView.getdetailheight(g, IntProfileID, IntPrintSeqno, strPrintFor, Gcompanyid, Gtranyear, Gfrmdate, Gtodate);
                        ps.Height = (Convert.ToInt32(IntHeight) + Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PaperHeader"].ToString())))
                            + Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PaperFooter"].ToString()))) +
                            Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PageHeader"].ToString()))) +
                            Convert.ToInt32(objprint.GetPixelValue(double.Parse(dt.Rows[0]["PPH_PageFooter"].ToString()))));
                        Dataload = false;
                    }
                    else if (CommonUtil.ConvertToInt(dt.Rows[0]["PPH_RawKind"].ToString()) != 0)
                    {
                        ps.RawKind = CommonUtil.ConvertToInt(dt.Rows[0]["PPH_RawKind"].ToString());
                    }
                    prnDocument.DefaultPageSettings.PaperSize = ps;
                    if (dt.Rows[0]["PPH_orientation"].ToString() == "L")
                    {
                        prnDocument.DefaultPageSettings.Landscape = true;
                    }
                    else
                    {
                        prnDocument.DefaultPageSettings.Landscape = false;
                    }

                    // A preview shows prnDocument maximized with NoofCopy set to 1. Printing sets
                    // the printer, then either prints the one selected copy or loops over the
                    // copies, setting NoofCopy before each Print so the page handler receives that
                    // copy number.
                    if (!BlnPrint)
                    {
                        prnPreview.Document = prnDocument;
                        prnPreview.WindowState = FormWindowState.Maximized;
                        NoofCopy = 1;
                        prnPreview.ShowDialog();
                    }
                    else
                    {
                        prnDocument.PrinterSettings.PrinterName = StrPPH_PrinterName;
                        if (prnDocument.PrinterSettings.PrinterName == "")
                        {
                            MessageBox.Show("Please select the default printer");
                            return "Please select the default printer";
                        }
                        if (selectedcopy != 0)
                        {
                            NoofCopy = selectedcopy;
                            prnDocument.Print();
                        }
                        else
                        {
                            if (NoOfCopy == 0)
                            {
                                NoOfCopy = 1;
                            }
                            for (int i = 0; i < NoOfCopy; i++)
                            {
                                NoofCopy = i + 1;
                                prnDocument.PrinterSettings.PrintRange = PrintRange.SomePages;
                                prnDocument.Print();
                            }
                        }
                    }
                }
                else if (int.Parse(dt.Rows[0]["PPH_WinPrint"].ToString()) == 0)
                {
                    // The dot-matrix path runs when PPH_WinPrint is 0. The copy count starts at 1
                    // and is forced to 1 for a preview. SubDotMatrix receives either the selected
                    // copy number or each copy number in turn.
                    if (NoOfCopy == 0)
                    {
                        NoOfCopy = 1;
                    }
                    if (!BlnPrint)
                    {
                        NoOfCopy = 1;
                    }

                    int attempt = 0;
                    if (selectedcopy != 0)
                    {
                        ObjprintView.SubDotMatrix(StrPPH_PrinterName, profileid, IntPrintSeqno,
                            strprntfor, companyid, tranyear, frmdate, todate, BlnPrint, selectedcopy, frompage, topage);
                    }
                    else
                    {
                        for (attempt = 0; attempt < NoOfCopy; attempt++)
                        {
                            NoofCopy = attempt + 1;
                            ObjprintView.SubDotMatrix(StrPPH_PrinterName, profileid, IntPrintSeqno,
                                strprntfor, companyid, tranyear, frmdate, todate, BlnPrint, NoofCopy, frompage, topage);
                        }
                    }
                    // The output file name is read from StrPPH_fileName. If it is empty, the
                    // method returns here with an empty string and records no print status.
                    if (ObjprintView.StrPPH_fileName == "" || ObjprintView.StrPPH_fileName == null)
                    {
                        return "";
                    }
                    // A preview pages through the file with PrntDocprint, after resetting count
                    // for its page handler.
                    if (!BlnPrint)
                    {
                        count = 0;
                        if (dt.Rows[0]["PPH_orientation"].ToString() == "L")
                        {
                            prnDocument.DefaultPageSettings.Landscape = true;
                        }
                        else
                        {
                            prnDocument.DefaultPageSettings.Landscape = false;
                        }
                        prnPreview.Document = PrntDocprint;
                        prnPreview.WindowState = FormWindowState.Maximized;

                        prnPreview.ShowDialog();
                    }
                    // After a 50 ms pause, the output file is deleted unless IsFileLocked reports
                    // it as in use, in which case it stays on disk.
                    System.Threading.Thread.Sleep(50);
                    FileInfo fi = new FileInfo(ObjprintView.StrPPH_fileName);
                    if (!IsFileLocked(fi))
                    {
                        fi.Delete();
                    }
                }
                else
                {
                    // WinDotMatrix path. The paper height starts as the stored value, and paper
                    // model 2 replaces it with the measured detail height converted by GetMMValue
                    // plus the four band heights as stored. Here the sum stays in stored units
                    // rather than pixels; for example, a converted detail of 120 with bands of 20,
                    // 15, 10 and 10 gives 175.
                    Graphics g = this.CreateGraphics();
                    float PaperHeight = float.Parse(dt.Rows[0]["PPH_PaperHeight"].ToString());

                    if (dt.Rows[0]["PPH_PaperModel"].ToString() == "2")
                    {
                        Graphics g1 = this.CreateGraphics();
                        float IntHeight = ObjprintView.getdetailheight(g1, IntProfileID, IntPrintSeqno, strPrintFor, Gcompanyid, Gtranyear, Gfrmdate, Gtodate);
                        PaperHeight = Convert.ToInt32(objprint.GetMMValue(IntHeight)) + Convert.ToInt32(dt.Rows[0]["PPH_PaperHeader"].ToString()) + Convert.ToInt32(dt.Rows[0]["PPH_PaperFooter"].ToString()) +
                            Convert.ToInt32(dt.Rows[0]["PPH_PageHeader"].ToString()) + Convert.ToInt32(dt.Rows[0]["PPH_PageFooter"].ToString());
                        Dataload = false;
                    }
                    // As on the dot-matrix path, the copy count starts at 1 and is forced to 1 for
                    // a preview.
                    if (NoOfCopy == 0)
                    {
                        NoOfCopy = 1;
                    }
                    if (!BlnPrint)
                    {
                        NoOfCopy = 1;
                    }

                    // WinDotMatrix receives the drawing surface, the printer, the paper height and
                    // width, and whether the orientation is landscape ("L"), together with either
                    // the selected copy number or each copy number in turn.
                    if (selectedcopy != 0)
                    {
                        ObjprintView.WinDotMatrix(profileid, IntPrintSeqno, strprntfor, g, companyid, tranyear, frmdate, todate,
                  StrPPH_PrinterName, PaperHeight, float.Parse(dt.Rows[0]["PPH_PaperWidth"].ToString()), dt.Rows[0]["PPH_orientation"].ToString() == "L" ? true : false, selectedcopy, frompage, topage);
                    }
                    else
                    {

                        for (int attempt = 0; attempt < NoOfCopy; attempt++)
                        {
                            NoofCopy = attempt + 1;
                            ObjprintView.WinDotMatrix(profileid, IntPrintSeqno, strprntfor, g, companyid, tranyear, frmdate, todate,
                            StrPPH_PrinterName, PaperHeight, float.Parse(dt.Rows[0]["PPH_PaperWidth"].ToString()), dt.Rows[0]["PPH_orientation"].ToString() == "L" ? true : false, NoofCopy, frompage, topage);
                        }
                    }
                }
                // Only a real print, not a preview, records the print status, and it uses the
                // caller's IntSeqNo to do so.
                if (BlnPrint)
                {
                    UpdatePrintStatus(strprntfor, IntSeqNo, companyid, tranyear);
                }
            }
            return "";
        }

    }
}
