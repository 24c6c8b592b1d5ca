// Stand-ins for the maker's device libraries: DotMatrix.RawPrinterHelper (a device stand-in: each job's bytes go
// unchanged into a spool folder named after the printer), DotMatrix.VBWinPrint (text placed in mm, printed through
// PrintDocument to the named printer) and Varthagam.PrintDesign's barcode settings (QR images made by QRCoder).
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using GarreDor.Common;
using QRCoder;

namespace DotMatrix
{
    public static class RawPrinterHelper
    {
        static int jobs;

        public static bool SendFileToPrinter(string printerName, string fileName)
        {
            try
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GlobalVariables.Setting("SpoolFolder", "Spool"), printerName);
                Directory.CreateDirectory(folder);
                // No printer is opened here, so an unknown printer name still succeeds and just
                // gets a new folder; false comes only from a file or folder error.
                File.WriteAllBytes(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + (++jobs) + ".prn"), File.ReadAllBytes(fileName));
                return true;
            }
            catch (Exception ex)
            {
                CommonUtil.WriteErrorLog("SendFileToPrinter", ex.Message);
                return false;
            }
        }
    }

    public static class VBWinPrint
    {
        class Item
        {
            public string Text, FontName, Color;
            public float X, Y, FontSize;
            public short Bold, Italic, Underline, Align;
        }

        static string printer;
        static float width, height;
        static bool landscape;
        static List<List<Item>> pages = new List<List<Item>> { new List<Item>() };

        public static void setPrinter(ref string printerName) { printer = printerName; }

        public static void setPaperSetting(ref float paperWidth, ref float paperHeight, ref bool isLandscape)
        {
            width = paperWidth; height = paperHeight; landscape = isLandscape;
        }

        public static void printText(string text, float xMm, float yMm, string prefix, float xPx, float yPx, string fontName, float fontSize,
            short bold, short italic, short underline, short align, short textLength, string colorCode, short textWidth, string suffix)
        {
            pages[pages.Count - 1].Add(new Item { Text = text, X = xMm, Y = yMm, FontName = fontName, FontSize = fontSize <= 0 ? 10 : fontSize,
                Bold = bold, Italic = italic, Underline = underline, Align = align, Color = colorCode });
        }

        public static void newPage() { pages.Add(new List<Item>()); }

        public static void endDoc()
        {
            List<List<Item>> job = pages;
            pages = new List<List<Item>> { new List<Item>() };
            int page = 0;
            using (PrintDocument document = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(printer))
                    document.PrinterSettings.PrinterName = printer;
                // PaperSize takes hundredths of an inch, so a 210 mm width gives 210 / 0.254 =
                // 826.
                document.DefaultPageSettings.PaperSize = new PaperSize("Custom", (int)(width / 0.254), (int)(height / 0.254));
                document.DefaultPageSettings.Landscape = landscape;
                document.PrintPage += (s, e) =>
                {
                    // Points, not millimetres: libgdiplus places printed text in points whatever the page unit.
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    foreach (Item item in job[page])
                    {
                        FontStyle style = (item.Bold == 1 ? FontStyle.Bold : 0) | (item.Italic == 1 ? FontStyle.Italic : 0) | (item.Underline == 1 ? FontStyle.Underline : 0);
                        using (Font font = new Font(item.FontName == "" ? "Courier New" : item.FontName, item.FontSize, style))
                        using (Brush brush = new SolidBrush(item.Color == "" ? System.Drawing.Color.Black : System.Drawing.Color.FromArgb(CommonUtil.ConvertToInt(item.Color))))
                        using (StringFormat format = new StringFormat { Alignment = item.Align == 2 ? StringAlignment.Far : item.Align == 3 ? StringAlignment.Center : StringAlignment.Near })
                            e.Graphics.DrawString(item.Text, font, brush, item.X * 72 / 25.4f, item.Y * 72 / 25.4f, format);
                    }
                    e.HasMorePages = ++page < job.Count;
                };
                document.Print();
            }
        }

        public static Array getFontList(ref string printerName)
        {
            List<string> names = new List<string>();
            foreach (FontFamily family in FontFamily.Families)
                names.Add(family.Name);
            return names.ToArray();
        }
    }
}

namespace Varthagam.PrintDesign
{
    public class SetPrintDesignBarcodeSettingVariables
    {
        public Image BarcodeImage { get; private set; }

        // pdbs_xdimension sets the module size, pdbs_qr_size (when set) the side of the image in pixels.
        public SetPrintDesignBarcodeSettingVariables(DataRow settings, string value)
        {
            int module = Math.Max(1, CommonUtil.ConvertToInt(settings["pdbs_xdimension"].ToString()) / 4);
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(value ?? "", QRCodeGenerator.ECCLevel.M))
            using (QRCode code = new QRCode(data))
            {
                Bitmap image = code.GetGraphic(module);
                int side = CommonUtil.ConvertToInt(settings["pdbs_qr_size"].ToString());
                BarcodeImage = side > 0 ? new Bitmap(image, side, side) : image;
            }
        }
    }
}
