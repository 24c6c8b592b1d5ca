/*
 * Builds a QR code image for a value at a given size and X-dimension without a stored design. It
 * reads the barcode settings table only for its column layout, then fills one detached row with QR
 * settings. That row and the value go to SetPrintDesignBarcodeSettingVariables, whose BarcodeImage
 * is returned.
 */
using Varthagam.PrintDesign;
using System.Data;
using System.Drawing;
using VarthagamSoft.Common;
namespace PrjPrinter
{
    public static class Barcode
    {
        public static Image GenerateQRCode(string pdbs_qr_size, float pdbs_xdimension, string barcodevalue)
        {
            // Only the schema matters here; the row that may be fetched is never read, and the new
            // row works even if the table is empty.
            DataTable dt = new DatabaseUtil().ExecuteQuery("select top 1 pdbs_id, pdbs_pdh_id, pdbs_pdd_id, pdbs_type, pdbs_show_text, pdbs_qr_size, pdbs_xdimension, pdbs_barheight, pdbs_prefix_suffix, pdbs_character_length, pdbs_character from print_desing_barcode_setting with(nolock)", false);
            foreach (DataColumn dc in dt.Columns)
            {
                // Columns from a query can come back read-only, which would block the assignments
                // below.
                dc.ReadOnly = false;
            }
            // NewRow takes the table's schema but is never added to the table.
            var dr = dt.NewRow();
           dr["pdbs_id"] = 0;
           dr["pdbs_pdh_id"] = 0;
           dr["pdbs_pdd_id"] = 0;
           dr["pdbs_type"] = "QR";
           dr["pdbs_show_text"] = 0;
           dr["pdbs_qr_size"] = pdbs_qr_size;
           dr["pdbs_xdimension"] = pdbs_xdimension;
           dr["pdbs_barheight"] = 0;
           dr["pdbs_prefix_suffix"] = "";
           dr["pdbs_character_length"] = 0;
           dr["pdbs_character"] = " ";
            return new SetPrintDesignBarcodeSettingVariables(dr, barcodevalue).BarcodeImage;
        }

    }


}
