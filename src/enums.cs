/*
 * Shared constants for the printer layout: control kinds, padding side, field alignment,
 * dot-matrix fonts, print sections and print modes.
 */
using System.ComponentModel;

namespace PrjPrinter
{
    internal enum Controltype
    {
        /// <summary>
        /// The Description text mostly repeats the member name, but for the two line kinds it
        /// differs ("line horizontal"), so reading the attribute and calling ToString() give
        /// different strings.
        /// </summary>
        [Description("InputBox")]
        InputBox = 0,
        [Description("Label")]
        Label = 1,
        [Description("line horizontal")]
        Horizontalline = 2,
        [Description("line vertical")]
        Verticalline = 3,
        [Description("Box")]
        Box = 4,
        [Description("Summary")]
        Summary = 5
    }
    internal enum PaddingType
    {
        PadLeft = 0,
        PadRight = 1
    }
    internal enum FieldAlignment
    {
        [Description("Left")]
        Left = 0,
        [Description("Right")]
        Right = 1,
        [Description("Center")]
        Center = 2
    }
    internal enum DotMatrixFont
    {
        [Description("Roman10cpi")]
        Roman10cpi = 0,
        [Description("Roman12cpi")]
        Roman12cpi = 1,
        [Description("Roman15cpi")]
        Roman15cpi = 2,
        [Description("HeaderFont")]
        HeaderFont = 3
    }

    /// <summary>
    /// These are int constants, numbered 1 to 6 with no 0, so they assign to int fields such as
    /// PrnLabel.Section without a cast, and 0 (that field's default) matches none of them.
    /// </summary>
    public static class PrintSection
    {
        public const int PaperHeader = 1;
        public const int Details = 2;
        public const int PaperFooter = 3;
        public const int PageHeader = 4;
        public const int PageFooter = 5;
        public const int Ack = 6;
    }

    internal enum printmode
    {
        Laser = 0,
        DotMatrix = 1,
        DotWindows = 2,
    }
}
