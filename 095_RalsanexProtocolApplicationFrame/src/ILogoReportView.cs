/*
 * View content holding a readable and writable System.Drawing Image, plus a method that takes a
 * bool.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using System.Drawing;

    public interface ILogoReportView : IApplicationViewContent
    {
        Image Logo { get; set;}
        void ShowLogo(bool b);
    }
}
