/*
 * Defines the default director page, an application page whose only customization is a green
 * background.
 */
using System.Drawing;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Framework
{
    public class ApplicationDefaultDirectorPage : ApplicationPage
    {
        public ApplicationDefaultDirectorPage()
        {
            BackColor = Color.Green;
        }
    }
}
