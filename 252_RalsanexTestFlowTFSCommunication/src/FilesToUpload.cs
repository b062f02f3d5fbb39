/*
 * Wraps the array of files named in an upload request.
 */
namespace Ralsanex.TestFlow.TFSCommunication
{
    public class FilesToUpload
    {
        public UploadFile[] Files { get; set; }
    }
}
