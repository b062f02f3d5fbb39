/*
 * Defines the report file formats and the contract for a report generator. A generator exposes its
 * report information, the report text and a page model provider. It is given image and USB paths
 * and drive, and it keeps save, file, close and free-space flags. It offers Generate and a
 * ReportGenerationFinished event.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Design.Report
{
    public enum EReportFileType
    {
        None,
        PDF,
        TXT,
        HTML,
        // The cable test certification (iCERT) file and the EtherBERT report, whose sections write some labels otherwise.
        ICERT,
        EthernetBERT
    }

    public interface IReportGenerator
    {
        IReportInformation ReportInformation { get; }
        string Report { get; }
        bool IsGenerate { get;}
        IPageModelProvider PageModelProvider { get;}
        string ReportShortName { get; }

        bool IsSaveToFileDone { set;  get; }
        EReportFileType FileType { get; set; }
        string ReportNameText { get; set; }
        /// <summary>
        /// Write-only: callers supply the image path, and this interface gives no way to read it
        /// back.
        /// </summary>
        string ReportImagePath { set; }
        string USBPath { set; }
        bool FileStatus { get; set; }

        bool FileReportCloseStatus { get; set; }

        string USBDrive { set; }
        bool ReportDirectoryAvailableFreeSpace { get; set; }

        event EventHandler ReportGenerationFinished;

        void Generate();
    }
}
