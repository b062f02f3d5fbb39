/*
 * Code-behind for a MAUI resource dictionary; its constructor loads the XAML-declared resources.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Ralsanex.CalvaVel.App.Resources.Styles;

public partial class Styles : ResourceDictionary
{
    public Styles()
    {
        InitializeComponent();
    }
}
