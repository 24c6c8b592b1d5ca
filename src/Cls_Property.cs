/*
 * Backs the property grid for one selected print label. Assigning ObjCurrent copies the label's
 * font, position, size, text, colour and alignment into the grid properties, and from then on each
 * edit writes the value back to that label and saves it through Savedetails with Intprofile and
 * printmode. Font rows go through GetFontStyle, which rebuilds the whole Font from FntName,
 * FontSize and the three style flags, and Fntload holds it off while a label loads. The printmode
 * setter fills StringListConverter's static mode and DraftFont and flips Browsable attributes
 * shared by every instance, so it must run before the grid shows. StringListConverter then builds
 * the font list from those statics when the grid asks for it.
 */
using PrjPrinter.Resources;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using VarthagamSoft.Common;

namespace PrjPrinter
{
    /// <summary>
    /// Class to override the Select object property
    /// </summary>
    class Cls_Property : PrintProfile
    {

        /// <summary>
        /// Millimetres converted by GetMMValue from the label's Left; the setter only stores the
        /// value, so this row never moves the label or saves.
        /// </summary>
        private double _IntXpos;
        [Category("Layout"), Description("Field Xpos"), DisplayName("XPos"), Browsable(true), ReadOnly(true)]
        public double IntXpos
        {
            get { return _IntXpos; }
            set
            {
                if (_IntXpos != value)
                {
                    _IntXpos = value;

                }
            }
        }

        /// <summary>
        /// Millimetres from the label's Top, display-only like XPos.
        /// </summary>
        private double _IntYpos;
        [Browsable(true), Description("Field Ypos"), Category("Layout"), DisplayName("YPos"), ReadOnly(true)]
        public double IntYpos
        {
            get { return _IntYpos; }
            set
            {
                if (_IntYpos != value)
                {
                    _IntYpos = value;
                }
            }
        }

        /// <summary>
        /// Pixel width of the selected label; each change is written back to the label and saved.
        /// </summary>
        private int _Intwidth;
        [Browsable(true), DisplayName("Width"), Description("Width"), Category("Layout"), ReadOnly(true)]
        public int Intwidth
        {
            get { return _Intwidth; }
            set
            {
                // Equal values are ignored, so assigning the width already held neither touches
                // the label nor saves.
                if (_Intwidth != value)
                {
                    _Intwidth = value;
                    // While ObjCurrent is being loaded, these setters run with ObjCurrent already
                    // assigned, so each one can save the record again.
                    if (ObjCurrent != null)
                    {
                        // The label is changed before Savedetails runs, so the save carries the
                        // new width.
                        ObjCurrent.Width = Intwidth;
                        Savedetails(ObjCurrent, Intprofile, printmode);
                    }
                }

            }
        }

        /// <summary>
        /// Pixel height, written back and saved the same way as Width.
        /// </summary>
        private int _IntHeight;
        [ReadOnly(true), DisplayName("Height"), Category("Layout"), Browsable(true)]
        public int IntHeight
        {
            get { return _IntHeight; }
            set
            {
                if (_IntHeight != value)
                {
                    _IntHeight = value;
                    if (ObjCurrent != null)
                    {
                        ObjCurrent.Height = IntHeight;
                        Savedetails(ObjCurrent, Intprofile, printmode);
                    }
                }

            }
        }
        /// <summary>
        /// Whether this row appears is decided at run time by the printmode setter, not by the
        /// attribute here.
        /// </summary>
        private int _IntFrontSpace;
        [DisplayName("Front Space"), ReadOnly(false), Category("Layout"), Browsable(true)]
        public int IntFrontSpace
        {
            get
            {
                return _IntFrontSpace;
            }
            set
            {
                if (_IntFrontSpace != value)
                {
                    _IntFrontSpace = value;
                    if (ObjCurrent != null)
                    {
                        ObjCurrent.FrontSpace = IntFrontSpace;
                        Savedetails(ObjCurrent, Intprofile, printmode);
                    }
                }

            }
        }
        /// <summary>
        /// Read only by the printmode setter, so it must be set before printmode for Front Space to
        /// appear.
        /// </summary>
        private int _Intmanualsapace;
        [Browsable(false)]
        public int Intmanualsapace
        {
            get { return _Intmanualsapace; }
            set
            {
                if (_Intmanualsapace != value)
                {
                    _Intmanualsapace = value;

                }
            }
        }
        /// <summary>
        /// Profile id passed to every Savedetails call; set it before assigning ObjCurrent, since
        /// loading a label already saves with whatever value this holds.
        /// </summary>
        private int _Intprofile;
        [Browsable(false)]
        public int Intprofile
        {
            get { return _Intprofile; }
            set
            {
                if (_Intprofile != value)
                {
                    _Intprofile = value;

                }
            }
        }
        private string _StrPrintName;

