/*
 * Moves one print profile between this object's properties and the PrePrint_Header and
 * PrePrint_Details tables. The two string maps pair each column with the property that holds it.
 * Insert, Update and Params build SQL and parameters from them by reflection, and LoadRow reads
 * rows back the same way, so one map entry drives saving, loading and import together. The key
 * properties IntPPH_ProfileID and IntPPD_FieldIndex stay outside the maps and act as the
 * insert-or-update switch: zero inserts and stores the new key, anything else updates. Detail
 * fields hold one row at a time, so callers set them and save row by row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GarreDor.Common;

namespace PrjPrinter
{
    /// <summary>
    /// Saves and loads one print profile: the header row (PrePrint_Header) and one detail row
    /// (PrePrint_Details) at a time, and imports a profile exported as XML.
    /// </summary>
    class ClsPrintsave
    {
        /// <summary>
        /// Header key, kept out of HeaderMap; while it is 0, SavePrintHeaderData inserts a new row
        /// instead of updating.
        /// </summary>
        public int IntPPH_ProfileID { get; set; }
        public string StrPPH_ProfileName { get; set; }
        public string StrPPH_ProfileFor { get; set; }
        public float DblPPH_PaperHeight { get; set; }
        public float DblPPH_PaperWidth { get; set; }
        public float DblPPH_PaperHeader { get; set; }
        public float DblPPH_PageHeader { get; set; }
        public float DblPPH_PageDetail { get; set; }
        public float DblPPH_PageFooter { get; set; }
        public float DblPPH_PaperFooter { get; set; }
        public float DblPPH_AckWidth { get; set; }
        public float DblPPH_AckHeight { get; set; }
        public int IntPPH_NoOfRows { get; set; }
        public int IntPPH_NoOfCopy { get; set; }
        public int IntPPH_Default { get; set; }
        public int IntPPH_Winprint { get; set; }
        public int IntPPH_PaperModel { get; set; }
        public int IntPPH_PrinterType { get; set; }
        public string StrPPH_PrinterName { get; set; }
        public int IntPPH_forward { get; set; }
        public int IntPPH_Backward { get; set; }
        public int IntPPH_linespace { get; set; }
        public int IntPPH_GroupbyTotal { get; set; }
        public int IntPPH_Active { get; set; }
        public int IntPPH_manualSpc { get; set; }
        public int IntPPH_Automail { get; set; }
        public int IntPPH_CopyTobottom { get; set; }
        public float DblPPH_CopySpace { get; set; }
        public int IntPPH_rawkind { get; set; }
        public string StrPPH_orientation { get; set; }
        public string StrPPH_Copydesc { get; set; }
        public string StrPPH_OrderName { get; set; }
        public string StrPPH_GroupbyName { get; set; }
        public int IntPPH_Scape { get; set; }

        /// <summary>
        /// Profile the detail row belongs to; ProfileImport overwrites the imported value with the
        /// new header id before saving.
        /// </summary>
        public int IntPPD_ProfileID { get; set; }
        /// <summary>
        /// Detail key, kept out of DetailMap; 0 makes SavePrintDetailsData insert and then store
        /// the index the database gave the row.
        /// </summary>
        public int IntPPD_FieldIndex { get; set; }
        public string StrPPD_FieldName { get; set; }
        public string StrPPD_FieldType { get; set; }
        public string StrPPD_FieldAlaingMent { get; set; }
        public int IntPPD_ViewOnly { get; set; }
        public float DblPPD_Xpos { get; set; }
        public float DblPPD_YPos { get; set; }
        public int IntPPD_Section { get; set; }
        public string StrPPD_FontName { get; set; }
        public float DblPPD_FontSize { get; set; }
        public int IntPPD_FontBold { get; set; }
        public int IntPPD_FontIntalic { get; set; }
        public int IntPPD_FontUnderLine { get; set; }
        public int IntPPD_WordConvert { get; set; }
        public string StrPPD_SkipPrint { get; set; }
        public int IntPPD_FntSpace { get; set; }
        /// <summary>
        /// Params saves these booleans as 1 or 0, and LoadRow reads them back as true only for 1.
        /// </summary>
        public bool BlnwrdDrop { get; set; }
        public bool Blntotal { get; set; }
        /// <summary>
        /// FieldIndex of another detail row, or 0 for a top-level item; import remaps it to the
        /// parent's newly saved index.
        /// </summary>
        public int IntPpd_ParentId { get; set; }
        public int IntPPD_textlengh { get; set; }
        public int IntPPD_width { get; set; }
        public int IntPPD_QryID { get; set; }
        public int IntPPD_decimalformat { get; set; }
        public string StrPPD_FieldValue { get; set; }
        public int IntPPD_Textalign { get; set; }
        public string strPPD_Colorcode { get; set; }
        /// <summary>
        /// Bytes from the database or decoded from base64 on import; null means no image until a
        /// detail save turns it into empty bytes.
        /// </summary>
        public byte[] PPD_ImageData { get; set; }

        // Column and the property that holds it; the key columns are handled apart.
        static readonly string[,] HeaderMap = {
            { "PPH_ProfileName", "StrPPH_ProfileName" }, { "PPH_ProfileFor", "StrPPH_ProfileFor" },
            { "PPH_PaperHeight", "DblPPH_PaperHeight" }, { "PPH_PaperWidth", "DblPPH_PaperWidth" },
            { "PPH_PaperHeader", "DblPPH_PaperHeader" }, { "PPH_PageHeader", "DblPPH_PageHeader" },
            { "PPH_PageDetail", "DblPPH_PageDetail" }, { "PPH_PageFooter", "DblPPH_PageFooter" },
            { "PPH_PaperFooter", "DblPPH_PaperFooter" }, { "PPH_AckWidth", "DblPPH_AckWidth" },
            { "PPH_AckHeight", "DblPPH_AckHeight" }, { "PPH_NoOfRows", "IntPPH_NoOfRows" },
            { "PPH_NoOfCopy", "IntPPH_NoOfCopy" }, { "PPH_Default", "IntPPH_Default" },
            { "PPH_WinPrint", "IntPPH_Winprint" }, { "PPH_PaperModel", "IntPPH_PaperModel" },
            { "PPH_PrinterType", "IntPPH_PrinterType" }, { "PPH_PrinterName", "StrPPH_PrinterName" },
            { "pph_forward", "IntPPH_forward" }, { "PPH_Backward", "IntPPH_Backward" },
            { "PPH_linespace", "IntPPH_linespace" }, { "PPH_GroupTotal", "IntPPH_GroupbyTotal" },
            { "PPH_Active", "IntPPH_Active" }, { "PPH_manualSpc", "IntPPH_manualSpc" },
            { "PPH_Automail", "IntPPH_Automail" }, { "PPH_CopyTobottom", "IntPPH_CopyTobottom" },
            { "PPH_CopySpace", "DblPPH_CopySpace" }, { "PPH_RawKind", "IntPPH_rawkind" },
            { "PPH_orientation", "StrPPH_orientation" }, { "PPH_CopyDesc", "StrPPH_Copydesc" },
            { "PPH_Orderby", "StrPPH_OrderName" }, { "PPH_Groupby", "StrPPH_GroupbyName" },
            { "PPH_Scape", "IntPPH_Scape" } };

        /// <summary>
        /// Every property named in either map must exist with exactly this spelling, because Params
        /// and LoadRow look it up by name at run time.
        /// </summary>
        static readonly string[,] DetailMap = {
            { "PPD_ProfileID", "IntPPD_ProfileID" }, { "PPD_FieldName", "StrPPD_FieldName" },
            { "PPD_FieldType", "StrPPD_FieldType" }, { "PPD_FieldAlaingMent", "StrPPD_FieldAlaingMent" },
            { "PPD_ViewOnly", "IntPPD_ViewOnly" }, { "PPD_Xpos", "DblPPD_Xpos" }, { "PPD_YPos", "DblPPD_YPos" },
            { "PPD_Section", "IntPPD_Section" }, { "PPD_FontName", "StrPPD_FontName" },
            { "PPD_FontSize", "DblPPD_FontSize" }, { "PPD_FontBold", "IntPPD_FontBold" },
            { "PPD_FontIntalic", "IntPPD_FontIntalic" }, { "PPD_FontUnderLine", "IntPPD_FontUnderLine" },
            { "PPD_WordConvert", "IntPPD_WordConvert" }, { "PPD_Skipprnt", "StrPPD_SkipPrint" },
            { "PPD_FntSpace", "IntPPD_FntSpace" }, { "PPD_WordDrop", "BlnwrdDrop" }, { "PPD_Total", "Blntotal" },
            { "Ppd_ParentId", "IntPpd_ParentId" }, { "PPD_textlengh", "IntPPD_textlengh" },
            { "PPD_width", "IntPPD_width" }, { "Ppd_QryID", "IntPPD_QryID" },
            { "PPD_decimalformat", "IntPPD_decimalformat" }, { "PPD_FieldText", "StrPPD_FieldValue" },
            { "PPD_textalign", "IntPPD_Textalign" }, { "PPD_ColorCode", "strPPD_Colorcode" },
            { "PPD_ImageData", "PPD_ImageData" } };

        public ClsPrintsave()
        {
            ClearData();
        }

        /// <summary>
        /// Strings back to "", numbers to 0 and the image to null, so the next header save inserts.
        /// </summary>
        public void ClearData()
        {
            // Reflection covers every public property, keys included: int, float and bool get 0, 0
            // and false, and the byte array, a reference type other than string, gets null.
            foreach (PropertyInfo p in GetType().GetProperties())
                p.SetValue(this, p.PropertyType == typeof(string) ? "" : p.PropertyType.IsValueType ? Activator.CreateInstance(p.PropertyType) : null);
        }

        public void GetHeaderDetails(string profileId)
        {
            // When no row matches or the query gives null, nothing is loaded and every property
            // keeps its previous value, the key included.
            DataTable dt = new DatabaseUtil().ExecuteQuery("select * from PrePrint_Header where PPH_ProfileID=@id", new List<KeyValuePair> { new KeyValuePair("@id", profileId) });
            if (dt != null && dt.Rows.Count > 0)
            {
                LoadHeader(dt.Rows[0]);
                // The key is read separately because HeaderMap leaves it out; setting it here
                // makes a later SavePrintHeaderData update this row.
                IntPPH_ProfileID = CommonUtil.ConvertToInt(Val(dt.Rows[0], "PPH_ProfileID"));
            }
        }

        /// <summary>
        /// Inserts a new header when IntPPH_ProfileID is 0 and keeps its new id; otherwise updates the
        /// mapped columns only (child profiles and mail texts are kept).
        /// </summary>
        public void SavePrintHeaderData()
        {
            // The key parameter is added for both statements, but only the update's where clause
            // uses it.
            List<KeyValuePair> prms = Params(HeaderMap);
            prms.Add(new KeyValuePair("@PPH_ProfileID", IntPPH_ProfileID));
            // The new id is read back as the largest PPH_ProfileID carrying this profile name, a
            // set that includes the row just inserted.
            if (IntPPH_ProfileID == 0)
                IntPPH_ProfileID = Convert.ToInt32(new DatabaseUtil().GetValue(Insert("PrePrint_Header", HeaderMap)
                    + "; select max(PPH_ProfileID) from PrePrint_Header where PPH_ProfileName=@PPH_ProfileName", prms, 0));
            else
                new DatabaseUtil().ExecuteStatement(Update("PrePrint_Header", HeaderMap) + " where PPH_ProfileID=@PPH_ProfileID", prms);
            // The printer chosen with the profile is this machine's printer for it, which printing reads back.
            new Cls_Print().UpdatePrinter(StrPPH_PrinterName, IntPPH_ProfileID);
        }

        /// <summary>
        /// Inserts the detail row when IntPPD_FieldIndex is 0 and keeps its new index; otherwise
        /// updates that row in place (the index is the item's identity).
        /// </summary>
        public void SavePrintDetailsData()
        {
            // An item with no image is saved with empty bytes, the schema's default, not NULL.
            PPD_ImageData = PPD_ImageData ?? new byte[0];
            List<KeyValuePair> prms = Params(DetailMap);
            prms.Add(new KeyValuePair("@PPD_FieldIndex", IntPPD_FieldIndex));
            // The new index is the largest PPD_FieldIndex for this profile, so IntPPD_ProfileID
            // must hold the right profile before an insert.
            if (IntPPD_FieldIndex == 0)
                IntPPD_FieldIndex = Convert.ToInt32(new DatabaseUtil().GetValue(Insert("PrePrint_Details", DetailMap)
                    + "; select max(PPD_FieldIndex) from PrePrint_Details where PPD_ProfileID=@PPD_ProfileID", prms, 0));
            else
                new DatabaseUtil().ExecuteStatement(Update("PrePrint_Details", DetailMap) + " where PPD_FieldIndex=@PPD_FieldIndex", prms);
        }

        /// <summary>
        /// Saves an exported profile (ReadXml: every value a string, a column left out when null,
        /// images in base64) as a new profile. Summary children are saved after the top-level rows
        /// and point to their parents' new indexes.
        /// </summary>
        public void ProfileImport(DataTable header, DataTable details)
        {
            // Only the first row is read; an empty header table throws here.
            DataRow hdr = header.Rows[0];
            LoadHeader(hdr);
            // Zeroing the key forces an insert, so an import never writes over an existing profile
            // even when the exported id matches one.
            IntPPH_ProfileID = 0;
            SavePrintHeaderData();
            // HeaderMap has no mail columns, so they are written by a second statement once the
            // new id is known.
            new DatabaseUtil().ExecuteStatement("update PrePrint_Header set PPH_mailbody=@body, PPH_mailsubjects=@subject, pph_whatsappcontent=@whatsapp where PPH_ProfileID=@id",
                new List<KeyValuePair> { new KeyValuePair("@body", Text(hdr, "PPH_mailbody")), new KeyValuePair("@subject", Text(hdr, "PPH_mailsubjects")),
                    new KeyValuePair("@whatsapp", Text(hdr, "pph_whatsappcontent")), new KeyValuePair("@id", IntPPH_ProfileID) });
            Dictionary<int, int> newIndex = new Dictionary<int, int>();
            // Two passes over the same rows: false saves top-level items, then true saves
            // children, so each parent has its new index before a child looks it up.
            foreach (bool child in new[] { false, true })
                foreach (DataRow dr in details.Rows)
                {
                    int parent = CommonUtil.ConvertToInt(Val(dr, "Ppd_ParentId"));
                    // Rows with parent 0 belong to the first pass and all others to the second; a
                    // row is skipped in the pass that is not its own.
                    if ((parent != 0) != child)
                        continue;
                    LoadRow(dr, DetailMap);
                    IntPPD_ProfileID = IntPPH_ProfileID;
                    // A child whose exported parent was not saved earlier, in the first pass or
                    // earlier in this one, makes the dictionary lookup throw KeyNotFoundException.
                    IntPpd_ParentId = child ? newIndex[parent] : 0;
                    // Zero forces an insert for every imported row, whatever index the file
                    // carried.
                    IntPPD_FieldIndex = 0;
                    SavePrintDetailsData();
                    // Maps the exported index to the new one: a top-level row exported as 5 and
                    // saved as 120 stores 5→120, and a child with Ppd_ParentId 5 is then saved
                    // with parent 120.
                    newIndex[CommonUtil.ConvertToInt(Val(dr, "PPD_FieldIndex"))] = IntPPD_FieldIndex;
                }
        }

        static IEnumerable<string> Columns(string[,] map)
        {
            // Yields the first entry of each pair in map order; Insert and Update both use it, so
            // column names and placeholders stay in the same order.
            return Enumerable.Range(0, map.GetLength(0)).Select(i => map[i, 0]);
        }

        static string Insert(string table, string[,] map)
        {
            // For a map of {A,a},{B,b} this gives insert into T (A, B) values (@A, @B), whose
            // placeholders match the names Params builds with the same @ prefix.
            return "insert into " + table + " (" + string.Join(", ", Columns(map)) + ") values (@" + string.Join(", @", Columns(map)) + ")";
        }

        static string Update(string table, string[,] map)
        {
            // Produces update T set A=@A, B=@B with no where clause; callers append it and add the
            // key parameter themselves.
            return "update " + table + " set " + string.Join(", ", Columns(map).Select(c => c + "=@" + c));
        }

        List<KeyValuePair> Params(string[,] map)
        {
            List<KeyValuePair> prms = new List<KeyValuePair>();
            for (int i = 0; i < map.GetLength(0); i++)
            {
                // GetProperty returns null for a name the class lacks, and the GetValue call on it
                // then throws NullReferenceException.
                object value = GetType().GetProperty(map[i, 1]).GetValue(this);
                // Booleans go out as 1 or 0; every other value is passed as the property holds it,
                // null image included.
                prms.Add(new KeyValuePair("@" + map[i, 0], value is bool ? ((bool)value ? 1 : 0) : value));
            }
            return prms;
        }

        // A value as text: "" for a null or a column the row does not have.
        static string Val(DataRow dr, string column)
        {
            // Invariant culture writes a float such as 12.5 with a dot on any machine locale;
            // Convert.ToString turns DBNull into an empty string.
            return dr.Table.Columns.Contains(column) ? Convert.ToString(dr[column], CultureInfo.InvariantCulture) : "";
        }

        static string Text(DataRow dr, string column)
        {
            // Empty and missing values both become null, so the mail columns are passed null
            // rather than empty text.
            return Val(dr, column) == "" ? null : Val(dr, column);
        }

        // A null PPH_Active counts as active, as in the profile lists.
        void LoadHeader(DataRow dr)
        {
            LoadRow(dr, HeaderMap);
            if (Val(dr, "PPH_Active") == "")
                IntPPH_Active = 1;
        }

        // Fills the mapped properties from a database row or from a row read back from XML.
        void LoadRow(DataRow dr, string[,] map)
        {
            for (int i = 0; i < map.GetLength(0); i++)
            {
                // Dispatch is by the property's type; only the image reaches the last branch, as
                // it is the only byte array in either map.
                PropertyInfo p = GetType().GetProperty(map[i, 1]);
                string s = Val(dr, map[i, 0]);
                if (p.PropertyType == typeof(string))
                    p.SetValue(this, s);
                else if (p.PropertyType == typeof(int))
                    p.SetValue(this, CommonUtil.ConvertToInt(s));
                else if (p.PropertyType == typeof(float))
                    p.SetValue(this, CommonUtil.ConvertTofloat(s));
                else if (p.PropertyType == typeof(bool))
                    p.SetValue(this, CommonUtil.ConvertToInt(s) == 1);
                else
                {
                    // The image: bytes from the database, base64 text from XML.
                    object value = dr.Table.Columns.Contains(map[i, 0]) ? dr[map[i, 0]] : null;
                    // DBNull is neither string nor byte array, so a NULL image or a missing column
                    // loads as null; malformed base64 makes FromBase64String throw
                    // FormatException.
                    p.SetValue(this, value is string ? Convert.FromBase64String((string)value) : value as byte[]);
                }
            }
        }
    }
}
