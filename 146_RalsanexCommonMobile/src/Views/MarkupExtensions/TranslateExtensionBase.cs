using System;
using System.Globalization;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ralsanex.Common.Mobile.Views.MarkupExtensions
{
    /// <summary>
    /// Gives the text of the key <see cref="Text"/> from the app's resource table, passed through
    /// <see cref="Converter"/> when one is set; a key the table lacks gives the key itself.
    /// </summary>
    [ContentProperty(nameof(Text))]
    public abstract class TranslateExtensionBase : IMarkupExtension
    {
        protected abstract ResourceManager AppResourceManager { get; }

        public string Text { get; set; }

        public IValueConverter Converter { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Text == null)
                return string.Empty;

            var translation = AppResourceManager.GetString(Text, CultureInfo.CurrentUICulture) ?? Text;
            return Converter == null ? translation : Converter.Convert(translation, typeof(string), null, CultureInfo.CurrentUICulture);
        }
    }
}
