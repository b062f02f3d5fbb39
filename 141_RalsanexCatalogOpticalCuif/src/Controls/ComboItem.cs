using System.Windows.Forms;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    /// <summary>
    /// A combo box entry that shows a text and holds a value; GetValue and SetValue read and select
    /// the entry by its value.
    /// </summary>
    public class ComboItem<T>
    {
        public ComboItem(T value, string text)
        {
            Value = value;
            Text = text;
        }

        public T Value { get; private set; }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }

        public static T GetValue(ComboBox comboBox)
        {
            var item = comboBox.SelectedItem as ComboItem<T>;
            return item != null ? item.Value : default(T);
        }

        public static void SetValue(ComboBox comboBox, T value)
        {
            foreach (object entry in comboBox.Items)
            {
                var item = entry as ComboItem<T>;
                if (item != null && Equals(item.Value, value))
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }
    }
}
