using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace PrjPrinter
{
    /// <summary>
    /// Font sizes offered for the Size row of the property grid.
    /// </summary>
    public sealed class FontSizeListConverter : StringConverter
    {
        public static string[] value = { "6", "7", "8", "9", "10", "11", "12", "14", "16", "18", "20", "22", "24", "26", "28", "36", "48", "72" };

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection
        GetStandardValues(ITypeDescriptorContext context)
        {
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(value);
        }
    }

    /// <summary>
    /// Colour converter without the list of known colours, so the grid offers only the editor.
    /// </summary>
    public sealed class MyTypeConverter : ColorConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return false;
        }
    }

    /// <summary>
    /// Edits a colour through the colour dialog.
    /// </summary>
    public sealed class MyColorEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                if (value is Color)
                    dialog.Color = (Color)value;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.Color : value;
            }
        }
    }
}
