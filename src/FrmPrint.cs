/*
 * Prints, previews or exports one bill, a list of bills, a date range or a caller-built report,
 * and sends bills by mail or through SendwhatsappMsg. The constructors store the print target in
 * fields that every handler reads. FrmPrint_Load then picks a profile, either by explicit ID or by
 * company, serial or tax rules. Print, preview and PDF hand the chosen profile to
 * FrmNewPrintProfile and react to the status string it returns. After a sales print, salesAutoMail
 * may chain into BillEmail and BillWhatsapp, and the files Sendmailbillcopy builds are kept in
 * AutoAttachment so the next message send reuses them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using GarreDor.Common;

namespace PrjPrinter
{
    public partial class FrmPrint : Form
    {
        /// <summary>
        /// Print service taken from Cls_Print.Instance(). Some methods fetch the instance again
        /// into a local of the same name, which shadows this field inside that block.
        /// </summary>
        private Cls_Print objprint;
        /// <summary>
        /// Replaced with a new FrmNewPrintProfile at the start of each print, preview, PDF, mail
        /// and message method before use.
        /// </summary>
        private FrmNewPrintProfile FrmNew;
        /// <summary>
        /// Document kind code passed to every Cls_Print and FrmNewPrintProfile call. Only "S" turns
        /// on the profile rules, child profiles, customer copy counts and automatic sending. "O"
        /// together with the POMailSelection setting makes Sendmailbillcopy ask for the recipient.
        /// </summary>
        private string strPrintFor;
        /// <summary>
        /// Date range from the second constructor. It is stored only when the single sequence
        /// number is 0, so it stays null for a single bill, which the IsNullOrEmpty checks in
        /// CmdPrint_Click allow for. salesAutoMail clears both dates so that BillEmail takes its
        /// per-bill branch.
        /// </summary>
        private string StrFrmdate;
        private string StrTodate;
        /// <summary>
        /// Single bill sequence number; 0 means the bill list in StrSeqno or a date range is in
        /// effect. salesAutoMail overwrites it with the printed bill before sending.
        /// </summary>
        private int intseqno;
        /// <summary>
        /// Year used by single-bill calls. It falls back to GlobalVariables.TranYear when empty.
        /// List paths pass Strtranyear per bill, but the automatic checks in BillEmail and
        /// BillWhatsapp still pass this field.
        /// </summary>
        private string Tranyear;
        /// <summary>
        /// Non-zero only through the first constructor. It routes print and preview to
        /// DisplayReport with dtheader and dtdetail instead of DisplayInvoice.
        /// </summary>
        private int Reportid;
        private DataTable dtheader;
        private DataTable dtdetail;
        /// <summary>
        /// Parallel arrays: entry i of each describes one bill. Loops run to StrSeqno.Length and
        /// index the other two with the same i, so those must have at least as many entries. Most
        /// loops skip bills that parse to 0 or less.
        /// </summary>
        private string[] StrSeqno;
        private string[] Strcompanyid;
        private string[] Strtranyear;
        /// <summary>
        /// Left empty, so Sendmailbillcopy and SendwhatsappMsg resolve the format through
        /// GetMailFileFormat and then default to "PDF".
        /// </summary>
        private string StrMailFileFormat = "";
        /// <summary>
        /// Files Sendmailbillcopy built for the current bill. SendwhatsappMsg sends this list as is
        /// when it is non-empty, instead of exporting again. It is reset by the first constructor,
        /// Sendmailbillcopy, salesAutoMail, BtnWhatsapp_Click and each BillEmail list pass.
        /// </summary>
        private List<KeyValues> AutoAttachment = new List<KeyValues>();
        /// <summary>
        /// When above 0, FrmPrint_Load selects this profile directly. In the list print path it
        /// also switches off the company, tax and serial rules.
        /// </summary>
        public int SelectedProfileID { get { return _SelectedProfileID; } set { _SelectedProfileID = value; } }
        /// <summary>
        /// Copy count from the most recent CmdPrint_Click, after an empty or 0 box has been turned
        /// into 1.
        /// </summary>
        public int NoOfCopy { get { return _noofcopy; } set { _noofcopy = value; } }

        private int _SelectedProfileID;
        private int _noofcopy;
        private int _intscreenID;
        private bool _ISPrinted;
        /// <summary>
        /// Screen code set by the caller; the value 220001 keeps ChkSkipProfile hidden in
        /// FrmPrint_Load.
        /// </summary>
        public int IntscreenID { get { return _intscreenID; } set { _intscreenID = value; } }
        /// <summary>
        /// Set true by CmdPrint_Click just before it closes after a print call that did not ask for
        /// a printer; the first constructor starts it at false.
        /// </summary>
        public bool ISPrinted { get { return _ISPrinted; } set { _ISPrinted = value; } }
        private int ConfigProfileId = 0;

        /// <summary>
        /// Constructor for a report printed from caller-supplied header and detail tables. It
        /// shrinks the form to 149 pixels and hides the three optional panels. It also disables
        /// mail, CSV, PDF and Excel, leaving print, preview and more settings. With autoprint the
        /// whole print runs inside this constructor.
        /// </summary>
        public FrmPrint(string PrintFor, int reportid, DataTable DtHeader, DataTable DtDetail, bool autoprint)
        {
            InitializeComponent();
            objprint = Cls_Print.Instance();
            strPrintFor = PrintFor;
            Reportid = reportid;
            dtheader = DtHeader;
            dtdetail = DtDetail;

            this.Height = 149;
            ISPrinted = false;
            txtNoOfcopy.Enabled = false;
            panprintr.Visible = false;
            PanCopyDesc.Visible = false;
            PanPageslect.Visible = false;
            AutoAttachment = new List<KeyValues>();
            // Buttons sit at y 30 while the optional panels are hidden; moresettingclose later
            // places them at 32.
            PanButton.Location = new System.Drawing.Point(PanButton.Location.X, 30);
            BtnEmail.Enabled = false;
            BtnCvs.Enabled = false;
            CmdPdf.Enabled = false;
            Blnexcel.Enabled = false;

            // Load must run first because it binds CmbProfile, and CmdPrint_Click closes the form
            // at once when no profile value is selected.
            if (autoprint)
            {
                this.FrmPrint_Load(null, null);
                this.CmdPrint_Click(this.CmdPrint, null);
            }
        }

        /// <summary>
        /// Constructor for invoices. It takes a single bill by seqno, or, when seqno is 0, a bill
        /// list in the three parallel arrays and/or a date range. A positive ProfileID fixes the
        /// profile, bypassing the rules in FrmPrint_Load.
        /// </summary>
        public FrmPrint(string PrintFor, int seqno, string[] strSeqno, string[] strcompanyid, string[] strtranyear, string strFrmDate, string strToDate, bool autoprint, string tranyear, int ProfileID = 0)
        {
            InitializeComponent();
            objprint = Cls_Print.Instance();
            strPrintFor = PrintFor;
            intseqno = seqno;
            this.Height = 149;
            panprintr.Visible = false;
            PanCopyDesc.Visible = false;
            PanPageslect.Visible = false;
            Tranyear = tranyear;
            this.SelectedProfileID = ProfileID;
            if (string.IsNullOrEmpty(Tranyear))
            {
                Tranyear = GlobalVariables.TranYear;
            }
            PanButton.Location = new System.Drawing.Point(PanButton.Location.X, 30);
            // Button states for the list and range cases. No dates (a pure list) turns preview
            // off. Both dates plus a non-empty list also turns preview off. Any other mix keeps
            // preview but disables mail, more settings and CSV.
            if (intseqno == 0)
            {
                if (strFrmDate == "" && strToDate == "")
                {
                    CmdPreView.Enabled = false;
                }
                else if (strFrmDate != "" && strToDate != "" && strSeqno.Length > 0)
                {
                    CmdPreView.Enabled = false;
                }
                else
                {
                    BtnEmail.Enabled = false;
                    BtnMoreSetting.Enabled = false;
                    BtnCvs.Enabled = false;
                }
                StrSeqno = strSeqno;
                Strcompanyid = strcompanyid;
                Strtranyear = strtranyear;
                StrFrmdate = strFrmDate;
                StrTodate = strToDate;
            }
            // With autoprint, printing happens before the GENAllowPreView check below, so that
            // check only matters if the form is still in use afterwards.
            if (autoprint)
            {
                this.FrmPrint_Load(null, null);
                this.CmdPrint_Click(this.CmdPrint, null);
            }
            // A setting of "0" disables preview whatever the earlier branches decided.
            if (GlobalVariables.GetConfiguration("GENAllowPreView").Equals("0"))
            {
                this.CmdPreView.Enabled = false;
            }
        }

        /// <summary>
        /// Closes the form without printing.
        /// </summary>
        private void CmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Binds the profiles for strPrintFor and, for "S" documents, chooses one. An explicit
        /// SelectedProfileID wins. Otherwise the company, serial and tax rules run in that order,
        /// each enabled rule overwriting the earlier choice, so with all three on the tax rule
        /// decides. Any exception during selection is swallowed, keeping whatever was selected so
        /// far.
        /// </summary>
        private void FrmPrint_Load(object sender, EventArgs e)
        {
            CmbProfile.DataSource = objprint.GetProfileName(strPrintFor, true);
            CmbProfile.DisplayMember = "PPH_ProfileName";
            CmbProfile.ValueMember = "PPH_ProfileID";
            ChkSkipProfile.Visible = false;
            if (CmbProfile.Items.Count > 0)
            {
                // The first profile is the default whenever no rule below changes the selection.
                CmbProfile.SelectedIndex = 0;
            }
            try
            {
                if (strPrintFor == "S")
                {
                    if (this.SelectedProfileID > 0)
                    {
                        CmbProfile.SelectedValue = SelectedProfileID;
                    }
                    else
                    {

                        //Company wise
                        string StrCompanyWise = new DatabaseUtil().GetValue("Select  Conf_value  from configuration where conf_name='CompanywiseProfile' and conf_role_id=1", "0").ToString();
                        // Company rule: every row for the current company is applied in turn, so
                        // the last matching row in the table is the one left selected.
                        if (StrCompanyWise == "1")
                        {
                            DataTable DtProfileCompany = new DatabaseUtil().ExecuteQuery("select * from PrePrint_Multcompanyconfig", false);
                            DataRow[] foundRows = DtProfileCompany.Select("PPM_Companyid='" + GlobalVariables.companyCode + "'");
                            foreach (var item in foundRows)
                            {
                                CmbProfile.SelectedValue = CommonUtil.ConvertToInt(item["PPM_ProfileID"].ToString());

                            }

                            // Lists and ranges (seqno 0) outside screen 220001 show a checkbox to
                            // bypass the rule. Each later enabled rule replaces its text, so it
                            // names the last rule applied.
                            if (IntscreenID != 220001 && intseqno == 0)
                            {
                                ChkSkipProfile.Visible = true;
                                ChkSkipProfile.Checked = false;
                                ChkSkipProfile.Text = "Skip Company wise Profile";
                            }
                        }

                        //Bill Serial Wise

                        string StrSeialWise = new DatabaseUtil().GetValue("Select  Conf_value  from configuration where conf_name='BillSerialWiseProfile' and conf_role_id=1", "0").ToString();
                        // Serial rule. The serial name comes from the single bill, or from the
                        // first bill of a pure list with that bill's company; for a date range it
                        // stays empty. Only a positive Serial_Profile from billserial changes the
                        // selection, so 0 keeps the earlier choice.
                        if (StrSeialWise == "1")
                        {
                            string strserialname = "";
                            int intCompanycode = GlobalVariables.companyCode;
                            if (intseqno != 0)
                            {
                                strserialname = objprint.GetBillSerial(intseqno.ToString(), 0);
                            }
                            else if (intseqno == 0 && StrFrmdate == "" && StrTodate == "" && StrSeqno.Length > 0)
                            {
                                strserialname = objprint.GetBillSerial(StrSeqno[0].ToString(), CommonUtil.ConvertToInt(Strcompanyid[0].ToString()));
                                intCompanycode = CommonUtil.ConvertToInt(Strcompanyid[0].ToString());
                            }

                            int intSerialprofileId = CommonUtil.ConvertToInt(new DatabaseUtil().GetValue("Select isnull(Serial_Profile,0) from billserial where serial_companycode='" + intCompanycode.ToString() + "' and  serial_name='" + (strserialname ?? "").Replace("'", "''") + "' and Serial_Tranid=1", "0").ToString());
                            if (intSerialprofileId > 0)
                            {
                                CmbProfile.SelectedValue = intSerialprofileId;
                            }

                            if (IntscreenID != 220001 && intseqno == 0)
                            {
                                ChkSkipProfile.Visible = true;
                                ChkSkipProfile.Checked = false;
                                ChkSkipProfile.Text = "Skip Serial wise Profile";
                            }
                        }

                        //Tax Wise 

                        string StrTaxWise = new DatabaseUtil().GetValue("Select  Conf_value  from configuration where conf_name='TaxwiseProfile' and conf_role_id=1", "0").ToString();
                        // Tax rule. The bill's tax value (single bill, or first bill of a pure
                        // list) selects PTW_ZeroProfileID when it converts to 0 and PTW_ProfileID
                        // otherwise. It is fetched once per matching row. For a date range it
                        // stays "0", so the zero-tax profile is chosen.
                        if (StrTaxWise == "1")
                        {
                            DataTable DtProfileTax = new DatabaseUtil().ExecuteQuery("select * from PrePrint_TaxWiseconfig", false);
                            DataRow[] foundRows = DtProfileTax.Select("PTW_Companyid='" + GlobalVariables.companyCode + "'");
                            foreach (var item in foundRows)
                            {
                                string StrIstax = "0";
                                if (intseqno != 0)
                                {
                                    StrIstax = objprint.IsTaxBillvalue(intseqno.ToString(), 0);
                                }
                                else if (intseqno == 0 && StrFrmdate == "" && StrTodate == "" && StrSeqno.Length > 0)
                                {
                                    StrIstax = objprint.IsTaxBillvalue(StrSeqno[0].ToString(), CommonUtil.ConvertToInt(Strcompanyid[0].ToString()));
                                }
                                if (CommonUtil.ConvertToDecimal(StrIstax) == 0)
                                {
                                    CmbProfile.SelectedValue = CommonUtil.ConvertToInt(item["PTW_ZeroProfileID"].ToString());
                                }
                                else
                                {
                                    CmbProfile.SelectedValue = CommonUtil.ConvertToInt(item["PTW_ProfileID"].ToString());
                                }

                            }
                            if (IntscreenID != 220001 && intseqno == 0)
                            {
                                ChkSkipProfile.Visible = true;
                                ChkSkipProfile.Checked = false;
                                ChkSkipProfile.Text = "Skip Tax wise Profile";
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Called directly so the copy box and layout follow the final selection even if the
            // rules left the index unchanged. Focus then rests on Print.
            CmbProfile_SelectedIndexChanged(CmbProfile, null);
            this.CmdPrint.Focus();
        }

        /// <summary>
        /// Prints with the selected profile in one of five modes, chosen from the constructor
        /// state: report, bill list, date range, single bill with dates, or single bill. Each mode
        /// ends with the same check. If the result is "Please select the default printer", the
        /// printer panel opens and the form stays up; any other result sets ISPrinted and closes. A
        /// page range error returns early with the form still open.
        /// </summary>
        private void CmdPrint_Click(object sender, EventArgs e)
        {
            // No selected profile, for example an empty profile list, closes the form without
            // printing and leaves ISPrinted false.
            if (CmbProfile.SelectedValue == null)
            {
                this.Close();
                return;
            }
            string strDtDisplayReport = "";
            string printername = "";
            string[] StrprofileList = null;
            bool boolprofileList = false;
            // Default profile and printer choices from the more-settings panels are saved before
            // anything prints.
            FrmNew = new FrmNewPrintProfile();
            UpdatePrinter();

            // A printer name is passed only when the printer panel is showing; otherwise the
            // renderer gets an empty name.
            if (panprintr.Visible)
            {
                printername = PrinterName.SelectedValue.ToString();
            }

            // An empty box becomes "1" and a value of 0 becomes 1, so "0" prints once while "3"
            // prints three copies.
            if (string.IsNullOrEmpty(txtNoOfcopy.Text))
            {
                txtNoOfcopy.Text = "1";
            }
            int NoofCopy = CommonUtil.ConvertToInt(txtNoOfcopy.Text);
            if (NoofCopy == 0)
            {
                NoofCopy = 1;
            }

            this.NoOfCopy = NoofCopy;

            if (Reportid != 0)
            {

                // The page range only applies while the page panel is visible; otherwise both
                // values stay 0, as they do when conversion throws.
                int intfrmpage = 0;
                int intTopage = 0;
                if (PanPageslect.Visible)
                {
                    try
                    {
                        intfrmpage = CommonUtil.ConvertToInt(txtfrmpage.Text);
                        intTopage = CommonUtil.ConvertToInt(txttopage.Text);
                        // Zero in either box is passed through as is. The field tooltips describe
                        // zero as "from the first page" and "to the last page", so any from-page
                        // goes with a to-page of 0.
                        if (intTopage != 0 && intfrmpage > intTopage)
                        {
                            MessageBox.Show("To Page be Greater than From Page");
                            return;
                        }
                    }
                    catch
                    {
                        intfrmpage = 0;
                        intTopage = 0;
                    }
                }

                // Report print. CmdPreView_Click makes the same call with the flag false and no
                // printer name.
                strDtDisplayReport = FrmNew.DisplayReport(int.Parse(CmbProfile.SelectedValue.ToString()), Reportid, strPrintFor, GlobalVariables.companyCode, Tranyear, NoofCopy, dtheader, dtdetail, true, printername, intfrmpage, intTopage);
                if (strDtDisplayReport == "Please select the default printer")
                {
                    this.OpenPrinterselection();
                }
                else
                {
                    this.ISPrinted = true;
                    this.Close();
                }
            }

            else
            {

                // Bill list with no date range. For "S" documents the profile for each bill may
                // come from a rule; other documents print every positive bill with the combo's
                // profile.
                if (intseqno == 0 && StrFrmdate == "" && StrTodate == "")
                {
                    if (strPrintFor == "S")
                    {
                        //Comapny 

                        string StrCompanyWise = new DatabaseUtil().GetValue("Select  Conf_value  from configuration where conf_name='CompanywiseProfile' and conf_role_id=1", "0").ToString();
                        string StrTaxWise = new DatabaseUtil().GetValue("Select  Conf_value  from configuration where conf_name='TaxwiseProfile' and conf_role_id=1", "0").ToString();
                        string StrSerialWise = new DatabaseUtil().GetValue("Select  Conf_value  from configuration where conf_name='BillSerialWiseProfile' and conf_role_id=1", "0").ToString();
                        if (SelectedProfileID > 0)
                        {
                            StrCompanyWise = "0";
                            StrTaxWise = "0";
                            StrSerialWise = "0";
                        }
                        if (ChkSkipProfile.Checked && ChkSkipProfile.Visible)
                        {
                            StrCompanyWise = "0";
                            StrTaxWise = "0";
                            StrSerialWise = "0";
                        }

                        // Only the first enabled rule applies here, in the order company, tax,
                        // serial. FrmPrint_Load differs: there, later rules overwrite earlier
                        // ones.
                        if (StrCompanyWise == "1")
                        {

                            //Comapny 

                            for (int i = 0; i < StrSeqno.Length; i++)
                            {
                                // Per bill, the rule branches pick the profile and work out copies
                                // and child profiles. They print the main copy, stop the whole
                                // list on the printer message, then print each child profile. The
                                // config table is queried afresh for every bill.
                                boolprofileList = false;
                                DataTable DtProfileCompany = new DatabaseUtil().ExecuteQuery("select * from PrePrint_Multcompanyconfig", false);
                                DataRow[] foundRows = DtProfileCompany.Select("PPM_Companyid='" + CommonUtil.ConvertToInt(Strcompanyid[i]) + "'");
                                foreach (DataRow item in foundRows)
                                {
                                    // The break makes the first matching row win. When no row
                                    // matches, the profile left from the previous bill, or the
                                    // combo's choice, stays selected.
                                    CmbProfile.SelectedValue = CommonUtil.ConvertToInt(item["PPM_ProfileID"].ToString());
                                    //If cus have noofcopy then replace below
                                    break;
                                }

                                //Nooftimes

                                if (GlobalVariables.GetConfiguration("SalNoofCopyCus").Equals("1") && strPrintFor == "S")
                                {
                                    int CusCopy = objprint.IsCustomerNoofCopy(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i].ToString()));
                                    if (CusCopy > 0)
                                    {
                                        NoofCopy = CusCopy;
                                    }
                                    else
                                    {
                                        NoofCopy = CommonUtil.ConvertToInt(txtNoOfcopy.Text);
                                    }
                                    if (NoofCopy == 0)
                                    {
                                        NoofCopy = 1;
                                    }
                                }
                                //Nooftimes

                                string ChildProfiles = new DatabaseUtil().GetValue("Select  PPH_ChildProfileIDs  from Preprint_header where PPH_ProfileID='" + int.Parse(CmbProfile.SelectedValue.ToString()) + "' and PPH_ProfileFor='S'", "").ToString();
                                if (!string.IsNullOrEmpty(ChildProfiles))
                                {
                                    StrprofileList = ChildProfiles.TrimStart().TrimEnd().Split(',');
                                    if (StrprofileList.Length > 0)
                                    {
                                        if (objprint.isprinted(StrSeqno[i], CommonUtil.ConvertToInt(Strcompanyid[i])) == "0")
                                        {
                                            boolprofileList = true;
                                        }
                                    }
                                }

                                strDtDisplayReport = FrmNew.DisplayInvoice(int.Parse(CmbProfile.SelectedValue.ToString()), int.Parse(StrSeqno[i]), strPrintFor, short.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), NoofCopy, "", "", true, "", 0, 0, 0);
                                if (strDtDisplayReport == "Please select the default printer")
                                {
                                    // Breaking skips this bill's child profiles and every later
                                    // bill. The printer panel then opens after the branch.
                                    break;
                                }

                                // Each child profile prints the same bill with the same copy
                                // count.
                                if (boolprofileList && strPrintFor == "S")
                                {
                                    for (int k = 0; k < StrprofileList.Length; k++)
                                    {
                                        FrmNew.DisplayInvoice(int.Parse(StrprofileList[k]), int.Parse(StrSeqno[i]), strPrintFor, short.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), NoofCopy, "", "", true, "", 0, 0, 0);
                                    }
                                }
                            }
                            // Passing "0" sends salesAutoMail into its list branch, which may mail
                            // the bills just printed.
                            if (strPrintFor == "S")
                            {
                                this.salesAutoMail("0");
                            }

                        }
                        else if (StrTaxWise == "1")
                        {
                            //Tax Wise 
                            for (int i = 0; i < StrSeqno.Length; i++)
                            {
                                // Tax branch: the tax value is fetched once per bill. Zero picks
                                // PTW_ZeroProfileID and anything else picks PTW_ProfileID, from
                                // the first row for that bill's company.
                                boolprofileList = false;
                                DataTable DtProfileTax = new DatabaseUtil().ExecuteQuery("select * from PrePrint_TaxWiseconfig", false);
                                DataRow[] foundRows = DtProfileTax.Select("PTW_Companyid='" + CommonUtil.ConvertToInt(Strcompanyid[i]) + "'");
                                string StrIstax = objprint.IsTaxBillvalue(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i].ToString()));
                                foreach (DataRow item in foundRows)
                                {

                                    if (CommonUtil.ConvertToDecimal(StrIstax) == 0)
                                    {
                                        CmbProfile.SelectedValue = CommonUtil.ConvertToInt(item["PTW_ZeroProfileID"].ToString());
                                    }
                                    else
                                    {
                                        CmbProfile.SelectedValue = CommonUtil.ConvertToInt(item["PTW_ProfileID"].ToString());
                                    }
                                    //If cus have noofcopy then replace below
                                    break;
                                }
                                string ChildProfiles = new DatabaseUtil().GetValue("Select  PPH_ChildProfileIDs  from Preprint_header where PPH_ProfileID='" + int.Parse(CmbProfile.SelectedValue.ToString()) + "' and PPH_ProfileFor='S'", "").ToString();
                                if (!string.IsNullOrEmpty(ChildProfiles))
                                {
                                    StrprofileList = ChildProfiles.TrimStart().TrimEnd().Split(',');
                                    if (StrprofileList.Length > 0)
                                    {
                                        if (objprint.isprinted(StrSeqno[i], CommonUtil.ConvertToInt(Strcompanyid[i])) == "0")
                                        {
                                            boolprofileList = true;
                                        }
                                    }
                                }
                                //Nooftimes
                                if (GlobalVariables.GetConfiguration("SalNoofCopyCus").Equals("1") && strPrintFor == "S")
                                {
                                    int CusCopy = objprint.IsCustomerNoofCopy(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i].ToString()));
                                    if (CusCopy > 0)
                                    {
                                        NoofCopy = CusCopy;
                                    }
                                    else
                                    {
                                        NoofCopy = CommonUtil.ConvertToInt(txtNoOfcopy.Text);
                                    }
                                    if (NoofCopy == 0)
                                    {
                                        NoofCopy = 1;
                                    }
                                }
                                //Nooftimes


                                strDtDisplayReport = FrmNew.DisplayInvoice(int.Parse(CmbProfile.SelectedValue.ToString()), int.Parse(StrSeqno[i]), strPrintFor, short.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), NoofCopy, "", "", true, "", 0, 0, 0);
                                if (strDtDisplayReport == "Please select the default printer")
                                {
                                    break;
                                }

                                if (boolprofileList && strPrintFor == "S")
                                {
                                    for (int k = 0; k < StrprofileList.Length; k++)
                                    {
                                        FrmNew.DisplayInvoice(int.Parse(StrprofileList[k]), int.Parse(StrSeqno[i]), strPrintFor, short.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), NoofCopy, "", "", true, "", 0, 0, 0);
                                    }
                                }
                            }
                            if (strPrintFor == "S")
                            {
                                this.salesAutoMail("0");
                            }

                        }
                        else if (StrSerialWise == "1")
                        {

                            //Serialwise

                            for (int i = 0; i < StrSeqno.Length; i++)
                            {
                                // Serial branch: the bill's serial name and company look up
                                // Serial_Profile, and a 0 result keeps the profile selected so
                                // far.
                                boolprofileList = false;
                                string strserialname = objprint.GetBillSerial(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i].ToString()));
                                int intSerialprofileId = CommonUtil.ConvertToInt(new DatabaseUtil().GetValue("Select isnull(Serial_Profile,0) from billserial where serial_companycode='" + Strcompanyid[i].ToString().Replace("'", "''") + "' and  serial_name='" + (strserialname ?? "").Replace("'", "''") + "' and Serial_Tranid=1", "0").ToString());
                                if (intSerialprofileId > 0)
                                {
                                    CmbProfile.SelectedValue = intSerialprofileId;
                                }
                                string ChildProfiles = new DatabaseUtil().GetValue("Select  PPH_ChildProfileIDs  from Preprint_header where PPH_ProfileID='" + int.Parse(CmbProfile.SelectedValue.ToString()) + "' and PPH_ProfileFor='S'", "").ToString();
                                if (!string.IsNullOrEmpty(ChildProfiles))
                                {
                                    StrprofileList = ChildProfiles.TrimStart().TrimEnd().Split(',');
                                    if (StrprofileList.Length > 0)
                                    {
                                        if (objprint.isprinted(StrSeqno[i], CommonUtil.ConvertToInt(Strcompanyid[i])) == "0")
                                        {
                                            boolprofileList = true;
                                        }
                                    }
                                }
                                //Nooftimes
                                if (GlobalVariables.GetConfiguration("SalNoofCopyCus").Equals("1") && strPrintFor == "S")
                                {
                                    int CusCopy = objprint.IsCustomerNoofCopy(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i].ToString()));
                                    if (CusCopy > 0)
                                    {
                                        NoofCopy = CusCopy;
                                    }
                                    else
                                    {
                                        NoofCopy = CommonUtil.ConvertToInt(txtNoOfcopy.Text);
                                    }
                                    if (NoofCopy == 0)
                                    {
                                        NoofCopy = 1;
                                    }
                                }
                                //Nooftimes
                                strDtDisplayReport = FrmNew.DisplayInvoice(int.Parse(CmbProfile.SelectedValue.ToString()), int.Parse(StrSeqno[i]), strPrintFor, short.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), NoofCopy, "", "", true, "", 0, 0, 0);
                                if (strDtDisplayReport == "Please select the default printer")
                                {
                                    break;
                                }

                                if (boolprofileList && strPrintFor == "S")
                                {
                                    for (int k = 0; k < StrprofileList.Length; k++)
                                    {
                                        FrmNew.DisplayInvoice(int.Parse(StrprofileList[k]), int.Parse(StrSeqno[i]), strPrintFor, short.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), NoofCopy, "", "", true, "", 0, 0, 0);
                                    }
                                }
                            }
                            if (strPrintFor == "S")
                            {
                                this.salesAutoMail("0");
                            }

                        }
                        else
                        {

                            // No rule applies, so child profiles are read once from the combo's
                            // profile, which stays the same for every bill.
                            if (strPrintFor == "S")
                            {
                                string ChildProfiles = new DatabaseUtil().GetValue("Select  PPH_ChildProfileIDs  from Preprint_header where PPH_ProfileID='" + int.Parse(CmbProfile.SelectedValue.ToString()) + "' and PPH_ProfileFor='S'", "").ToString();
                                if (!string.IsNullOrEmpty(ChildProfiles))
                                {
                                    StrprofileList = ChildProfiles.TrimStart().TrimEnd().Split(',');
                                }
                            }
                            for (int i = 0; i < StrSeqno.Length; i++)
                            {
                                // StrprofileList stays null when the profile has no children, and
                                // the null check below covers that.
                                boolprofileList = false;
                                //Nooftimes
                                if (strPrintFor == "S" && StrprofileList != null)
                                {
                                    if (StrprofileList.Length > 0)
                                    {
                                        if (objprint.isprinted(StrSeqno[i], CommonUtil.ConvertToInt(Strcompanyid[i])) == "0")
                                        {
                                            boolprofileList = true;
                                        }
                                    }
                                }
                                if (GlobalVariables.GetConfiguration("SalNoofCopyCus").Equals("1") && strPrintFor == "S")
                                {
                                    int CusCopy = objprint.IsCustomerNoofCopy(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i].ToString()));
                                    if (CusCopy > 0)
                                    {
                                        NoofCopy = CusCopy;
                                    }
                                    else
                                    {
                                        NoofCopy = CommonUtil.ConvertToInt(txtNoOfcopy.Text);
                                    }
                                    if (NoofCopy == 0)
                                    {
                                        NoofCopy = 1;
                                    }
                                }
                                //Nooftimes
                                strDtDisplayReport = FrmNew.DisplayInvoice(int.Parse(CmbProfile.SelectedValue.ToString()), int.Parse(StrSeqno[i]), strPrintFor, short.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), NoofCopy, "", "", true, "", 0, 0, 0);
                                if (strDtDisplayReport == "Please select the default printer")
                                {
                                    break;
                                }

                                if (boolprofileList && strPrintFor == "S")
                                {
                                    for (int k = 0; k < StrprofileList.Length; k++)
                                    {
                                        FrmNew.DisplayInvoice(int.Parse(StrprofileList[k]), int.Parse(StrSeqno[i]), strPrintFor, short.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), NoofCopy, "", "", true, "", 0, 0, 0);
                                    }
                                }
                            }
                            if (strPrintFor == "S")
                            {
                                this.salesAutoMail("0");
                            }
                        }
                    }
                    else
                    {
                        // Non-"S" list: no rule, child profile or automatic sending. A bill of 0
                        // or less is skipped, which leaves the previous bill's result string for
                        // the check below.
                        for (int i = 0; i < StrSeqno.Length; i++)
                        {
                            //Nooftimes
                            if (GlobalVariables.GetConfiguration("SalNoofCopyCus").Equals("1") && strPrintFor == "S")
                            {
                                int CusCopy = objprint.IsCustomerNoofCopy(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i].ToString()));
                                if (CusCopy > 0)
                                {
                                    NoofCopy = CusCopy;
                                }
                                else
                                {
                                    NoofCopy = CommonUtil.ConvertToInt(txtNoOfcopy.Text);
                                }
                                if (NoofCopy == 0)
                                {
                                    NoofCopy = 1;
                                }
                            }
                            //Nooftimes
                            if (int.Parse(StrSeqno[i]) > 0)
                                strDtDisplayReport = FrmNew.DisplayInvoice(int.Parse(CmbProfile.SelectedValue.ToString()), int.Parse(StrSeqno[i]), strPrintFor, short.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), NoofCopy, "", "", true, "", 0, 0, 0);
                            if (strDtDisplayReport == "Please select the default printer")
                            {
                                break;
                            }
                        }
                    }

                }
                else if (intseqno == 0 && StrFrmdate != "" && StrTodate != "")
                {
                    // Date range with a bill list: each positive bill prints with the range passed
                    // along and the normalised box copy count.
                    for (int i = 0; i < StrSeqno.Length; i++)
                    {
                        if (int.Parse(StrSeqno[i]) > 0)
                            strDtDisplayReport = FrmNew.DisplayInvoice(int.Parse(CmbProfile.SelectedValue.ToString()), int.Parse(StrSeqno[i]), strPrintFor, short.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), NoofCopy, StrFrmdate, StrTodate, true, "", 0, 0, 0);
                        if (strDtDisplayReport == "Please select the default printer")
                        {
                            break;
                        }
                    }

                }
                else if (intseqno != 0 && !string.IsNullOrEmpty(StrFrmdate) && !string.IsNullOrEmpty(StrTodate))
                {

                    // Single bill with a range: one call with the current company and the chosen
                    // printer.
                    strDtDisplayReport = FrmNew.DisplayInvoice(int.Parse(CmbProfile.SelectedValue.ToString()), intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, NoofCopy, StrFrmdate, StrTodate, true, printername, 0, 0, 0);
                }
                else if (intseqno != 0)
                {

                    // Single bill: the copy description index, page range, child profiles and
                    // customer copy count all apply, and the same values go to every child
                    // profile.
                    int I_CopyDesc = 0;
                    int intfrmpage = 0;
                    int intTopage = 0;

                    // The combo index is also the copy description value. Index 0 is the "All"
                    // entry that BtnMoreSetting_Click adds first, and every later entry's value
                    // equals its index.
                    if (PanCopyDesc.Visible)
                    {
                        try
                        {
                            I_CopyDesc = Cbocopydesc.SelectedIndex;
                            if (I_CopyDesc < 0)
                            {
                                I_CopyDesc = 0;
                            }
                        }
                        catch
                        {
                            I_CopyDesc = 0;
                        }
                    }
                    if (PanPageslect.Visible)
                    {
                        try
                        {
                            intfrmpage = CommonUtil.ConvertToInt(txtfrmpage.Text);
                            intTopage = CommonUtil.ConvertToInt(txttopage.Text);
                            if (intTopage != 0 && intfrmpage > intTopage)
                            {
                                MessageBox.Show("To Page be Greater than From Page");
                                return;
                            }
                        }
                        catch
                        {
                            intfrmpage = 0;
                            intTopage = 0;
                        }
                    }
                    if (strPrintFor == "S")
                    {
                        //Mlitiple Printer Profile

                        string ChildProfiles = new DatabaseUtil().GetValue("Select  PPH_ChildProfileIDs  from Preprint_header where PPH_ProfileID='" + int.Parse(CmbProfile.SelectedValue.ToString()) + "' and PPH_ProfileFor='S'", "").ToString();
                        if (!string.IsNullOrEmpty(ChildProfiles))
                        {
                            StrprofileList = ChildProfiles.TrimStart().TrimEnd().Split(',');
                            if (StrprofileList.Length > 0)
                            {
                                // The printed check and all print calls in this branch use the
                                // current global company code.
                                if (objprint.isprinted(intseqno.ToString(), GlobalVariables.companyCode) == "0")
                                {
                                    boolprofileList = true;
                                }
                            }
                        }
                    }
                    //Nooftimes
                    if (GlobalVariables.GetConfiguration("SalNoofCopyCus").Equals("1") && strPrintFor == "S")
                    {
                        int CusCopy = objprint.IsCustomerNoofCopy(intseqno.ToString(), GlobalVariables.companyCode);
                        if (CusCopy > 0)
                        {
                            NoofCopy = CusCopy;
                        }
                        else
                        {
                            NoofCopy = CommonUtil.ConvertToInt(txtNoOfcopy.Text);
                        }
                        if (NoofCopy == 0)
                        {
                            NoofCopy = 1;
                        }
                    }
                    //Nooftimes
                    strDtDisplayReport = FrmNew.DisplayInvoice(int.Parse(CmbProfile.SelectedValue.ToString()), intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, NoofCopy, "", "", true, printername, I_CopyDesc, intfrmpage, intTopage);

                    if (boolprofileList && strPrintFor == "S")
                    {
                        for (int k = 0; k < StrprofileList.Length; k++)
                        {
                            FrmNew.DisplayInvoice(int.Parse(StrprofileList[k]), intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, NoofCopy, "", "", true, printername, I_CopyDesc, intfrmpage, intTopage);
                        }
                    }
                    // This bill's number sends salesAutoMail into its single-bill branch.
                    if (strPrintFor == "S")
                    {
                        this.salesAutoMail(intseqno.ToString());
                    }
                }
                else
                {
                    // Remaining cases, such as seqno 0 with only one date given, make one call
                    // with seqno 0 and those dates.
                    strDtDisplayReport = FrmNew.DisplayInvoice(int.Parse(CmbProfile.SelectedValue.ToString()), intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, NoofCopy, StrFrmdate, StrTodate, true, "", 0, 0, 0);
                }
                // Shared outcome check for every invoice branch.
                if (strDtDisplayReport == "Please select the default printer")
                {
                    this.OpenPrinterselection();
                }
                else
                {
                    this.ISPrinted = true;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Shows a preview instead of printing: the print flag is false and no printer name is
        /// sent. It saves defaults first, like CmdPrint_Click. Any exception is shown in a message
        /// box and the form stays open.
        /// </summary>
        private void CmdPreView_Click(object sender, EventArgs e)
        {
            try
            {

                UpdatePrinter();
                FrmNew = new FrmNewPrintProfile();

                string strDtDisplayReport = "";
                if (Reportid != 0)
                {
                    int intfrmpage = 0;
                    int intTopage = 0;
                    if (PanPageslect.Visible)
                    {
                        try
                        {
                            intfrmpage = CommonUtil.ConvertToInt(txtfrmpage.Text);
                            intTopage = CommonUtil.ConvertToInt(txttopage.Text);
                            if (intTopage != 0 && intfrmpage > intTopage)
                            {
                                MessageBox.Show("To Page be Greater than From Page");
                                return;
                            }
                        }
                        catch
                        {
                            intfrmpage = 0;
                            intTopage = 0;
                        }
                    }
                    // Report preview passes the copy box value without the 0-to-1 correction used
                    // when printing.
                    strDtDisplayReport = FrmNew.DisplayReport(int.Parse(CmbProfile.SelectedValue.ToString()), Reportid, strPrintFor, GlobalVariables.companyCode, Tranyear, CommonUtil.ConvertToInt(txtNoOfcopy.Text), dtheader, dtdetail, false, "", intfrmpage, intTopage);
                    if (strDtDisplayReport == "Please select the default printer")
                    {
                        this.OpenPrinterselection();
                    }
                    else
                    {
                        this.Close();
                    }

                }
                else
                {
                    // Invoice preview always asks for one copy and passes intseqno with the stored
                    // dates, so for a pure list it would pass seqno 0. The second constructor
                    // disables preview in that case.
                    strDtDisplayReport = FrmNew.DisplayInvoice(int.Parse(CmbProfile.SelectedValue.ToString()), intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, 1, StrFrmdate, StrTodate, false, "", 0, 0, 0);
                    if (strDtDisplayReport == "Please select the default printer")
                    {
                        this.OpenPrinterselection();
                    }
                    else
                    {
                        this.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Saves choices from the more-settings panels. A ticked ChkDefaultprofile, shown with the
        /// page panel, makes the selected profile the default for this document kind. While the
        /// printer panel shows, the printer name is stored for the profile unless chkdefault is
        /// visible and unticked. Errors are swallowed so printing still goes ahead.
        /// </summary>
        private void UpdatePrinter()
        { //Default printer Save

            try
            {
                {
                    if (PanPageslect.Visible && ChkDefaultprofile.Checked)
                    {

                        Cls_Print objprint = Cls_Print.Instance();
                        objprint.UpdateDefaultprofile(int.Parse(CmbProfile.SelectedValue.ToString()), strPrintFor);
                    }
                    if (panprintr.Visible)
                    {
                        // chkdefault is only shown when the profile already has a valid printer
                        // stored for this machine. An existing printer is therefore replaced only
                        // if the user ticks it, while with none stored the choice is saved
                        // straight away.
                        if (this.chkdefault.Visible && !chkdefault.Checked)
                        {
                            return;
                        }
                        Cls_Print objprint = Cls_Print.Instance();
                        objprint.UpdatePrinter(PrinterName.Text, int.Parse(CmbProfile.SelectedValue.ToString()));
                    }

                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Runs when the renderer asks for a printer. It grows the form to 192, places the printer
        /// panel at y 32, moves the buttons to 64 and fills the list from GetPrinterName. The next
        /// Print then passes the chosen name, because the panel is now visible.
        /// </summary>
        private void OpenPrinterselection()
        {
            try
            {

                this.Height = 192;
                panprintr.Visible = true;
                PanButton.Location = new System.Drawing.Point(PanButton.Location.X, 64);
                panprintr.Location = new System.Drawing.Point(PanButton.Location.X, 32);
                PrinterName.DataSource = objprint.GetPrinterName();
                PrinterName.DisplayMember = "PrinterName";
                PrinterName.ValueMember = "PrinterName";
                PrinterName.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enter in the profile combo moves focus on as Tab would.
        /// </summary>
        private void CmbProfile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// The designer sets KeyPreview, so these keys work from any control. Escape closes the
        /// form, and F2 jumps to the copy box with its text selected.
        /// </summary>
        private void FrmPrint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                txtNoOfcopy.SelectAll();
                txtNoOfcopy.Focus();
            }

        }

        /// <summary>
        /// Closes the form.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves PDFs with the selected profile and then closes in every case. A single bill or a
        /// date range is one Savepdf call with the flag true. A bill list saves each positive bill
        /// with the flag false and its own company and year, then offers to open the export folder.
        /// </summary>
        private void CmdPdf_Click(object sender, EventArgs e)
        {
            if (CmbProfile.SelectedValue == null)
            {
                MessageBox.Show("Please Select Profile");
                return;
            }

            FrmNew = new FrmNewPrintProfile();
            if (intseqno != 0)
            {
                FrmNew.Savepdf(int.Parse(CmbProfile.SelectedValue.ToString()), intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, true, StrFrmdate, StrTodate);

            }
            else if (intseqno == 0 && StrFrmdate != "" && StrTodate != "")
            {
                FrmNew.Savepdf(int.Parse(CmbProfile.SelectedValue.ToString()), intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, true, StrFrmdate, StrTodate);
            }
            else
            {
                int intexportcount = 0;
                for (int i = 0; i < StrSeqno.Length; i++)
                {
                    if (int.Parse(StrSeqno[i]) > 0)
                    {
                        FrmNew.Savepdf(int.Parse(CmbProfile.SelectedValue.ToString()), int.Parse(StrSeqno[i]), strPrintFor, int.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), false, StrFrmdate, StrTodate);
                        intexportcount++;
                    }
                }
                if (intexportcount > 0)
                {
                    // The current directory is joined with "../Export" without normalising:
                    // C:\App\bin gives C:\App\bin\../Export, which refers to C:\App\Export.
                    var strPdfOutput = Path.Combine(Environment.CurrentDirectory, "../Export");

                    DialogResult result3 = MessageBox.Show(this, "PDF exported Successfully on following path \n" + strPdfOutput + "\n Do you Want Open Location", "PDF export", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    if (result3 == DialogResult.Yes)
                    {
                        // The folder path is wrapped in double quotes before it goes to
                        // Cls_Print.OpenFile.
                        string strpath = "\"" + strPdfOutput + "\"";
                        Cls_Print.OpenFile(strpath);
                    }
                }
            }

            this.Close();
        }

        /// <summary>
        /// Mails one bill or each bill of a list, then closes the form. With AutoMailCheck, a list
        /// bill is sent only when isprinted returns "1" and its auto-mail setting holds. That bill
        /// may also get a message through SendwhatsappMsg, which reuses the attachments
        /// Sendmailbillcopy just stored. Without the check every positive bill is mailed. A date
        /// range with seqno 0 sends nothing.
        /// </summary>
        private void BillEmail(bool Automail = false, bool AutoMailCheck = false)
        {
            if (intseqno == 0 && StrFrmdate == "" && StrTodate == "")
            {
                int Success = 0;
                for (int i = 0; i < StrSeqno.Length; i++)
                {
                    // Each bill's WhatsApp reuses only the files of that bill's own mail.
                    AutoAttachment = new List<KeyValues>();
                    if (int.Parse(StrSeqno[i]) > 0)
                    {
                        if (AutoMailCheck)
                        {
                            if (objprint.isprinted(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i])) == "1")
                            {
                                if (objprint.GetAutoMail(StrSeqno[i], CommonUtil.ConvertToInt(Strcompanyid[i]), Tranyear))
                                {
                                    Sendmailbillcopy(CommonUtil.ConvertToInt(StrSeqno[i]), CommonUtil.ConvertToInt(Strcompanyid[i]), Strtranyear[i].ToString(), Automail,false,StrMailFileFormat);
                                }
                                if (objprint.GetAutoWhatsapp(StrSeqno[i], CommonUtil.ConvertToInt(Strcompanyid[i]), Tranyear))
                                {
                                    SendwhatsappMsg(CommonUtil.ConvertToInt(StrSeqno[i]), CommonUtil.ConvertToInt(Strcompanyid[i]), Strtranyear[i].ToString(), Automail, false, StrMailFileFormat);
                                }
                            }
                        }
                        else
                        {
                            Sendmailbillcopy(int.Parse(StrSeqno[i]), int.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), Automail, false, StrMailFileFormat);
                        }
                    }
                    // Counts every pass, skipped bills included, so a manual send of any non-empty
                    // list shows the success message.
                    Success++;
                }
                if (Success > 0 && !Automail)
                {
                    MessageBox.Show("Mail Send Successfully");
                }
            }
            else if (intseqno != 0)
            {
                Sendmailbillcopy(intseqno, GlobalVariables.companyCode, Tranyear, Automail, false, StrMailFileFormat);
            }
            this.Close();
        }
        /// <summary>
        /// Message counterpart of BillEmail with the same single-bill and list rules, but no
        /// summary message. It does not reset AutoAttachment, so the caller decides reuse:
        /// BtnWhatsapp_Click clears the list, while salesAutoMail leaves the files from the mail.
        /// </summary>
        public void BillWhatsapp(bool Automail = false, bool AutoMailCheck = false)
        {
            if (intseqno == 0 && StrFrmdate == "" && StrTodate == "")
            {
                for (int i = 0; i < StrSeqno.Length; i++)
                {
                    if (int.Parse(StrSeqno[i]) > 0)
                    {
                        if (AutoMailCheck)
                        {
                            if (objprint.isprinted(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i])) == "1")
                            {
                                if (objprint.GetAutoWhatsapp(StrSeqno[i], CommonUtil.ConvertToInt(Strcompanyid[i]), Tranyear))
                                {
                                    SendwhatsappMsg(CommonUtil.ConvertToInt(StrSeqno[i]), CommonUtil.ConvertToInt(Strcompanyid[i]), Strtranyear[i].ToString(), Automail, false, StrMailFileFormat);
                                }
                            }
                        }
                        else
                        {
                            SendwhatsappMsg(int.Parse(StrSeqno[i]), int.Parse(Strcompanyid[i]), Strtranyear[i].ToString(), Automail, false, StrMailFileFormat);
                        }
                    }
                }
            }
            else if (intseqno != 0)
            {
                SendwhatsappMsg(intseqno, GlobalVariables.companyCode, Tranyear, Automail, false, StrMailFileFormat);
            }
            this.Close();
        }
        /// <summary>
        /// Sends one bill as a message. It builds attachment files unless AutoAttachment already
        /// holds some, finds the mobile number and text, then either opens WhatsappComposer
        /// (winopen) or saves the message through SaveData. Nothing happens when no file was
        /// produced and no attachments were kept.
        /// </summary>
        private void SendwhatsappMsg(int Intseqno, int companyid, string Tranyear, bool Automail = false, bool winopen = false, string FileFormat = "")
        {
            FrmNew = new FrmNewPrintProfile();

            string Strcsvfilename = "";
            string Strexcelfilename = "";
            string Strpdfoutput = "";
            string Strexportpath = "";
            string Strcsvexportpath = "";
            int intprofileId = 0;
            string StrAutoFileFormat = FileFormat;
            string mobilenumber = "";
            // The format is the argument, else GetMailFileFormat, else "PDF". Matching is by
            // Equals("All") or a case-sensitive Contains, so "PDF,CSV" builds both files and "pdf"
            // builds none.
            if (string.IsNullOrEmpty(StrAutoFileFormat))
            {
                StrAutoFileFormat = objprint.GetMailFileFormat(strPrintFor);
            }
            if (string.IsNullOrEmpty(StrAutoFileFormat))
            {
                StrAutoFileFormat = "PDF";
            }
            // A profile is required up front only when a PDF is wanted; later lines still read the
            // combo when no automatic profile applies.
            if (CmbProfile.SelectedValue == null && StrAutoFileFormat.Contains("PDF"))
            {
                MessageBox.Show("Please Select Profile");
                return;
            }

            // Automatic sends use GetAutomailProfile. A 0 result, or a manual send, falls back to
            // the combo's profile.
            if (Automail)
            {
                intprofileId = CommonUtil.ConvertToInt(objprint.GetAutomailProfile(strPrintFor));
            }

            if (intprofileId == 0)
            {
                intprofileId = CommonUtil.ConvertToInt(CmbProfile.SelectedValue.ToString());
            }

            if (this.AutoAttachment.Count == 0)
            {
                if (StrAutoFileFormat.Equals("All") || StrAutoFileFormat.Contains("PDF"))
                {
                    // Savepdf returns the PDF path, and an empty result means no PDF is attached.
                    Strpdfoutput = FrmNew.Savepdf(intprofileId, Intseqno, strPrintFor, companyid, Tranyear, false, "", "");
                }
                if (StrAutoFileFormat.Equals("All") || StrAutoFileFormat.Contains("CSV"))
                {

                    Cls_Print objprint = Cls_Print.Instance();
                    string Profilefor = objprint.GetProfileFor(strPrintFor);
                    // The file name uses the bill number when GetBillno succeeds with a non-empty
                    // value, otherwise the sequence number. For example, profile-for "INV" and
                    // bill "A12" give INV_A12.csv.
                    string BillNo = Intseqno.ToString();
                    try
                    {
                        BillNo = objprint.GetBillno(Intseqno.ToString(), companyid, Tranyear);
                    }
                    catch
                    {
                    }
                    if (BillNo == "")
                    {
                        BillNo = Intseqno.ToString();
                    }
                    DataTable dttotexp = objprint.GetSalesValue(5, Intseqno, strPrintFor, companyid, Tranyear, "", "");
                    Strcsvexportpath = Path.Combine(Environment.CurrentDirectory, "../Export");
                    Strcsvfilename = Profilefor + "_" + BillNo + ".csv";
                    ExportUtil.ExportToCsv(dttotexp, Profilefor, Strcsvfilename, Strcsvexportpath, false);
                    // The export has already run by this point. A null or empty table clears the
                    // name and path so nothing is attached, and an alert is shown.
                    if (dttotexp == null || dttotexp.Rows.Count == 0)
                    {
                        AppMessages.DisplayAlertMessage("CSV Export data not found");
                        Strcsvexportpath = "";
                        Strcsvfilename = "";
                    }
                }

                if (StrAutoFileFormat.Equals("All") || StrAutoFileFormat.Contains("Excel"))
                {
                    Cls_Print objprint = Cls_Print.Instance();
                    string Profilefor = objprint.GetProfileFor(strPrintFor);
                    string BillNo = Intseqno.ToString();
                    try
                    {
                        BillNo = objprint.GetBillno(Intseqno.ToString(), companyid, Tranyear);
                    }
                    catch
                    {
                    }
                    if (BillNo == "")
                    {
                        BillNo = Intseqno.ToString();
                    }
                    DataTable dttotexp = objprint.GetSalesValue(5, Intseqno, strPrintFor, companyid, Tranyear, "", "");
                    Strexportpath = Path.Combine(Environment.CurrentDirectory, "../Export");
                    Strexcelfilename = Profilefor + "_" + BillNo + ".xls";
                    ExportUtil.ExportToExcel(dttotexp, Profilefor, Profilefor, Strexportpath, Strexcelfilename);
                    if (dttotexp == null || dttotexp.Rows.Count == 0)
                    {
                        AppMessages.DisplayAlertMessage("Excel Export data not found");
                        Strexportpath = "";
                        Strexcelfilename = "";
                    }
                }
            }
            if (Strpdfoutput != "" || Strexcelfilename != "" || Strcsvfilename != "" || this.AutoAttachment.Count > 0)
            {
                DataRow dr = null;
                try
                {

                    // The number comes from the "Mobile" column of the first mode 4 row. No rows,
                    // or no such column, shows a message and sends nothing.
                    DataTable dthead = objprint.GetSalesValue(4, Intseqno, strPrintFor, companyid, Tranyear, StrFrmdate, StrTodate);
                    if (dthead != null && dthead.Rows.Count > 0)
                    {
                        dr = dthead.Rows[0];
                        if (!dr.Table.Columns.Contains("Mobile"))
                        {
                            MessageBox.Show("Unable to get Mobile Number,please send manual");
                            dr = null;
                        }
                    }
                    else
                    {
                        MessageBox.Show("Unable to get Mobile Number,please send manual");
                    }
                    if (dr != null)
                    {
                        mobilenumber = dr["Mobile"].ToString();

                        string strMessageBody = "";
                        try
                        {
                            // The text is the profile's content with <<Column>> tokens filled from
                            // the first mode 0 row by Replacetext; any error leaves it empty.
                            DataTable dt = new DatabaseUtil().ExecuteQuery("select isnull(pph_whatsappcontent,'') pph_whatsappcontent from PrePrint_Header where PPH_ProfileID='" + intprofileId + "'", false);
                            DataTable dtvalue = objprint.GetSalesValue(0, Intseqno, strPrintFor, companyid, Tranyear, StrFrmdate, StrTodate);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                strMessageBody = Replacetext(dt.Rows[0]["pph_whatsappcontent"].ToString(), dtvalue);
                            }
                        }
                        catch
                        {
                            strMessageBody = "";
                        }
                        // Empty text falls back to a MailSubject column, or else to "Doc.No- "
                        // followed by Billno and the company name.
                        if (string.IsNullOrWhiteSpace(strMessageBody))
                        {

                            string CompanyName = new DatabaseUtil().GetValue("Select  Cmp_name  from company_master where cmp_id='" + companyid.ToString() + "'", "").ToString();
                            if (dr.Table.Columns.Contains("MailSubject"))
                            {
                                strMessageBody = dr["MailSubject"].ToString();
                            }
                            else
                            {
                                strMessageBody = "Doc.No- " + dr["Billno"].ToString() + "  " + CompanyName;
                            }
                        }

                        // The VSTWhatsapp option text is appended to the message as a footer when
                        // it is saved.
                        string StrMessageFooter = new DatabaseUtil().GetValue("select optdesc from options where optname='VSTWhatsapp'", "").ToString();
                        // Attachments built here use the full path as key and an empty value.
                        // Sendmailbillcopy stores file name as key and path as value, so a reused
                        // AutoAttachment list comes in that mail shape.
                        List<KeyValues> KyAttached = new List<KeyValues>();
                        if (this.AutoAttachment.Count == 0)
                        {
                            if (Strpdfoutput != "")
                            {
                                KyAttached.Add(new KeyValues(Strpdfoutput, ""));
                            }
                            if (Strexportpath != "" && Strexcelfilename != "")
                            {
                                KyAttached.Add(new KeyValues(Strexportpath + "\\" + Strexcelfilename, ""));
                            }
                            if (Strcsvexportpath != "" && Strcsvfilename != "")
                            {
                                KyAttached.Add(new KeyValues(Strcsvexportpath + "\\" + Strcsvfilename, ""));
                            }
                        }
                        else
                        {
                            KyAttached = this.AutoAttachment;
                        }
                        if (winopen)
                        {
                            // The composer gets one <<Name>> pair per mode 0 column, read from row
                            // 0 for the global company code; an empty result raises an exception
                            // that the catch below shows.
                            DataTable dtall = objprint.GetSalesValue(0, Intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, "", "");

                            List<KeyValues> keyvalues = new List<KeyValues>();
                            foreach (DataColumn dc in dtall.Columns)
                            {
                                keyvalues.Add(new KeyValues("<<" + dc.ColumnName + ">>", dtall.Rows[0][dc.ColumnName].ToString()));
                            }
                            new WhatsappComposer(false, KyAttached, 0, keyvalues, true, intprofileId, mobilenumber);
                        }
                        else
                        {
                            // Without winopen, a non-empty mobile number saves the message. An
                            // empty one is reported only for automatic sends, and a manual send
                            // ends silently.
                            if (!string.IsNullOrEmpty(mobilenumber))
                            {
                                new SaveData(0).SaveWhatsappMessage(mobilenumber, strMessageBody + StrMessageFooter, KyAttached, "Bill Print");
                            }
                            else if (Automail)
                            {
                                MessageBox.Show("Mobile Not Found");
                            }
                        }
                    }


                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }
        /// <summary>
        /// Mails one bill. It builds the PDF, CSV and Excel files the format asks for and finds the
        /// recipient, subject and body. It then either opens MailComposer (winopen) or sends
        /// through MailUtil using the server from GetMailFromMail. The built attachments are stored
        /// in AutoAttachment for a following SendwhatsappMsg.
        /// </summary>
        private void Sendmailbillcopy(int Intseqno, int companyid, string Tranyear, bool Automail = false, bool winopen = false, string FileFormat = "")
        {
            FrmNew = new FrmNewPrintProfile();

            string Strcsvfilename = "";
            string Strexcelfilename = "";
            string Strpdfoutput = "";
            string Strexportpath = "";
            string Strcsvexportpath = "";
            int intMailserverId = objprint.GetMailFromMail(strPrintFor);
            int intprofileId = 0;
            // Cleared first and refilled only once a recipient row is found, so a bill without a
            // header row leaves it empty.
            AutoAttachment = new List<KeyValues>();
            string StrAutoFileFormat = FileFormat;
            if (string.IsNullOrEmpty(StrAutoFileFormat))
            {
                StrAutoFileFormat = objprint.GetMailFileFormat(strPrintFor);
            }
            if (string.IsNullOrEmpty(StrAutoFileFormat))
            {
                StrAutoFileFormat = "PDF";
            }
            if (CmbProfile.SelectedValue == null && StrAutoFileFormat.Contains("PDF"))
            {
                MessageBox.Show("Please Select Profile");
                return;
            }
            if (Automail)
            {
                intprofileId = CommonUtil.ConvertToInt(objprint.GetAutomailProfile(strPrintFor));
            }

            if (intprofileId == 0)
            {
                intprofileId = CommonUtil.ConvertToInt(CmbProfile.SelectedValue.ToString());
            }

            if (StrAutoFileFormat.Equals("All") || StrAutoFileFormat.Contains("PDF"))
            {
                Strpdfoutput = FrmNew.Savepdf(intprofileId, Intseqno, strPrintFor, companyid, Tranyear, false, "", "");
            }
            if (StrAutoFileFormat.Equals("All") || StrAutoFileFormat.Contains("CSV"))
            {
                Cls_Print objprint = Cls_Print.Instance();
                string Profilefor = objprint.GetProfileFor(strPrintFor);
                string BillNo = Intseqno.ToString();
                try
                {
                    BillNo = objprint.GetBillno(Intseqno.ToString(), companyid, Tranyear);
                }
                catch
                {
                }
                if (BillNo == "")
                {
                    BillNo = Intseqno.ToString();
                }
                DataTable dttotexp = objprint.GetSalesValue(5, Intseqno, strPrintFor, companyid, Tranyear, "", "");
                Strcsvexportpath = Path.Combine(Environment.CurrentDirectory, "../Export");
                Strcsvfilename = Profilefor + "_" + BillNo + ".csv";
                ExportUtil.ExportToCsv(dttotexp, Profilefor, Strcsvfilename, Strcsvexportpath, false);
                if (dttotexp == null || dttotexp.Rows.Count == 0)
                {
                    AppMessages.DisplayAlertMessage("CSV Export data not found");
                    Strcsvexportpath = "";
                    Strcsvfilename = "";
                }
            }

            if (StrAutoFileFormat.Equals("All") || StrAutoFileFormat.Contains("Excel"))
            {
                Cls_Print objprint = Cls_Print.Instance();
                string Profilefor = objprint.GetProfileFor(strPrintFor);
                string BillNo = Intseqno.ToString();
                try
                {
                    BillNo = objprint.GetBillno(Intseqno.ToString(), companyid, Tranyear);
                }
                catch
                {
                }
                if (BillNo == "")
                {
                    BillNo = Intseqno.ToString();
                }
                DataTable dttotexp = objprint.GetSalesValue(5, Intseqno, strPrintFor, companyid, Tranyear, "", "");
                Strexportpath = Path.Combine(Environment.CurrentDirectory, "../Export");
                Strexcelfilename = Profilefor + "_" + BillNo + ".xls";
                ExportUtil.ExportToExcel(dttotexp, Profilefor, Profilefor, Strexportpath, Strexcelfilename);
                if (dttotexp == null || dttotexp.Rows.Count == 0)
                {
                    AppMessages.DisplayAlertMessage("Excel Export data not found");
                    Strexportpath = "";
                    Strexcelfilename = "";
                }
            }
            if (Strpdfoutput != "" || Strexcelfilename != "" || Strcsvfilename != "")
            {
                DataRow dr = null;
                string mail = string.Empty;
                // Keeps the last segment after splitting on backslashes. C:\X\Export\INV_12.pdf
                // gives INV_12.pdf, and an empty path gives an empty name.
                string[] StrStrpdfoutput = Strpdfoutput.Split('\\');
                string strpdffilename = "";
                for (int i = 0; i < StrStrpdfoutput.Length; i++)
                {
                    strpdffilename = StrStrpdfoutput[i];
                }

                try
                {
                    // Recipient and fallback text come from the first mode 4 row. An exception
                    // here is swallowed and, like an empty result, means no mail.
                    DataTable dthead = objprint.GetSalesValue(4, Intseqno, strPrintFor, companyid, Tranyear, StrFrmdate, StrTodate);
                    if (dthead != null && dthead.Rows.Count > 0)
                    {
                        dr = dthead.Rows[0];
                    }
                    else
                    {
                        MessageBox.Show("Unable to get mail id,please send manual");
                    }
                }
                catch
                {
                }

                if (dr != null)
                {

                    // For "O" documents with POMailSelection at "1", the user picks the address
                    // from the mode 1 detail rows in FrmMailSeletion. An empty pick returns
                    // without sending.
                    if (strPrintFor == "O" & GlobalVariables.GetConfiguration("POMailSelection").Equals("1"))
                    {
                        DataTable dtbilldetail = objprint.GetSalesValue(1, Intseqno, strPrintFor, companyid, Tranyear, StrFrmdate, StrTodate);
                        FrmMailSeletion frm = new FrmMailSeletion(dtbilldetail);
                        frm.ShowDialog();
                        mail = frm.StrMailid;
                        if (string.IsNullOrEmpty(mail)) return;
                    }
                    else
                    {
                        mail = dr["Email"].ToString();
                    }

                    string strMessageBody = "";
                    string strMessageSubject = "";
                    try
                    {
                        // Body and subject templates come from the profile, with <<Column>> tokens
                        // filled by Replacetext. An error resets only the body, so a subject
                        // filled before the error is kept.
                        DataTable dt = new DatabaseUtil().ExecuteQuery("select isnull(PPH_mailbody,'') PPH_mailbody,isnull(PPH_mailsubjects,'') PPH_mailsubjects from PrePrint_Header where PPH_ProfileID='" + intprofileId + "'", false);
                        DataTable dtvalue = objprint.GetSalesValue(0, Intseqno, strPrintFor, companyid, Tranyear, StrFrmdate, StrTodate);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            strMessageBody = Replacetext(dt.Rows[0]["PPH_mailbody"].ToString(), dtvalue);
                            strMessageSubject = Replacetext(dt.Rows[0]["PPH_mailsubjects"].ToString(), dtvalue);
                        }
                    }
                    catch
                    {
                        strMessageBody = "";
                    }
                    // An empty body falls back to a MailBody column, then to a fixed sentence. An
                    // empty subject falls back to MailSubject, then to "Doc.No- " with Billno and
                    // the company name.
                    if (string.IsNullOrWhiteSpace(strMessageBody))
                    {
                        if (dr.Table.Columns.Contains("MailBody"))
                        {
                            strMessageBody = dr["MailBody"].ToString();
                        }
                        else
                        {
                            strMessageBody = "Please  Find the Attachment";
                        }
                    }

                    if (string.IsNullOrWhiteSpace(strMessageSubject))
                    {
                        string CompanyName = new DatabaseUtil().GetValue("Select  Cmp_name  from company_master where cmp_id='" + companyid.ToString() + "'", "").ToString();
                        if (dr.Table.Columns.Contains("MailSubject"))
                        {
                            strMessageSubject = dr["MailSubject"].ToString();
                        }
                        else
                        {
                            strMessageSubject = "Doc.No- " + dr["Billno"].ToString() + "  " + CompanyName;
                        }
                    }
                    
                    List<KeyValues> KyAttached = new List<KeyValues>();
                    if (Strpdfoutput != "")
                    {
                        KyAttached.Add(new KeyValues(strpdffilename, Strpdfoutput));
                    }
                    if (Strexportpath != "" && Strexcelfilename != "")
                    {
                        KyAttached.Add(new KeyValues(Strexcelfilename, Strexportpath + "\\" + Strexcelfilename));
                    }
                    if (Strcsvexportpath != "" && Strcsvfilename != "")
                    {
                        KyAttached.Add(new KeyValues(Strcsvfilename, Strcsvexportpath + "\\" + Strcsvfilename));
                    }
                    // SendwhatsappMsg sends these same files when it is called next for this bill.
                    this.AutoAttachment = KyAttached;
                    if (winopen)
                    {
                        DataTable dtall = objprint.GetSalesValue(0, Intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, "", "");

                        List<KeyValues> keyvalues = new List<KeyValues>();
                        foreach (DataColumn dc in dtall.Columns)
                        {
                            keyvalues.Add(new KeyValues("<<" + dc.ColumnName + ">>", dtall.Rows[0][dc.ColumnName].ToString()));
                        }
                        new MailComposer(mail, KyAttached, keyvalues, intprofileId, true);
                    }
                    else
                    {
                        // An address counts only if '@' appears after the first character: "a@b"
                        // is sent, while "@b" and "" are not. A true result from SendMail marks
                        // the bill through SentUpdate.
                        if (mail != "" && mail.IndexOf("@") > 0)
                        {
                            if (MailUtil.SendMail(intMailserverId, mail, strMessageSubject, strMessageBody, KyAttached, "", companyid))
                            {
                                objprint.SentUpdate(Intseqno.ToString(), strPrintFor);

                            }
                        }
                        else if (!Automail)
                        {
                            MessageBox.Show("Email Not Found");
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Manual mail: there are no printed or auto-mail checks, so every positive bill in a list
        /// is mailed.
        /// </summary>
        private void BtnEmail_Click(object sender, EventArgs e)
        {
            if (CmbProfile.SelectedValue == null)
            {
                MessageBox.Show("Please Select Profile");
                return;
            }
            BillEmail(false, false);
        }
        /// <summary>
        /// Fills &lt;&lt;Column&gt;&gt; tokens in a template from row 0 of the table, one column at
        /// a time and case-sensitively. For example, "Bill &lt;&lt;Billno&gt;&gt;" with Billno
        /// "S-5" becomes "Bill S-5". Tokens with no matching column stay as written, and the table
        /// needs at least one row.
        /// </summary>
        private string Replacetext(string Strvalue, DataTable dtHeader)
        {
            foreach (DataColumn dc in dtHeader.Columns)
            {
                Strvalue = Strvalue.Replace("<<" + dc.ColumnName + ">>", dtHeader.Rows[0][dc.ColumnName].ToString());
            }

            return Strvalue;

        }

        /// <summary>
        /// Loads the profile's PPH_NoOfCopy into the copy box and collapses the more-settings
        /// panels. It returns early while nothing is selected.
        /// </summary>
        private void CmbProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbProfile.SelectedItem == null)
            {
                return;
            }
            else
            {
                // While the combo is being bound, SelectedValue can be the DataRowView itself,
                // whose ToString is its type name; that passing state is skipped.
                if (CmbProfile.SelectedValue.ToString() == "System.Data.DataRowView")
                {
                    return;
                }
                Cls_Print objprint = Cls_Print.Instance();
                txtNoOfcopy.Text = objprint.GetDSPrnHeader(int.Parse(CmbProfile.SelectedValue.ToString())).Tables[0].Rows[0]["PPH_NoOfCopy"].ToString();
            }
            moresettingclose();
        }

        /// <summary>
        /// After printing, sends automatic mail and messages when VerticalId is 3. For a positive
        /// bill, each send needs isprinted "1" plus the matching auto setting, and the form is
        /// switched to single-bill state first. For "0" with a positive first list bill, the dates
        /// are cleared and BillEmail checks each bill itself.
        /// </summary>
        private void salesAutoMail(string InSeqno)
        {
            if (GlobalVariables.VerticalId != 3)
            {
                return;
            }
            // Cleared so the message sent after the mail reuses only the files that mail built.
            AutoAttachment = new List<KeyValues>();
            if (CommonUtil.ConvertToInt(InSeqno) > 0)
            {
                if (objprint.isprinted(InSeqno, 0) == "1")
                {
                    if (objprint.GetAutoMail(InSeqno, 0, ""))
                    {
                        intseqno = CommonUtil.ConvertToInt(InSeqno);
                        StrFrmdate = "";
                        StrTodate = "";
                        BillEmail(true, false);
                    }
                }

                // This block still runs after BillEmail has closed the form, because Close does
                // not end this method. The message then reuses the mail's attachments.
                if (objprint.isprinted(InSeqno, 0) == "1")
                {
                    if (objprint.GetAutoWhatsapp(InSeqno, 0, ""))
                    {
                        intseqno = CommonUtil.ConvertToInt(InSeqno);
                        StrFrmdate = "";
                        StrTodate = "";
                        BillWhatsapp(true, false);
                    }
                }
            }

            else if (StrSeqno.Length > 0 && int.Parse(StrSeqno[0].ToString()) > 0)
            {
                StrFrmdate = "";
                StrTodate = "";
                BillEmail(true, true);
            }
        }

        /// <summary>
        /// Exports mode 5 data to Excel and then closes. A single bill goes through the overload
        /// with no folder and a true flag. A list writes one .xls per positive bill to ../Export,
        /// named profile-for_bill, then offers to open the folder. A null table is skipped
        /// (reported for a single bill), but an empty one is still exported and counted.
        /// </summary>
        private void Blnexcel_Click(object sender, EventArgs e)
        {
            if (intseqno != 0)
            {
                string Profilefor = objprint.GetProfileFor(strPrintFor);

                DataTable dttotexp = objprint.GetSalesValue(5, intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, StrFrmdate, StrTodate);
                if (dttotexp != null)
                {
                    ExportUtil.ExportToExcel(dttotexp, Profilefor, Profilefor, "", true);
                }
                else
                {
                    AppMessages.DisplayAlertMessage("No records available.");
                }
            }
            else
            {

                int intexportcount = 0;
                string strExportPath = "";
                for (int i = 0; i < StrSeqno.Length; i++)
                {
                    if (CommonUtil.ConvertTolong(StrSeqno[i]) > 0)
                    {
                        string Profilefor = objprint.GetProfileFor(strPrintFor);

                        DataTable dttotexp = objprint.GetSalesValue(5, CommonUtil.ConvertToInt(StrSeqno[i]), strPrintFor, CommonUtil.ConvertToInt(Strcompanyid[i]), Strtranyear[i].ToString(), StrFrmdate, StrTodate);
                        if (dttotexp != null)
                        {
                            string StrBillno = StrSeqno[i].ToString();
                            try
                            {
                                StrBillno = objprint.GetBillno(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i]), Strtranyear[i]);
                            }
                            catch
                            {

                            }
                            if (StrBillno == "")
                            {
                                StrBillno = StrSeqno[i].ToString();
                            }
                            strExportPath = Path.Combine(Environment.CurrentDirectory, "../Export");
                            string excelfilename = Profilefor + "_" + StrBillno + ".xls";
                            ExportUtil.ExportToExcel(dttotexp, Profilefor, Profilefor, strExportPath, excelfilename);
                            intexportcount++;
                        }
                    }
                }
                if (intexportcount > 0)
                {
                    DialogResult result3 = MessageBox.Show(this, "Excel  exported Successfully on following path \n" + strExportPath + "\n Do you Want Open Location", "Excel export", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    if (result3 == DialogResult.Yes)
                    {
                        string strpath = "\"" + strExportPath + "\"";
                        Cls_Print.OpenFile(strpath);
                    }
                }
            }

            Close();
        }

        /// <summary>
        /// Opens the mail composer for a single bill and refuses lists.
        /// </summary>
        private void openMailWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (intseqno != 0)
            {
                Sendmailbillcopy(intseqno, GlobalVariables.companyCode, Tranyear, false, true, StrMailFileFormat);
            }
            else
            {
                MessageBox.Show("In bulk mail this option Not allowed");
            }
        }
        /// <summary>
        /// Collapses the optional panels, setting the height to 149 + 8 = 157, or 182 with the skip
        /// checkbox row. While that checkbox is visible and unticked, the profile combo is locked
        /// so the rule-chosen profile is used.
        /// </summary>
        private void moresettingclose()
        {
            this.Height = 149 + 8;
            if (ChkSkipProfile.Visible)
            {
                this.Height = 149 + 8 + 25;
                if (!ChkSkipProfile.Checked)
                {
                    this.CmbProfile.Enabled = false;
                }
            }
            PrinterName.Size = new System.Drawing.Size(326, 25);
            panprintr.Visible = false;
            PanCopyDesc.Visible = false;
            PanPageslect.Visible = false;
            PanButton.Location = new System.Drawing.Point(PanButton.Location.X, 32);
        }
        /// <summary>
        /// Toggles the extra settings. With the printer panel open it collapses them. Otherwise,
        /// for a single bill or a report, it stacks panels 32 pixels apart from y 32: page range,
        /// then copy description if the profile has one, then printer, with the buttons below.
        /// Lists only get a message.
        /// </summary>
        private void BtnMoreSetting_Click(object sender, EventArgs e)
        {
            if (CmbProfile.SelectedValue == null)
            {
                MessageBox.Show("Please Select Profile");
                return;
            }
            if (panprintr.Visible)
            {
                moresettingclose();
            }
            else if (intseqno != 0 || Reportid != 0)
            {
                int intpos = 32;
                PanPageslect.Location = new System.Drawing.Point(PanButton.Location.X, intpos);
                PanPageslect.Visible = true;
                intpos = intpos + 32;
                txtfrmpage.Text = "0";
                txttopage.Text = "0";
                string StrCopyDesc = "";
                string StrprintA4name = "";

                // Joins this machine's stored printer from PrePrint_systemdt. With no match,
                // PPS_printerName comes back empty.
                DataTable dtProfileHeader = new DatabaseUtil().ExecuteQuery("Select * From PrePrint_Header As H left join PrePrint_systemdt As S On H.PPH_ProfileID=S.PPS_ProfileID and PPS_systemName='" + System.Environment.MachineName.Replace("'", "''") + "' where PPH_ProfileID='" + int.Parse(CmbProfile.SelectedValue.ToString()) + "'", false);
                if (dtProfileHeader != null && dtProfileHeader.Rows.Count > 0)
                {
                    StrCopyDesc = dtProfileHeader.Rows[0]["PPH_CopyDesc"].ToString();
                    StrprintA4name = dtProfileHeader.Rows[0]["PPS_printerName"].ToString();
                    // Paper model 2 makes both page boxes read-only, leaving them at "0".
                    if (CommonUtil.ConvertToInt(dtProfileHeader.Rows[0]["PPH_PaperModel"].ToString()) == 2)
                    {
                        txtfrmpage.ReadOnly = true;
                        txttopage.ReadOnly = true;
                    }
                    ChkDefaultprofile.Checked = CommonUtil.ConvertToInt(dtProfileHeader.Rows[0]["PPH_Default"].ToString()) == 1;
                }
                if (!string.IsNullOrEmpty(StrCopyDesc))
                {
                    PanCopyDesc.Location = new System.Drawing.Point(PanButton.Location.X, intpos);
                    PanCopyDesc.Visible = true;
                    Cbocopydesc.Items.Clear();
                    Cbocopydesc.DisplayMember = "Text";
                    Cbocopydesc.ValueMember = "Value";
                    // Each entry's value matches its index: "Original,Duplicate" gives All 0,
                    // Original 1 and Duplicate 2.
                    Cbocopydesc.Items.Add(new ComboItem<string, int>("All", 0));
                    string[] StrCopyDescList = StrCopyDesc.Split(',');
                    for (int i = 0; i < StrCopyDescList.Length; i++)
                    {
                        Cbocopydesc.Items.Add(new ComboItem<string, int>(StrCopyDescList[i], i + 1));
                    }
                    Cbocopydesc.SelectedIndex = 0;
                    Cbocopydesc.SelectedValue = 0;
                    intpos = intpos + 32;
                }


                panprintr.Location = new System.Drawing.Point(PanButton.Location.X, intpos);
                panprintr.Visible = true;
                intpos = intpos + 32;
                PanButton.Location = new System.Drawing.Point(PanButton.Location.X, intpos);
                // The height grows by the final offset minus 20. With a copy description the
                // panels land at 32, 64 and 96 and the buttons at 128, adding 108; without it the
                // buttons land at 96, adding 76.
                this.Height = this.Height + intpos - 20;
                PrinterName.DataSource = objprint.GetPrinterName();
                PrinterName.DisplayMember = "PrinterName";
                PrinterName.ValueMember = "PrinterName";
                PrinterName.Focus();


                PrinterName.Size = new System.Drawing.Size(326, 25);
                chkdefault.Visible = false;
                // A stored printer that validatePrinterName accepts is preselected, and the combo
                // narrows to make room for chkdefault. The box starts unticked, so UpdatePrinter
                // keeps the stored printer until the user ticks it.
                if (!string.IsNullOrEmpty(StrprintA4name))
                {
                    if (objprint.validatePrinterName(StrprintA4name))
                    {
                        PrinterName.Size = new System.Drawing.Size(210, 25);
                        PrinterName.SelectedValue = StrprintA4name;
                        chkdefault.Visible = true;
                        chkdefault.Checked = false;
                    }
                }
            }
            else
            {
                MessageBox.Show("In bulk mail this option Not allowed");
            }
        }

        /// <summary>
        /// Empty handler wired to the button panel's Paint event.
        /// </summary>
        private void PanButton_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Empty handler wired to the printer combo's SelectedIndexChanged event.
        /// </summary>
        private void PrinterName_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared KeyPress handler for the copy box and both page boxes that lets only digits and
        /// backspace (char 8) through. With MaxLength 2, this limits typed values to 0 through 99.
        /// </summary>
        private void txtfrmpage_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == 8);
        }

        /// <summary>
        /// Empty handler wired to the from-page TextChanged event.
        /// </summary>
        private void txtfrmpage_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// CSV counterpart of Blnexcel_Click. The single-bill branch needs seqno above 0 rather
        /// than non-zero, and it uses the overload with empty name, empty folder and a true flag.
        /// </summary>
        private void BtnCvs_Click(object sender, EventArgs e)
        {
            if (intseqno > 0)
            {
                string Profilefor = objprint.GetProfileFor(strPrintFor);

                DataTable dttotexp = objprint.GetSalesValue(5, intseqno, strPrintFor, GlobalVariables.companyCode, Tranyear, StrFrmdate, StrTodate);
                if (dttotexp != null)
                {
                    ExportUtil.ExportToCsv(dttotexp, Profilefor, "", "",true);
                }
                else
                {
                    AppMessages.DisplayAlertMessage("No records available.");
                }
            }
            else
            {

                int intexportcount = 0;
                string strExportPath = "";
                for (int i = 0; i < StrSeqno.Length; i++)
                {
                    if (CommonUtil.ConvertTolong(StrSeqno[i]) > 0)
                    {
                        string Profilefor = objprint.GetProfileFor(strPrintFor);

                        DataTable dttotexp = objprint.GetSalesValue(5, CommonUtil.ConvertToInt(StrSeqno[i]), strPrintFor, CommonUtil.ConvertToInt(Strcompanyid[i]), Strtranyear[i].ToString(), StrFrmdate, StrTodate);
                        if (dttotexp != null)
                        {
                            string StrBillno = StrSeqno[i].ToString();
                            try
                            {
                                StrBillno = objprint.GetBillno(StrSeqno[i].ToString(), CommonUtil.ConvertToInt(Strcompanyid[i]), Strtranyear[i]);
                            }
                            catch
                            {

                            }
                            if (StrBillno == "")
                            {
                                StrBillno = StrSeqno[i].ToString();
                            }
                            strExportPath = Path.Combine(Environment.CurrentDirectory, "../Export");
                            string csvfilename = Profilefor + "_" + StrBillno + ".csv";
                            ExportUtil.ExportToCsv(dttotexp, Profilefor, csvfilename, strExportPath,false);
                            intexportcount++;
                        }
                    }
                }
                if (intexportcount > 0)
                {
                    DialogResult result3 = MessageBox.Show(this, "CSV  exported Successfully on following path \n" + strExportPath + "\n Do you Want Open Location", "CSV export", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                    if (result3 == DialogResult.Yes)
                    {
                        string strpath = "\"" + strExportPath + "\"";
                        Cls_Print.OpenFile(strpath);
                    }
                }
            }

            Close();
        }

        private void mailAttachmentToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears kept attachments so the files are built fresh, then sends without the printed or
        /// auto checks.
        /// </summary>
        private void BtnWhatsapp_Click(object sender, EventArgs e)
        {
            if (CmbProfile.SelectedValue == null)
            {
                MessageBox.Show("Please Select Profile");
                return;
            }
            AutoAttachment = new List<KeyValues>();
            BillWhatsapp(false, false);
        }

        /// <summary>
        /// Opens the message composer for a single bill and refuses lists.
        /// </summary>
        private void OpenWhatsppWind_Click(object sender, EventArgs e)
        {
            if (intseqno != 0)
            {
                SendwhatsappMsg(intseqno, GlobalVariables.companyCode, Tranyear, false, true, StrMailFileFormat);
            }
            else
            {
                MessageBox.Show("In bulk mail this option Not allowed");
            }
        }

        /// <summary>
        /// Enter in the copy box moves focus to Print without printing.
        /// </summary>
        private void txtNoOfcopy_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                CmdPrint.Focus();
            }
        }
        /// <summary>
        /// The combo is unlocked only while the skip box is both ticked and visible. In
        /// CmdPrint_Click the same condition turns every profile rule off for a list.
        /// </summary>
        private void ChkSkipProfile_CheckedChanged(object sender, EventArgs e)
        {
            if (ChkSkipProfile.Checked && ChkSkipProfile.Visible)
            {
                this.CmbProfile.Enabled = true;
            }
            else
            {
                this.CmbProfile.Enabled = false;
            }
        }
    }
}