        [Browsable(false)]
        public string StrPrintName
        {
            get { return _StrPrintName; }
            set
            {
                if (_StrPrintName != value)
                {
                    _StrPrintName = value;
                    // Copied to a static, so the printer asked for its font list in DotWindows
                    // mode is the last value set by any instance.
                    StringListConverter.PrinterName = value;
                }
            }
        }

        /// <summary>
        /// Character length of the label; for text fields it also drives the width.
        /// </summary>
        private int _IntchrLenght;
        [DisplayName("Max Length"), Browsable(true), ReadOnly(false), Category("Layout")]
        public int IntchrLenght
        {
            get { return _IntchrLenght; }
            set
            {
                if (_IntchrLenght != value)
                {
                    _IntchrLenght = value;
                    if (ObjCurrent != null)
                    {
                        ObjCurrent.Length = IntchrLenght;
                        if (ObjCurrent.FieldType != "Box" && ObjCurrent.FieldType != "Summary" && ObjCurrent.FieldType != "Vertical Line" && ObjCurrent.FieldType != "Horizontal Line")
                        {
                            // Text widths follow the character count at 10 units each, for example
                            // Length 12 gives Width 120. Shapes keep their own size.
                            ObjCurrent.Width = ObjCurrent.Length * 10;
                        }
                        // Saves once, after Length and any derived Width are both on the label.
                        Savedetails(ObjCurrent, Intprofile, printmode);
                    }

                }
            }
        }

        private string _SkipPrint;
        [ReadOnly(false), DisplayName("Skip Print"), Category("Layout"), Browsable(true)]
        public string StrSkipPrint
        {
            get { return _SkipPrint; }
            set
            {
                if (_SkipPrint != value)
                {
                    _SkipPrint = value;
                    if (ObjCurrent != null)
                    {
                        // Stored on the label as given, null or empty text included.
                        ObjCurrent.SkipPrint = _SkipPrint;
                        Savedetails(ObjCurrent, Intprofile, printmode);
                    }
                }


            }
        }

        private bool _Grouptotal;
        [DisplayName("GroupTotal"), Browsable(true), Description("GroupTotal"), Category("Design"), ReadOnly(false)]
        public bool GroupTotal
        {
            get { return _Grouptotal; }
            set
            {
                if (_Grouptotal != value)
                {
                    _Grouptotal = value;
                    if (ObjCurrent != null)
                    {
                        // Writes the flag to the label and saves; loading a label sets it only
                        // after Fntload is back on.
                        ObjCurrent.GroupTotal = _Grouptotal;
                        Savedetails(ObjCurrent, Intprofile, printmode);
                    }
                }
            }
        }

