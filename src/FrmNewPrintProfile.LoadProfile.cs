/*
 * Rebuilds a saved print profile as draggable PrnLabel controls on the PicMain canvas, paints the
 * page's band and line guides into PicMain's image, and decides where a dragged label may move.
 * SubLoadProfile turns each row that objprint.GetProfileDetails leaves in objprint.dtDetails into
 * a label wired to the form's mouse, double-click and context-menu handlers. Summary rows also
 * call LoadSummaryColumns, which adds child labels linked back to their parent through ParentID
 * and ObjParent. SetHeaderFooter sizes PicMain from objprint's page size and draws the band lines
 * at the same objprint Header, pageHeader, footer and pagefooter offsets that SectionValidate
 * tests. SectionValidate combines the pointer offset with the form's startx and starty to get a
 * candidate position, then either moves the label there, clamped to its parent's client area, or
 * returns false.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.IO;
using PrjPrinter.Resources;

namespace PrjPrinter
{
    public partial class FrmNewPrintProfile : Form
    {
        /// <summary>
        /// Creates one PrnLabel on PicMain for each detail row of the profile. It applies position,
        /// font, alignment and color, then sizes the label by its FieldType. Every numeric column
        /// goes through int, float, short or double parsing, so a DBNull (whose ToString is empty)
        /// or a non-numeric value throws and stops the loading of the remaining rows.
        /// </summary>
        private void SubLoadProfile(string StrProfileID)
        {
            // GetProfileDetails is expected to fill objprint.dtDetails as a side effect; if it
            // stays null, no labels are created and the canvas keeps what it already had.
            objprint.GetProfileDetails(StrProfileID);
            if (objprint.dtDetails != null)
            {
                PrnLabel prnLabel;
                foreach (DataRow drow in this.objprint.dtDetails.Rows)
                {

                    prnLabel = new PrnLabel();
                    prnLabel.Text = drow["PPD_FieldName"].ToString();
                    // Setting Parent adds the label to PicMain's Controls, so from here on the
                    // label is part of the canvas and its z-order calls below act within PicMain.
                    prnLabel.Parent = this.PicMain;
                    prnLabel.BorderStyle = BorderStyle.FixedSingle;
                    // ID and Name both come from PPD_FieldIndex; ID is later passed to
                    // GetSummaryDetails and copied into the children's ParentID, so it has to be a
                    // valid integer.
                    prnLabel.ID = int.Parse(drow["PPD_FieldIndex"].ToString());
                    prnLabel.Name = drow["PPD_FieldIndex"].ToString();
                    prnLabel.FieldType = drow["PPD_FieldType"].ToString();
                    prnLabel.InputValue = drow["PPD_FieldText"].ToString();
                    prnLabel.SkipPrint = drow["PPD_Skipprnt"].ToString();
                    prnLabel.FrontSpace = int.Parse(drow["PPD_FntSpace"].ToString());

                    // These handlers are shared with every other designer label, so dragging,
                    // double-click editing and hover handling behave the same for loaded labels as
                    // for new ones.
                    prnLabel.MouseDown += new MouseEventHandler(ctrlToMove_MouseDown);
                    prnLabel.MouseUp += new MouseEventHandler(ctrlToMove_MouseUp);
                    prnLabel.DoubleClick += new EventHandler(ctrl_DoubleClick);
                    prnLabel.MouseLeave += new EventHandler(Ctrl_MouseLeave);
                    prnLabel.ContextMenuStrip = this.CMTemp;
                    prnLabel.FieldAlaingMent = drow["PPD_FieldAlaingMent"].ToString();
                    prnLabel.Length = Convert.ToInt32(drow["PPD_textlengh"].ToString());
                    // Only the exact string "0" means false; "1", an empty string or any other
                    // text all make WordDrop and GroupTotal true.
                    prnLabel.WordDrop = drow["PPD_WordDrop"].ToString() == "0" ? false : true;
                    prnLabel.GroupTotal = drow["PPD_Total"].ToString() == "0" ? false : true;
                    prnLabel.NumFormat = Convert.ToInt32(drow["PPD_decimalformat"].ToString());

                    prnLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(ctrlToMove_MouseMove);
                    // QryID starts at 0 for every row; only the Summary branch below replaces it
                    // with the stored query id.
                    prnLabel.QryID = 0;
                    prnLabel.Left = Convert.ToInt32(drow["PPD_Xpos"].ToString());
                    prnLabel.Top = Convert.ToInt32(drow["PPD_YPos"].ToString());
                    // Section is parsed as a double and then rounded to an int, so a stored "2.0"
                    // or "2" both give section 2.
                    prnLabel.Section = Convert.ToInt32(double.Parse(drow["PPD_Section"].ToString()));
                    // The raw font name is kept in DotMatrixfnt only for the two dot-matrix print
                    // modes; the Font below is built from the same name in every mode.
                    if (ObjProperty.printmode == printmode.DotMatrix || ObjProperty.printmode == printmode.DotWindows)
                    {
                        prnLabel.DotMatrixfnt = drow["PPD_FontName"].ToString();
                    }
                    // A stored size of 0 falls back to 12 points, e.g. PPD_FontSize "0" gives a
                    // 12-point font, while "9.5" gives 9.5.
                    prnLabel.Font = new Font(drow["PPD_FontName"].ToString(), (float.Parse(drow["PPD_FontSize"].ToString()) == 0) ? 12 : float.Parse(drow["PPD_FontSize"].ToString()));

                    // Seven of the eight bold/italic/underline flag combinations map to a style;
                    // all three at 0, or any flag value other than 0 or 1, matches no branch and
                    // leaves the font regular. The single & evaluates and parses all three flags
                    // in each test.
                    if ((short.Parse(drow["PPD_FontBold"].ToString()) == 1 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 1 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 1))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 0 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 1 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 1))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Italic | FontStyle.Underline);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 1 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 0 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 1))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Bold | FontStyle.Underline);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 1 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 1 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 0))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Bold | FontStyle.Italic);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 0 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 0 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 1))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Underline);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 1 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 0 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 0))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Bold);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 0 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 1 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 0))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Italic);
                    }


                    // PPD_textalign goes through double before int, so "2.0" selects right
                    // alignment; values other than 1, 2 and 3 keep the label's default TextAlign.
                    if (Convert.ToInt32(Convert.ToDouble(drow["PPD_textalign"].ToString())) == 1)
                    {
                        prnLabel.TextAlign = ContentAlignment.MiddleLeft;
                    }
                    else if (Convert.ToInt32(Convert.ToDouble(drow["PPD_textalign"].ToString())) == 2)
                    {
                        prnLabel.TextAlign = ContentAlignment.MiddleRight;
                        // For right-aligned text the stored X is treated as the right edge, so
                        // Left moves back by Length*6: with Xpos 300 and Length 20 the label
                        // starts at 180. In "DotWindows" mode the stored X is used unchanged.
                        if (StringListConverter.prntmode != "DotWindows")
                        {
                            prnLabel.Left = prnLabel.Left - (prnLabel.Length * 6);
                        }
                    }
                    else if (Convert.ToInt32(Convert.ToDouble(drow["PPD_textalign"].ToString())) == 3)
                    {
                        prnLabel.TextAlign = ContentAlignment.MiddleCenter;
                    }

                    // A plain label shows its fixed text (PPD_FieldText) rather than the field
                    // name set earlier, and a light blue background marks it apart from data
                    // fields.
                    if (prnLabel.FieldType == "Label")
                    {
                        prnLabel.BackColor = Color.LightBlue;
                        prnLabel.Text = prnLabel.InputValue;
                    }
                    if (prnLabel.FieldType == "Label" || prnLabel.FieldType == "Field")
                    {
                        if (drow["PPD_ColorCode"].ToString() != "")
                        {
                            // An unparsable color code is ignored, so the label keeps its default
                            // ForeColor and loading continues with the next steps.
                            try
                            {
                                prnLabel.ForeColor = Color.FromArgb(int.Parse(drow["PPD_ColorCode"].ToString()));
                            }
                            catch
                            {
                                 
                            }
                            
                        }
                    }


                    // Lines are drawn as borderless 2-pixel labels filled with the stored color.
                    // PPD_textlengh holds the line's length in pixels, not a character count as
                    // for text fields.
                    if (prnLabel.FieldType == "Horizontal Line")
                    {

                        prnLabel.AutoSize = false;
                        prnLabel.Height = 2;
                        // A zero in Size means no limit for that dimension, so the height is
                        // pinned at 2 while the width stays free to take the stored length.
                        prnLabel.MaximumSize = new System.Drawing.Size(0, 2);
                        prnLabel.MinimumSize = new System.Drawing.Size(0, 2);
                        prnLabel.BorderStyle = BorderStyle.None;


                        // Unlike text fields, the color parse here is not guarded, so a
                        // non-numeric PPD_ColorCode throws out of the whole load.
                        if (drow["PPD_ColorCode"].ToString() != "")
                        {
                            prnLabel.BackColor = Color.FromArgb(int.Parse(drow["PPD_ColorCode"].ToString()));
                            prnLabel.ForeColor = Color.FromArgb(int.Parse(drow["PPD_ColorCode"].ToString()));
                        }
                        else
                        {
                            // With no stored color the line falls back to a fixed ARGB value for
                            // both its fill and its text color.
                            prnLabel.BackColor = Color.FromArgb(unchecked((int)0xff000000));
                            prnLabel.ForeColor = Color.FromArgb(unchecked((int)0xff000000));
                        }

                        // Width is set after the size limits, so a length such as 250 gives a 250
                        // x 2 line.
                        prnLabel.Width = Convert.ToInt32(drow["PPD_textlengh"].ToString());

                    }
                    else if (prnLabel.FieldType == "Vertical Line")
                    {

                        // Mirror of the horizontal case: width is pinned at 2 and PPD_textlengh
                        // becomes the height.
                        prnLabel.AutoSize = false;
                        prnLabel.Width = 2;
                        prnLabel.MaximumSize = new System.Drawing.Size(2, 0);
                        prnLabel.MinimumSize = new System.Drawing.Size(2, 0);
                        prnLabel.BorderStyle = BorderStyle.None;

                        if (drow["PPD_ColorCode"].ToString() != "")
                        {
                            prnLabel.BackColor = Color.FromArgb(int.Parse(drow["PPD_ColorCode"].ToString()));
                            prnLabel.ForeColor = Color.FromArgb(int.Parse(drow["PPD_ColorCode"].ToString()));
                        }
                        else
                        {
                            prnLabel.BackColor = Color.FromArgb(unchecked((int)0xff000000));
                            prnLabel.ForeColor = Color.FromArgb(unchecked((int)0xff000000));
                        }
                        prnLabel.Height = Convert.ToInt32(drow["PPD_textlengh"].ToString());
                    }

                    else if (prnLabel.FieldType == "Box")
                    {

                        // A box takes its width from PPD_width and its height from PPD_textlengh;
                        // the Size(0, 0) limits remove any constraint on either side.
                        prnLabel.AutoSize = false;
                        prnLabel.Width = Convert.ToInt32(drow["PPD_width"].ToString());
                        prnLabel.MaximumSize = new System.Drawing.Size(0, 0);
                        prnLabel.MinimumSize = new System.Drawing.Size(0, 0);
                        // The box gets PicMain_MouseDown in addition to ctrlToMove_MouseDown added
                        // above, so a press on a box runs both handlers, in the order they were
                        // attached.
                        prnLabel.MouseDown += new MouseEventHandler(PicMain_MouseDown);
                        prnLabel.Height = Convert.ToInt32(drow["PPD_textlengh"].ToString());
                        // SendToBack puts the box under labels added earlier, so fields placed
                        // inside it stay clickable.
                        prnLabel.SendToBack();

                        if (drow["PPD_ColorCode"].ToString() != "")
                        {

                            prnLabel.BackColor = Color.FromArgb(int.Parse(drow["PPD_ColorCode"].ToString()));
                        }
                        // Boxes use BoxMenu in place of the CMTemp menu assigned to every label
                        // above.
                        prnLabel.ContextMenuStrip = this.BoxMenu;

                        // A non-null, non-empty PPD_ImageData becomes the box image, and the raw
                        // bytes are kept in BKimage. The stream is left open because
                        // Image.FromStream needs it for the lifetime of the image.
                        if (drow["PPD_ImageData"] != DBNull.Value)
                        {
                            MemoryStream stream = new MemoryStream((byte[])drow["PPD_ImageData"]);
                            if (stream.Length > 0)
                            {
                                prnLabel.Image = Image.FromStream(stream);

                                prnLabel.BKimage = (byte[])drow["PPD_ImageData"];
                            }
                        }
                        // A box with a field name shows the bundled QR code sample image instead,
                        // replacing any stored image while BKimage keeps the stored bytes, and its
                        // text becomes the field name.
                        if (!string.IsNullOrEmpty(drow["PPD_FieldName"].ToString()))
                        {
                            prnLabel.Image = PrjPrinter.Properties.Resources.QRCodesample;
                            prnLabel.Text = drow["PPD_FieldName"].ToString();
                            prnLabel.FieldAlaingMent = drow["PPD_FieldAlaingMent"].ToString();
                        }

                    }

                    else if (prnLabel.FieldType == "Summary")
                    {
                        // A summary region gets its query id, fixed size and light yellow fill
                        // before LoadSummaryColumns runs, because that call uses this label's ID
                        // and stores it as the children's parent.
                        prnLabel.AutoSize = false;
                        prnLabel.QryID = GarreDor.Common.CommonUtil.ConvertToInt(drow["Ppd_QryID"].ToString());
                        prnLabel.Width = Convert.ToInt32(drow["PPD_width"].ToString());
                        prnLabel.MaximumSize = new System.Drawing.Size(0, 0);
                        prnLabel.MinimumSize = new System.Drawing.Size(0, 0);
                        prnLabel.MouseDown += new MouseEventHandler(PicMain_MouseDown);
                        prnLabel.Height = Convert.ToInt32(drow["PPD_textlengh"].ToString());
                        prnLabel.BackColor = Color.LightYellow;
                        // Children are created and brought to the front first; the SendToBack that
                        // follows then keeps the region beneath its children and beneath other
                        // labels.
                        LoadSummaryColumns(StrProfileID, prnLabel);

                        prnLabel.SendToBack();



                    }
                    else
                    {
                        // Every other type starts at Length*10 by 18 pixels, e.g. Length 15 gives
                        // 150 x 18, and then AutoSize lets the label resize itself to its text and
                        // font.
                        prnLabel.Width = prnLabel.Length * 10;
                        prnLabel.Height = 18;
                        prnLabel.AutoSize = true;
                    }
                }
            }
        }

        /// <summary>
        /// Creates the child column labels of one summary region. They are built the same way as
        /// top-level text labels, with ParentID and ObjParent pointing at the region so that
        /// SectionValidate keeps drags inside it. Every child is sized as plain text whatever its
        /// FieldType.
        /// </summary>
        private void LoadSummaryColumns(string StrProfileID, PrnLabel ObjParent)
        {
            // Rows are fetched by profile id and the parent's ID; a null table adds no children.
            DataTable SumColumns = this.objprint.GetSummaryDetails(StrProfileID, ObjParent.ID.ToString());
            if (SumColumns != null)
            {
                PrnLabel prnLabel;
                foreach (DataRow drow in SumColumns.Rows)
                {
                    prnLabel = new PrnLabel();
                    prnLabel.Text = drow["PPD_FieldName"].ToString();
                    prnLabel.Parent = this.PicMain;
                    // ParentID greater than 0 together with a non-null ObjParent is the test
                    // SectionValidate uses to confine a drag to the parent's rectangle.
                    prnLabel.ParentID = ObjParent.ID;
                    prnLabel.ObjParent = ObjParent;
                    prnLabel.BorderStyle = BorderStyle.FixedSingle;
                    prnLabel.ID = int.Parse(drow["PPD_FieldIndex"].ToString());
                    prnLabel.Name = drow["PPD_FieldIndex"].ToString();
                    prnLabel.FieldType = drow["PPD_FieldType"].ToString();
                    prnLabel.InputValue = drow["PPD_FieldText"].ToString();
                    prnLabel.SkipPrint = drow["PPD_Skipprnt"].ToString();
                    prnLabel.FrontSpace = int.Parse(drow["PPD_FntSpace"].ToString());
                    prnLabel.MouseDown += new MouseEventHandler(ctrlToMove_MouseDown);
                    prnLabel.MouseUp += new MouseEventHandler(ctrlToMove_MouseUp);
                    prnLabel.DoubleClick += new EventHandler(ctrl_DoubleClick);
                    prnLabel.MouseLeave += new EventHandler(Ctrl_MouseLeave);
                    prnLabel.ContextMenuStrip = this.CMTemp;
                    // BringToFront places each child above the summary region, which is itself
                    // sent to the back after all children are added.
                    prnLabel.BringToFront();
                    // Columns get a light sky blue fill; a child of type "Label" has it replaced
                    // with light blue a few steps below.
                    prnLabel.BackColor = Color.LightSkyBlue;
                    prnLabel.Length = Convert.ToInt32(drow["PPD_textlengh"].ToString());
                    prnLabel.WordDrop = drow["PPD_WordDrop"].ToString() == "0" ? false : true;
                    prnLabel.GroupTotal = drow["PPD_Total"].ToString() == "0" ? false : true;
                    prnLabel.NumFormat = Convert.ToInt32(drow["PPD_decimalformat"].ToString());

                    prnLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(ctrlToMove_MouseMove);
                    prnLabel.QryID = 0;
                    prnLabel.Left = Convert.ToInt32(drow["PPD_Xpos"].ToString());
                    prnLabel.Top = Convert.ToInt32(drow["PPD_YPos"].ToString());
                    prnLabel.Section = Convert.ToInt32(double.Parse(drow["PPD_Section"].ToString()));
                    if (ObjProperty.printmode == printmode.DotMatrix || ObjProperty.printmode == printmode.DotWindows)
                    {
                        prnLabel.DotMatrixfnt = drow["PPD_FontName"].ToString();
                    }
                    prnLabel.Font = new Font(drow["PPD_FontName"].ToString(), (float.Parse(drow["PPD_FontSize"].ToString()) == 0) ? 12 : float.Parse(drow["PPD_FontSize"].ToString()));

                    if ((short.Parse(drow["PPD_FontBold"].ToString()) == 1 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 1 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 1))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 0 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 1 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 1))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Italic | FontStyle.Underline);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 1 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 0 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 1))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Bold | FontStyle.Underline);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 1 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 1 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 0))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Bold | FontStyle.Italic);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 0 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 0 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 1))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Underline);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 1 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 0 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 0))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Bold);
                    }
                    else if ((short.Parse(drow["PPD_FontBold"].ToString()) == 0 & short.Parse(drow["PPD_FontIntalic"].ToString()) == 1 & short.Parse(drow["PPD_FontUnderLine"].ToString()) == 0))
                    {
                        prnLabel.Font = new Font(prnLabel.Font, FontStyle.Italic);
                    }


                    if (Convert.ToInt32(Convert.ToDouble(drow["PPD_textalign"].ToString())) == 1)
                    {
                        prnLabel.TextAlign = ContentAlignment.MiddleLeft;
                    }
                    else if (Convert.ToInt32(Convert.ToDouble(drow["PPD_textalign"].ToString())) == 2)
                    {
                        prnLabel.TextAlign = ContentAlignment.MiddleRight;
                        if (StringListConverter.prntmode != "DotWindows")
                        {
                            prnLabel.Left = prnLabel.Left - (prnLabel.Length * 6);
                        }
                    }
                    else if (Convert.ToInt32(Convert.ToDouble(drow["PPD_textalign"].ToString())) == 3)
                    {
                        prnLabel.TextAlign = ContentAlignment.MiddleCenter;
                    }

                    if (prnLabel.FieldType == "Label")
                    {
                        prnLabel.BackColor = Color.LightBlue;
                        prnLabel.Text = prnLabel.InputValue;
                    }
                    if (prnLabel.FieldType == "Label" || prnLabel.FieldType == "Field")
                    {
                        if (drow["PPD_ColorCode"].ToString() != "")
                        {
                            try
                            {
                                prnLabel.ForeColor = Color.FromArgb(int.Parse(drow["PPD_ColorCode"].ToString()));
                            }
                            catch
                            {
                            }
                        }
                    }


              
                    // Unlike SubLoadProfile there is no branch on line or box types, so every
                    // child gets the Length*10 by 18 start size and AutoSize.
                    prnLabel.Width = prnLabel.Length * 10;
                    prnLabel.Height = 18;
                    prnLabel.AutoSize = true;

                }
            }
        }

        /// <summary>
        /// Draws a 2-pixel black line across a new bitmap of PicMain's size at the height stored in
        /// ObjPrntSave.DblPPH_PaperHeight.
        /// </summary>
        private void DrawLine()
        {
            Bitmap m_Bitmap = new Bitmap(PicMain.Width, PicMain.Height);
            Graphics g = Graphics.FromImage(m_Bitmap);
            Pen mypen = new Pen(Color.Black);
            mypen.Width = 2;
            // The double paper height is rounded to an int pixel row, e.g. 1122.6 gives row 1123.
            g.DrawLine(mypen, 0, Convert.ToInt32(ObjPrntSave.DblPPH_PaperHeight), PicMain.Width, Convert.ToInt32(ObjPrntSave.DblPPH_PaperHeight));

        }
        /// <summary>
        /// Binds the property grid to ObjProperty, sizes PicMain to the page and paints the band
        /// guides onto a fresh bitmap that becomes PicMain's image. Each guide is drawn only when
        /// its offset is non-zero, so a profile with no header, footer or margin draws nothing for
        /// that band.
        /// </summary>
        private void SetHeaderFooter()
        {
            // Categorized sort groups ObjProperty's properties by their categories in the grid.
            this.PPGmain.SelectedObject = ObjProperty;
            this.PPGmain.PropertySort = PropertySort.Categorized;

            // PicMain takes the page size in pixels; SectionValidate later measures footer bands
            // from this height.
            PicMain.Width = objprint.pagewidth;
            PicMain.Height = objprint.pageheight;
            PicMain.Visible = true;
            PaperSize.Text = "Height :" + objprint.pageheight.ToString() + " Width :" + objprint.pagewidth.ToString();
            Bitmap m_Bitmap = new Bitmap(PicMain.Width, PicMain.Height);
            Graphics g = Graphics.FromImage(m_Bitmap);
            Pen mypen = new Pen(Color.FromArgb(255, 0, 0, 0), 1);
            Pen mypen1 = new Pen(Color.FromArgb(255, 0, 0, 0), 1);
            mypen.Width = 2;
            mypen1.Width = 2;
            // Horizontal guides stop at w, the left edge of the Ackwidth strip; e.g. width 800 and
            // Ackwidth 100 end them at x = 700.
            int w = PicMain.Width - objprint.Ackwidth;
            if (objprint.Header != 0)
            {
                mypen.Color = Color.Red;
                // The red line marks the bottom of the paper header at y = Header.
                g.DrawLine(mypen, 0, objprint.Header, w, objprint.Header);
            }

            if (objprint.pageHeader != 0)
            {
                mypen.Color = Color.Blue;
                // The page header band follows the paper header, so its blue line sits at Header +
                // pageHeader, e.g. 60 + 40 gives y = 100.
                g.DrawLine(mypen, 0, objprint.Header + objprint.pageHeader, w, objprint.Header + objprint.pageHeader);
            }

            if (objprint.footer != 0)
            {
                mypen1.Color = Color.Red;
                // Footer offsets count up from the bottom: footer 50 on a 1100-pixel page puts the
                // red line at y = 1050.
                g.DrawLine(mypen1, 0, PicMain.Height - objprint.footer, w, PicMain.Height - objprint.footer);
            }

            if (objprint.pagefooter != 0)
            {
                mypen1.Color = Color.Blue;
                // The page footer sits above the paper footer, e.g. pagefooter 30 and footer 50 on
                // 1100 pixels give y = 1020.
                g.DrawLine(mypen1, 0, PicMain.Height - (objprint.pagefooter + objprint.footer), w, PicMain.Height - (objprint.pagefooter + objprint.footer));
            }

            if (objprint.Ackwidth != 0)
            {
                mypen1.Color = Color.Red;
                // A vertical red line at x = w marks where the Ackwidth strip begins.
                g.DrawLine(mypen1, w, 0, w, PicMain.Height);
            }

            // Ruled lines are drawn only for PrintType 1 with Printwin 0. lineheight must be
            // non-zero, since it divides the page height.
            if (objprint.PrintType == 1 && objprint.Printwin == 0)
            {
                // Integer division gives the number of whole lines, e.g. 1100 / 20 = 55 lines at y
                // = 20, 40, ..., 1100.
                int lineno = objprint.pageheight / objprint.lineheight;
                int Ytop = objprint.lineheight;

                Pen numpen = new Pen(Color.FromArgb(255,0,0,0), 0.5f);
                for (int loop = 0; loop < lineno; loop++)
                {
                    // The pen color alternates by loop index through IsOdd, so neighboring ruled
                    // lines are black and gray.
                    if (IsOdd(loop)) { numpen.Color = Color.Black; } else { numpen.Color = Color.Gray; }
                    g.DrawLine(numpen, 0, Ytop, PicMain.Width, Ytop);
                    Ytop += objprint.lineheight;
                }
                numpen.Dispose();
            }


            mypen.Dispose();
            mypen1.Dispose();
            g.Dispose();
            // The bitmap is assigned after the Graphics is disposed, so all drawing is finished
            // before PicMain shows it.
            PicMain.Image = m_Bitmap;
        }

        /// <summary>
        /// Decides whether a label may move by the pointer offset Xpos - startx, Ypos - starty.
        /// When a move is allowed, it sets Left and Top (clamped to the parent's client area) and
        /// returns true. Child labels must stay inside their parent. Lines and boxes move freely
        /// inside the canvas. Other labels must stay inside PicMain and inside the band of their
        /// Section.
        /// </summary>
        private bool SectionValidate(object Objsender, int Xpos, int Ypos)
        {
            PrnLabel m_boxctrl = Objsender as PrnLabel;
            // The property grid gets the control's location from before this move, converted
            // through objprint.GetMMValue, whatever the result.
            ObjProperty.IntXpos = objprint.GetMMValue(m_boxctrl.Location.X);
            ObjProperty.IntYpos = objprint.GetMMValue(m_boxctrl.Location.Y);
            // For a summary child, each of the four checks rejects a candidate that would leave
            // the parent's rectangle. Passing them does not return; the child still goes through
            // the canvas and section checks below.
            if (m_boxctrl.ParentID > 0 && m_boxctrl.ObjParent != null)
            {
                PrnLabel m_ParentLable = (PrnLabel)m_boxctrl.ObjParent;

                // The candidate top is Top + Ypos - starty; e.g. parent Top 200, child Top 210 and
                // an offset of -15 gives 195, above the parent, so the move is refused.
                if (m_ParentLable.Top > (m_boxctrl.Top) + Ypos - starty)
                {
                    return false;
                }

                // The candidate bottom must not pass the parent's bottom edge, Top + Height.
                if ((m_ParentLable.Top + m_ParentLable.Height) < ((m_boxctrl.Top + m_boxctrl.Height) + Ypos - starty))
                {
                    return false;
                }

                // The candidate left edge must not be left of the parent's left edge.
                if (m_ParentLable.Left > (m_boxctrl.Left) + Xpos - startx)
                {
                    return false;
                }

                // The candidate right edge must not pass the parent's right edge, Left + Width.
                if ((m_ParentLable.Left + m_ParentLable.Width) < ((m_boxctrl.Left + m_boxctrl.Width) + Xpos - startx))
                {
                    return false;
                }
            }
            else if (m_boxctrl.FieldType == "Vertical Line" || m_boxctrl.FieldType == "Box")
            {
                // Vertical lines and boxes skip the band checks: they can cross section boundaries
                // and are only kept inside the canvas.
                int itemLeft = m_boxctrl.Left + Xpos - startx;
                int itemTop = m_boxctrl.Top + Ypos - starty;
                int wid = m_boxctrl.Width;
                int Heigth = m_boxctrl.Height;

                // Clamping pulls the edge back inside: with client width 800 and width 100, a
                // candidate left of 750 becomes 700 and -10 becomes 0.
                itemLeft = itemLeft < 0 ? 0 : ((itemLeft + wid) > m_boxctrl.Parent.ClientRectangle.Width ? m_boxctrl.Parent.ClientRectangle.Width - wid : itemLeft);
                itemTop = itemTop < 0 ? 0 : ((itemTop + Heigth) > m_boxctrl.Parent.ClientRectangle.Height ? m_boxctrl.Parent.ClientRectangle.Height - Heigth : itemTop);
                m_boxctrl.Left = itemLeft;
                m_boxctrl.Top = itemTop;

                return true;
            }
            else if (m_boxctrl.FieldType == "Horizontal Line")
            {
                // Horizontal lines are handled the same way as vertical lines and boxes: clamped
                // to the canvas and always accepted.
                int itemLeft = m_boxctrl.Left + Xpos - startx;
                int itemTop = m_boxctrl.Top + Ypos - starty;
                int wid = m_boxctrl.Width;
                int Heigth = m_boxctrl.Height;
                itemLeft = itemLeft < 0 ? 0 : ((itemLeft + wid) > m_boxctrl.Parent.ClientRectangle.Width ? m_boxctrl.Parent.ClientRectangle.Width - wid : itemLeft);
                itemTop = itemTop < 0 ? 0 : ((itemTop + Heigth) > m_boxctrl.Parent.ClientRectangle.Height ? m_boxctrl.Parent.ClientRectangle.Height - Heigth : itemTop);

                if (itemLeft < 0)
                {
                    itemLeft = 0;
                }

                m_boxctrl.Left = itemLeft;
                m_boxctrl.Top = itemTop;
                return true;
            }


            // Bounds are tested only on an axis with a non-zero Xpos or Ypos, so a label already
            // past an edge can still move along the other axis.
            if (Xpos != 0)
            {
                if (this.PicMain.Width < (m_boxctrl.Left + m_boxctrl.Width) + Xpos - startx)
                {
                    return false;
                }

                if (0 > (m_boxctrl.Left) + Xpos - startx)
                {
                    return false;
                }

            }
            // Vertical bounds: the candidate top must be at least 0 and the candidate bottom no
            // lower than PicMain.Height.
            if (Ypos != 0)
            {
                if (this.PicMain.Height < (m_boxctrl.Top + m_boxctrl.Height) + Ypos - starty)
                {
                    return false;
                }

                if (0 > (m_boxctrl.Top) + Ypos - starty)
                {
                    return false;
                }

            }


            if (m_boxctrl.Section == PrintSection.PaperHeader)
            {
                // The candidate bottom, Top + Ypos + Height - starty, must not be below Header;
                // e.g. Header 100, Top 50, Height 20 and offset 10 gives 80, which is allowed.
                if (objprint.Header >= (m_boxctrl.Top + Ypos) + (m_boxctrl.Height - starty))
                {
                    int itemLeft = m_boxctrl.Left + Xpos - startx;
                    int itemTop = m_boxctrl.Top + Ypos - starty;
                    int wid = m_boxctrl.Width;
                    int Heigth = m_boxctrl.Height;

                    itemLeft = itemLeft < 0 ? 0 : ((itemLeft + wid) > m_boxctrl.Parent.ClientRectangle.Width ? m_boxctrl.Parent.ClientRectangle.Width - wid : itemLeft);
                    itemTop = itemTop < 0 ? 0 : ((itemTop + Heigth) > m_boxctrl.Parent.ClientRectangle.Height ? m_boxctrl.Parent.ClientRectangle.Height - Heigth : itemTop);
                    m_boxctrl.Left = itemLeft;
                    m_boxctrl.Top = itemTop;
                    return true;
                }
            }
            else if (m_boxctrl.Section == PrintSection.PaperFooter)
            {

                // A paper footer item is only tested at its top: the candidate top must be at or
                // below PicMain.Height - footer; the bottom is kept inside the canvas by the
                // earlier check.
                if ((this.PicMain.Height - objprint.footer) <= (m_boxctrl.Top) + Ypos - starty)
                {
                    int itemLeft = m_boxctrl.Left + Xpos - startx;
                    int itemTop = m_boxctrl.Top + Ypos - starty;
                    int wid = m_boxctrl.Width;
                    int Heigth = m_boxctrl.Height;

                    itemLeft = itemLeft < 0 ? 0 : ((itemLeft + wid) > m_boxctrl.Parent.ClientRectangle.Width ? m_boxctrl.Parent.ClientRectangle.Width - wid : itemLeft);
                    itemTop = itemTop < 0 ? 0 : ((itemTop + Heigth) > m_boxctrl.Parent.ClientRectangle.Height ? m_boxctrl.Parent.ClientRectangle.Height - Heigth : itemTop);
                    m_boxctrl.Left = itemLeft;
                    m_boxctrl.Top = itemTop;
                    return true;
                }

            }

            else if (m_boxctrl.Section == PrintSection.PageHeader)
            {


                // The second test simplifies to a candidate top below Header, so the label must
                // sit between Header and Header + pageHeader; e.g. Header 60, pageHeader 40 and
                // Height 20 allow a top from 61 to 80.
                if ((objprint.pageHeader + objprint.Header) >= (m_boxctrl.Top + Ypos) + (m_boxctrl.Height - starty) && (objprint.Header + m_boxctrl.Height) < (m_boxctrl.Top + Ypos) + (m_boxctrl.Height - starty))
                {

                    int itemLeft = m_boxctrl.Left + Xpos - startx;
                    int itemTop = m_boxctrl.Top + Ypos - starty;
                    int wid = m_boxctrl.Width;
                    int Heigth = m_boxctrl.Height;

                    itemLeft = itemLeft < 0 ? 0 : ((itemLeft + wid) > m_boxctrl.Parent.ClientRectangle.Width ? m_boxctrl.Parent.ClientRectangle.Width - wid : itemLeft);
                    itemTop = itemTop < 0 ? 0 : ((itemTop + Heigth) > m_boxctrl.Parent.ClientRectangle.Height ? m_boxctrl.Parent.ClientRectangle.Height - Heigth : itemTop);
                    m_boxctrl.Left = itemLeft;
                    m_boxctrl.Top = itemTop;
                    return true;


                }


            }
            else if (m_boxctrl.Section == PrintSection.PageFooter)
            {
                // The candidate top must lie between PicMain.Height - (pagefooter + footer) and
                // PicMain.Height - (footer + Height), which keeps the whole label above the paper
                // footer.
                if (((this.PicMain.Height - (objprint.pagefooter + objprint.footer)) <= (m_boxctrl.Top) + Ypos - starty) && ((this.PicMain.Height - (objprint.footer + m_boxctrl.Height)) >= m_boxctrl.Top + Ypos - starty))
                {
                    int itemLeft = m_boxctrl.Left + Xpos - startx;
                    int itemTop = m_boxctrl.Top + Ypos - starty;
                    int wid = m_boxctrl.Width;
                    int Heigth = m_boxctrl.Height;

                    itemLeft = itemLeft < 0 ? 0 : ((itemLeft + wid) > m_boxctrl.Parent.ClientRectangle.Width ? m_boxctrl.Parent.ClientRectangle.Width - wid : itemLeft);
                    itemTop = itemTop < 0 ? 0 : ((itemTop + Heigth) > m_boxctrl.Parent.ClientRectangle.Height ? m_boxctrl.Parent.ClientRectangle.Height - Heigth : itemTop);
                    m_boxctrl.Left = itemLeft;
                    m_boxctrl.Top = itemTop;
                    return true;
                }
            }
            else if (m_boxctrl.Section == PrintSection.Details)
            {
                // Detail items must lie wholly between the page header's bottom, Header +
                // pageHeader, and the page footer's top, PicMain.Height - (footer + pagefooter).
                if (((objprint.Header + objprint.pageHeader) <= (m_boxctrl.Top) + Ypos - starty) && ((this.PicMain.Height - (objprint.footer + objprint.pagefooter)) >= (m_boxctrl.Top + Ypos) + (m_boxctrl.Height - starty)))
                {
                    int itemLeft = m_boxctrl.Left + Xpos - startx;
                    int itemTop = m_boxctrl.Top + Ypos - starty;
                    int wid = m_boxctrl.Width;
                    int Heigth = m_boxctrl.Height;

                    itemLeft = itemLeft < 0 ? 0 : ((itemLeft + wid) > m_boxctrl.Parent.ClientRectangle.Width ? m_boxctrl.Parent.ClientRectangle.Width - wid : itemLeft);
                    itemTop = itemTop < 0 ? 0 : ((itemTop + Heigth) > m_boxctrl.Parent.ClientRectangle.Height ? m_boxctrl.Parent.ClientRectangle.Height - Heigth : itemTop);
                    m_boxctrl.Left = itemLeft;
                    m_boxctrl.Top = itemTop;
                    return true;
                } 
            }
            else
            {
                // A Section value that matches none of the known bands is accepted anywhere inside
                // the canvas.
                int itemLeft = m_boxctrl.Left + Xpos - startx;
                int itemTop = m_boxctrl.Top + Ypos - starty;
                int wid = m_boxctrl.Width;
                int Heigth = m_boxctrl.Height;

                itemLeft = itemLeft < 0 ? 0 : ((itemLeft + wid) > m_boxctrl.Parent.ClientRectangle.Width ? m_boxctrl.Parent.ClientRectangle.Width - wid : itemLeft);
                itemTop = itemTop < 0 ? 0 : ((itemTop + Heigth) > m_boxctrl.Parent.ClientRectangle.Height ? m_boxctrl.Parent.ClientRectangle.Height - Heigth : itemTop);
                m_boxctrl.Left = itemLeft;
                m_boxctrl.Top = itemTop;
                return true;
            }




            // Reached only when the label's band test fails, so it stays where it was.
            return false;
        }
    }
}
