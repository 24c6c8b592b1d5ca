namespace PrjPrinter
{
    /// <summary>
    /// Combo box item: shows Text, carries Value (DisplayMember "Text", ValueMember "Value").
    /// </summary>
    public class ComboItem<T1, T2>
    {
        public T1 Text { get; set; }
        public T2 Value { get; set; }

        public ComboItem(T1 text, T2 value)
        {
            Text = text;
            Value = value;
        }
    }
}