        private bool _worddrop;
        [ReadOnly(false), Browsable(true), Description("Font"), Category("Design"), DisplayName("WordDrop")]
        public bool worddrop
        {
            get { return _worddrop; }
            set
            {
                if (_worddrop != value)
                {
                    _worddrop = value;
                    if (ObjCurrent != null)
                    {
                        ObjCurrent.WordDrop = worddrop;
                        Savedetails(ObjCurrent, Intprofile, printmode);
                    }
                }
            }
        }
        FieldAlignment _cnttextalign;
        [Browsable(true), DisplayName("TextAlign"), Description("TextAlign"), ReadOnly(false)]
        public FieldAlignment cnttextalign
        {
            get { return _cnttextalign; }
            set
            {
                // Only Right, Left and Center set the label's TextAlign and save; any other value
                // just stores the field.
                _cnttextalign = value;
                // This setter has no change check and no null check on ObjCurrent; each alignment
                // change saves straight away.
                if (cnttextalign == FieldAlignment.Right)
                {
                    ObjCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    Savedetails(ObjCurrent, Intprofile, printmode);
                }
                else if (cnttextalign == FieldAlignment.Left)
                {
                    ObjCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    Savedetails(ObjCurrent, Intprofile, printmode);
                }
                else if (cnttextalign == FieldAlignment.Center)
                {
                    ObjCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    Savedetails(ObjCurrent, Intprofile, printmode);
                }
            }
        }
        /// <summary>
        /// To convert Pixel to Mm
        /// </summary>
        /// <param name="PixelValue"></param>
        /// <returns></returns>
        public double GetMMValue(double PixelValue)
        {
            // About 25.4 mm divided by 96 pixels per inch, so 100 pixels is 26.46 mm.
            double MmPerPixel = 0.2646;
            return PixelValue * MmPerPixel;
        }

        /// <summary>
        /// The label being edited; while it is null, grid edits only change the grid values.
        /// </summary>
        private PrnLabel _ObjCurrent;

        [Category("Design"), Browsable(false)]
        public PrnLabel ObjCurrent
        {
            get { return _ObjCurrent; }
            // Loads the property grid from the selected label. Fntload is held false while the
            // font fields are set, so GetFontStyle does not rebuild the font from half-set values.
            set
            {
                // Assigning null stores it and stops, so the grid keeps showing the previous
                // label's values.
                _ObjCurrent = value;
                if (_ObjCurrent != null)
                {
                    Fntload = false;
                    Bold = value.Font.Bold;
                    Italic = value.Font.Italic;
                    UnderLine = value.Font.Underline;
                    // Size becomes text in the current culture, the same culture float.Parse uses
                    // when GetFontStyle reads it back.
                    FontSize = value.Font.Size.ToString();
                    // Position is shown in millimetres: a Left of 100 pixels appears as 26.46.
                    this.IntXpos = GetMMValue(value.Left);
                    this.IntYpos = GetMMValue(value.Top);
                    // Width is set before Length, so for a text field a changed Length then resets
                    // Width to Length × 10 (Length 12 gives 120) and saves again.
                    this.Intwidth = value.Width;
                    this.IntHeight = value.Height;
                    this.IntchrLenght = value.Length;
                    // A NumFormat above 4 is refused by decimalvalue, which keeps the previous
                    // grid value.
                    this.decimalvalue = value.NumFormat;
                    this.Inputtext = value.Text;
                    this.StrSkipPrint = value.SkipPrint;
                    this.IntFrontSpace = value.FrontSpace;
                    // Shapes keep their colour in BackColor and text fields in ForeColor, the same
                    // split GetFontStyle uses when writing colour back.
                    if (value.FieldType == "Box" || value.FieldType == "Vertical Line" || value.FieldType == "Horizontal Line")
                    {
                        // With Fntload false, GetFontStyle returns at once from inside the FColor
                        // setter, so nothing is saved here.
                        this.FColor = value.BackColor;
                    }
                    else
                    {
                        this.FColor = value.ForeColor;
                    }
                    // Both dot modes take the name from DotMatrixfnt; other modes take the family
                    // of the label's Font.
                    if (printmode == printmode.DotMatrix || printmode == printmode.DotWindows)
                    {
                        if (value.DotMatrixfnt != null)
                        {
                            this.FntName = value.DotMatrixfnt;
                        }
                        else
                        {
                            // An empty name makes the FntName getter fall back to the converter's
                            // default font.
                            this.FntName = "";
                        }
                    }
                    else
                    {
                        this.FntName = value.Font.Name;
                    }
                    // Fntload is turned back on before the remaining setters, so the font is
                    // rebuilt and saved again from this point.
                    Fntload = true;
                    this.worddrop = value.WordDrop;
                    this.GroupTotal = value.GroupTotal;
                    // Only "Field" labels become Label; every other type, shapes included, becomes
                    // InputBox and so makes Input editable.
                    if (value.FieldType == "Field")
                    {
                        this.Cnttype = Controltype.Label;
                    }
                    else
                    {
                        this.Cnttype = Controltype.InputBox;
                    }
                    // Other TextAlign values leave cnttextalign unchanged and trigger no save.
                    if (value.TextAlign == System.Drawing.ContentAlignment.MiddleRight)
                    {
                        this.cnttextalign = FieldAlignment.Right;
                    }
                    else if (value.TextAlign == System.Drawing.ContentAlignment.MiddleLeft)
                    {
                        this.cnttextalign = FieldAlignment.Left;
                    }
                    else if (value.TextAlign == System.Drawing.ContentAlignment.MiddleCenter)
                    {
                        this.cnttextalign = FieldAlignment.Center;
                    }
                }
            }
        }

