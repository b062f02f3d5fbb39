using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// List element of numeric values (the RFC 2544 frame loss steps) whose displayed items are the values
    /// written by Formatter, e.g. "12.500" for a DoubleFormatter(3, true); without a formatter they are the values'
    /// own text, as in ListValueModelElement.
    /// </summary>
    public class ListDoubleValueModelElement<T> : ListValueModelElement<T>, IListValueModelElement
    {
        public ListDoubleValueModelElement(bool externalGetManagment, SharedAccessKey accessKey)
            : base(externalGetManagment, accessKey)
        {
        }

        public IValueFormatter<T> Formatter { get; set; }

        private string Format(T value)
        {
            return Formatter != null ? Formatter.GetString(value) : value.ToString();
        }

        ReadOnlyCollection<string> IListValueModelElement.Items
        {
            get
            {
                List<string> items = new List<string>();
                foreach (T value in ((IListValueModelElementTyped<T>)this).Items)
                {
                    items.Add(Format(value));
                }
                return new ReadOnlyCollection<string>(items);
            }
        }

        int IListValueModelElement.SelectedIndex
        {
            get { return ((IListValueModelElementTyped<T>)this).SelectedIndex; }
            set { ((IListValueModelElementTyped<T>)this).SelectedIndex = value; }
        }

        string IListValueModelElement.SelectedValue
        {
            get { return Format(((IListValueModelElementTyped<T>)this).SelectedValue); }
        }
    }
}
