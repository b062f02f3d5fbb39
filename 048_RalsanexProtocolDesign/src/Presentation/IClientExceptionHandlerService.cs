using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Represents the service for handling the COMException from DDS,
    /// and showing the corresponding user friendly message box.
    /// </summary>
    public interface IClientExceptionHandlerService
    {
        void Handle(Exception e, string minValue, string maxValue);
        void Handle(Exception e);
        void Handle(string message, string title);
    }
}