        private string _inputtext;

        /// <summary>
        /// Multi-line text of the label; whether the grid lets it be edited is switched by the
        /// Cnttype setter.
        /// </summary>
        [ReadOnly(false), Description("Input"), Category("Design"), Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor)), Browsable(true), DisplayName("Input")]
        public string Inputtext
        {
            get { return _inputtext; }
            set
            {
                if (_inputtext != value)
                {
                    _inputtext = value;
                    if (ObjCurrent != null)
                    {
                        ObjCurrent.Text = value;
                        Savedetails(ObjCurrent, Intprofile, printmode);
                    }
                }
            }
        }

        private Controltype _Cnttype;

        [ReadOnly(true), Description("Type"), Category("Design"), Browsable(true), DisplayName("Type")]
        public Controltype Cnttype
        {
            get { return _Cnttype; }
            set
            {

                _Cnttype = value;
                // ReadOnlyAttribute has no setter, so its private field is changed through
                // reflection. The attribute is shared by the type, so the change affects every
                // instance.
                var prop = TypeDescriptor.GetProperties(GetType())["Inputtext"];
                ReadOnlyAttribute attributeToChange = (ReadOnlyAttribute)prop.Attributes[typeof(ReadOnlyAttribute)];
                // Input is editable only for InputBox types; Field labels show it as read-only.
                FieldInfo fi = attributeToChange.GetType().GetField("isReadOnly", BindingFlags.Instance | BindingFlags.NonPublic) ?? attributeToChange.GetType().GetField("<IsReadOnly>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                if (Cnttype == Controltype.InputBox)
                {
                    fi.SetValue(attributeToChange, false);

                }

                else
                {
                    // Every non-InputBox type makes Input read-only for all instances until the
                    // next Cnttype assignment.
                    fi.SetValue(attributeToChange, true);
                }
            }
        }

        /// <summary>
        /// Held here and mirrored as text in StringListConverter.prntmode.
        /// </summary>
        printmode _printmode;


        [Browsable(false), ReadOnly(true)]
        public printmode printmode
        {
            get { return _printmode; }
            set
            {
                // prntmode must be set before the draft fonts are loaded and the grid is shown,
                // because the font converter picks its list from it.
                _printmode = value;
                // Stored as the enum's name, which GetStandardValuesSupported compares against
                // printmode values turned to text the same way.
                StringListConverter.prntmode = value.ToString();
                // DraftFont is reloaded on every assignment, even when the mode does not change.
                StringListConverter.DraftFont = getDraftFont();
                // The grid descriptor is found by property name; if IntFrontSpace is renamed, prop
                // is null and the next line throws NullReferenceException.
                var prop = TypeDescriptor.GetProperties(GetType())["IntFrontSpace"];

                BrowsableAttribute battributeToChange = (BrowsableAttribute)prop.Attributes[typeof(BrowsableAttribute)];
                // This toggles BrowsableAttribute's private field by a case-insensitive name (under
                // Mono, its backing field), so these grid rows change for every instance of the type.
                FieldInfo bfi = battributeToChange.GetType().GetField("Browsable", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic) ?? battributeToChange.GetType().GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                // Front Space is shown only in DotMatrix mode when manual spacing is set to 1.
                if (printmode == printmode.DotMatrix && Intmanualsapace == 1)
                {
                    // For example, DotMatrix with Intmanualsapace 1 shows the row, while DotMatrix
                    // with 0 and every other mode hide it.
                    bfi.SetValue(battributeToChange, true);
                }
                else
                {
                    bfi.SetValue(battributeToChange, false);
                }

                // Size, Bold, UnderLine and Italic follow one rule: hidden in DotMatrix and shown
                // in every other mode, DotWindows included.
                var prop1 = TypeDescriptor.GetProperties(GetType())["FontSize"];

                BrowsableAttribute battributeToChange1 = (BrowsableAttribute)prop1.Attributes[typeof(BrowsableAttribute)];
                FieldInfo bfi1 = battributeToChange1.GetType().GetField("Browsable", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic) ?? battributeToChange1.GetType().GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                if (printmode == printmode.DotMatrix)
                {
                    bfi1.SetValue(battributeToChange1, false);
                }
                else
                {
                    bfi1.SetValue(battributeToChange1, true);
                }

                var prop2 = TypeDescriptor.GetProperties(GetType())["Bold"];

                BrowsableAttribute battributeToChange2 = (BrowsableAttribute)prop2.Attributes[typeof(BrowsableAttribute)];
                FieldInfo bfi2 = battributeToChange2.GetType().GetField("Browsable", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic) ?? battributeToChange2.GetType().GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                if (printmode == printmode.DotMatrix)
                {
                    bfi2.SetValue(battributeToChange2, false);
                }
                else
                {
                    bfi2.SetValue(battributeToChange2, true);
                }

                var prop3 = TypeDescriptor.GetProperties(GetType())["UnderLine"];

                BrowsableAttribute battributeToChange3 = (BrowsableAttribute)prop3.Attributes[typeof(BrowsableAttribute)];
                FieldInfo bfi3 = battributeToChange3.GetType().GetField("Browsable", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic) ?? battributeToChange3.GetType().GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                if (printmode == printmode.DotMatrix)
                {
                    bfi3.SetValue(battributeToChange3, false);
                }
                else
                {
                    bfi3.SetValue(battributeToChange3, true);
                }

                var prop4 = TypeDescriptor.GetProperties(GetType())["Italic"];

                BrowsableAttribute battributeToChange4 = (BrowsableAttribute)prop4.Attributes[typeof(BrowsableAttribute)];
                FieldInfo bfi4 = battributeToChange4.GetType().GetField("Browsable", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic) ?? battributeToChange4.GetType().GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                if (printmode == printmode.DotMatrix)
                {
                    bfi4.SetValue(battributeToChange4, false);
                }
                else
                {
                    bfi4.SetValue(battributeToChange4, true);
                }


                var prop5 = TypeDescriptor.GetProperties(GetType())["FColor"];
                BrowsableAttribute battributeToChange5 = (BrowsableAttribute)prop5.Attributes[typeof(BrowsableAttribute)];
                FieldInfo bfi5 = battributeToChange5.GetType().GetField("Browsable", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic) ?? battributeToChange5.GetType().GetField("<Browsable>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic);
                // This is the reverse of the font rows: Color is shown only in DotMatrix mode.
                if (printmode == printmode.DotMatrix)
                {
                    bfi5.SetValue(battributeToChange5, true);
                }
                else
                {
                    bfi5.SetValue(battributeToChange5, false);
                }
            }
        }

        private int _decimalvalue;
        [ReadOnly(false), Category("Layout"), Browsable(true), DisplayName("Decimal value")]
        public int decimalvalue
        {
            get { return _decimalvalue; }
            set
            {
                // Values above 4 are ignored without an error, and negative values are not
                // rejected.
                if (_decimalvalue != value && value <= 4)
                {
                    // For example, 3 is stored and saved, while 5 keeps the old value and saves
                    // nothing.
                    _decimalvalue = value;
                    if (ObjCurrent != null)
                    {
                        ObjCurrent.NumFormat = value;
                        Savedetails(ObjCurrent, Intprofile, printmode);
                    }
                }
            }
        }

        /// <summary>
        /// Backing field for FntName; null or empty means no font chosen yet.
        /// </summary>
        string userFnt;

        [ReadOnly(false), Description("Font"), Category("Font"), TypeConverter(typeof(StringListConverter)), DisplayName("Name")]
        public string FntName
        {
            get
            {
                // The getter writes the default into the field, so reading FntName can change it;
                // defaultFnt stays empty until a font list has been loaded.
                if (string.IsNullOrEmpty(this.userFnt))
                    this.userFnt = StringListConverter.defaultFnt;

                return this.userFnt;
            }
            set
            {
                // Null is replaced with the default font; the getter also maps an empty name to
                // it.
                if (value == null)
                    value = StringListConverter.defaultFnt;

                this.userFnt = value;

                // GetFontStyle saves once, and in the dot modes the block below saves a second
                // time with DotMatrixfnt set.
                GetFontStyle();
                if (ObjCurrent != null)
                {
                    // Only the dot-matrix modes store the name in DotMatrixfnt; other modes save
                    // it through GetFontStyle.
                    if (printmode == printmode.DotMatrix || printmode == printmode.DotWindows)
                    {
                        // Reads FntName back, which gives the default font when the value set was
                        // empty.
                        ObjCurrent.DotMatrixfnt = FntName;
                        Savedetails(ObjCurrent, Intprofile, printmode);
                    }

                }
            }
        }

        string _FontSize;

        [Category("Font"), DisplayName("Size"), Browsable(true), DefaultValue(8), TypeConverter(typeof(FontSizeListConverter)), ReadOnly(false)]
        public string FontSize
        {
            get { return _FontSize; }
            set
            {

                // No change check: every assignment rebuilds the font and, with a label selected,
                // saves.
                _FontSize = value;
                GetFontStyle();

            }
        }

        System.Drawing.Color _FColor;
        [ReadOnly(false), TypeConverter(typeof(MyTypeConverter)), Browsable(true), Editor(typeof(MyColorEditor), typeof(UITypeEditor)), Category("Font"), DisplayName("Color")]
        public System.Drawing.Color FColor
        {
            get { return _FColor; }
            set
            {
                // Like FontSize, every assignment rebuilds the font and saves.
                _FColor = value;
                GetFontStyle();
            }
        }
        private bool _Bold;
        [DisplayName("Bold"), Category("Font"), ReadOnly(false), Browsable(true), DefaultValue(false)]
        public bool Bold
        {
            get { return _Bold; }
            set
            {
                _Bold = value;
                GetFontStyle();

            }
        }

        private bool _UnderLine;
        [ReadOnly(false), Category("Font"), Browsable(true), DefaultValue(false), DisplayName("UnderLine")]
        public bool UnderLine
        {
            get { return _UnderLine; }
            set
            {
                _UnderLine = value;
                GetFontStyle();

            }
        }

        private bool _Italic;
        [Category("Font"), DisplayName("Italic"), DefaultValue(false), Browsable(true), ReadOnly(false)]
        public bool Italic
        {
            get { return _Italic; }
            set
            {
                _Italic = value;
                GetFontStyle();

            }
        }


        /// <summary>
        /// Write-only; replaces the shared font list until the next GetStandardValuesSupported call
        /// loads its own.
        /// </summary>
        [Browsable(false)]
        public string[] AvailableFontNames
        {
            set { StringListConverter.value = value; }
        }
        [Browsable(false)]
        public string[] AvailableFontSizes
        {
            // The target is static, so the size list is shared by every instance.
            set { FontSizeListConverter.value = value; }
        }

        /// <summary>
        /// Starts true, so font setters save at once unless the ObjCurrent setter has lowered it.
        /// </summary>
        private bool Fntload = true;

        /// <summary>
        /// Rebuilds the label font and colour from the grid values and saves the record. It returns
        /// early while Fntload is false.
        /// </summary>
        public void GetFontStyle()
        {

            if (Fntload == false)
            {
                return;
            }
            // A size of 0 becomes 10. float.Parse throws on a null or non-numeric FontSize, and
            // the Font constructor throws on a size below zero.
            System.Drawing.Font Fnt = new System.Drawing.Font(FntName, float.Parse(FontSize) == 0 ? 10 : float.Parse(FontSize));

            // With none of the three flags set, no branch runs and the font keeps its regular
            // style.
            if (Bold && Italic && UnderLine)
            {
                // This Font overload keeps the family and size of Fnt and applies only the new
                // style.
                Fnt = new System.Drawing.Font(Fnt, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline);
            }
            else if (!Bold && Italic && UnderLine)
            {
                Fnt = new System.Drawing.Font(Fnt, System.Drawing.FontStyle.Italic | FontStyle.Underline);
            }
            else if (Bold && !Italic && UnderLine)
            {
                Fnt = new System.Drawing.Font(Fnt, System.Drawing.FontStyle.Bold | FontStyle.Underline);
            }
            else if (Bold && Italic && !UnderLine)
            {
                Fnt = new System.Drawing.Font(Fnt, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            }
            else if (!Bold && !Italic && UnderLine)
            {
                Fnt = new System.Drawing.Font(Fnt, System.Drawing.FontStyle.Underline);
            }
            else if (Bold && !Italic && !UnderLine)
            {
                Fnt = new System.Drawing.Font(Fnt, System.Drawing.FontStyle.Bold);
            }
            else if (!Bold && !UnderLine && Italic)
            {
                Fnt = new System.Drawing.Font(Fnt, System.Drawing.FontStyle.Italic);
            }
            // With no label selected, the font is built and then dropped.
            if (ObjCurrent != null)
            {
                // The whole Font is replaced, so family, size and style on the label always change
                // together.
                ObjCurrent.Font = Fnt;


                // Box uses the colour as its fill. Lines use it for both fill and text, with no
                // border, so they draw as a solid bar. Summary colours are left unchanged.
                if (ObjCurrent.FieldType == "Box")
                {
                    ObjCurrent.BackColor = FColor;
                }
                else if (ObjCurrent.FieldType == "Vertical Line" || ObjCurrent.FieldType == "Horizontal Line")
                {
                    ObjCurrent.BackColor = FColor;
                    ObjCurrent.ForeColor = FColor;
                    ObjCurrent.BorderStyle = BorderStyle.None;

                }
                else if (ObjCurrent.FieldType != "Summary")
                {
                    ObjCurrent.ForeColor = FColor;
                }
                // Runs for every field type, Summary included, even though Summary keeps its
                // colours.
                Savedetails(ObjCurrent, Intprofile, printmode);

            }
        }

    }

    /// <summary>
    /// StringListConverter.
    /// </summary>
    /// 
    public sealed class StringListConverter : StringConverter
    {
        /// <summary>
        /// One static list for the whole application; GetStandardValuesSupported refills it and
        /// GetStandardValues hands it to the grid.
        /// </summary>
        public static string[] value;
        /// <summary>
        /// Once set, the DotWindows and installed-font branches keep it, since they fill only an
        /// empty value; the DotMatrix branch always replaces it.
        /// </summary>
        public static string defaultFnt = "";
        public static string prntmode = "";
        /// <summary>
        /// Printer asked for its fonts in DotWindows mode, set through Cls_Property.StrPrintName.
        /// </summary>
        public static string PrinterName;
        /// <summary>
        /// Filled by the printmode setter; its rows need a pdf_FontName column.
        /// </summary>
        public static System.Data.DataTable DraftFont;
        /// <summary>
        /// Loads the font list for the current mode into the shared static array as it reports
        /// support. DotWindows asks the printer, DotMatrix reads DraftFont, and other modes use the
        /// installed fonts.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {

            {
                // The list is rebuilt each time the grid asks whether standard values exist, so a
                // mode change shows without any extra call.
                if (prntmode == printmode.DotWindows.ToString())
                {
                    // PrinterName is passed by reference, so the call may change the static
                    // printer name.
                    Array fontLst = DotMatrix.VBWinPrint.getFontList(ref PrinterName);
                    // On null the grid gets no list, and the array and default from the last load
                    // stay as they were.
                    if (fontLst == null)
                    {
                        return false;
                    }
                    // The cast below throws InvalidCastException if the returned array is not a
                    // string array.
                    value = new string[fontLst.Length];
                    for (int i = 0; i < fontLst.Length; i++)
                    {
                        // Null entries are skipped but keep their place, so the list can hold null
                        // gaps.
                        if (((string[])fontLst)[i] != null)
                        {
                            value[i] = ((string[])fontLst)[i];
                            if (defaultFnt == "")
                            {
                                // The first non-null printer font becomes the default only when
                                // none was set before.
                                defaultFnt = value[i];
                            }
                        }
                    }
                }
                else if (prntmode == printmode.DotMatrix.ToString())
                {
                    // DraftFont must have been loaded by the printmode setter first; it is null if
                    // that query failed.
                    value = new string[DraftFont.Rows.Count];
                    int i = 0;
                    foreach (System.Data.DataRow Row in DraftFont.Rows)
                    {

                        // A DBNull in pdf_FontName becomes an empty entry.
                        value[i] = Row["pdf_FontName"].ToString();
                        i++;
                    }

                    // The default is fixed rather than taken from the table, so the name may not
                    // be one of the listed fonts.
                    defaultFnt = "Roman12cpi";

                }
                else
                {
                    // The collection is disposed in finally, on the early return as well.
                    var installedFontCollection = new System.Drawing.Text.InstalledFontCollection();
                    try
                    {
                        if (installedFontCollection.Families == null || installedFontCollection.Families.Length == 0)
                        {
                            return false;
                        }
                        value = new string[installedFontCollection.Families.Length];
                        int i = 0;
                        foreach (System.Drawing.FontFamily item in installedFontCollection.Families)
                        {
                            if (item != null)
                            {
                                // Family names are stored, so FntName holds a family that the Font
                                // constructor in GetFontStyle accepts directly.
                                value[i] = item.Name;
                                if (defaultFnt == "")
                                {
                                    // The first installed family becomes the default only if none
                                    // was set earlier.
                                    defaultFnt = value[i];
                                }
                                // Only non-null families advance the index, so any null entries
                                // leave nulls at the end of the array.
                                i++;
                            }
                        }
                    }
                    finally
                    {
                        if (installedFontCollection != null)
                            installedFontCollection.Dispose();
                    }
                }
            }
            // DotMatrix reports support even for an empty DraftFont, which yields an empty list.
            return true;
        }
        /// <summary>
        /// Don't allow remove from Standard Values - only list-
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Only values from the list can be chosen; free text is not accepted.
            return true;
        }
        /// <summary>
        /// Return the array values.
        /// </summary>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection
        GetStandardValues(ITypeDescriptorContext context)
        {
            // Hands over whatever the shared array holds, null entries included, as left by the
            // last load or by AvailableFontNames.
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(value);
        }
    }
}
