/*
 * Platform hook to display image bytes, check image files and save documents.
 */
namespace ZentaRen.Tools
{
    public interface IDataViewer
    {
        void showPhoto(string AttachmentName, byte[] AttachmentBytes);
        string ImageExists(string Filename, byte[] ImageData);
        string grabarDocumento(string fileName);
    }
}
