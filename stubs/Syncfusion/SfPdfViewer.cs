// Stand-in for Syncfusion's SfPdfViewer for Xamarin.Forms (assembly Syncfusion.SfPdfViewer.XForms).
// Syncfusion is a paid library and is not used here; this view only keeps the document it is given,
// so the app's PdfViewer page can load a report and a test can read it back.
using System;
using System.IO;
using System.Resources;
using Xamarin.Forms;

namespace Syncfusion.SfPdfViewer.XForms
{
    public class SfPdfViewer : View
    {
        /// <summary>
        /// The bytes of the document last loaded.
        /// </summary>
        public byte[] Documento { get; private set; }

        public event EventHandler<DocumentSaveInitiatedEventArgs> DocumentSaveInitiated;

        public void LoadDocument(Stream stream)
        {
            using (var copia = new MemoryStream())
            {
                stream.CopyTo(copia);
                Documento = copia.ToArray();
            }
        }
    }

    public class DocumentSaveInitiatedEventArgs : EventArgs
    {
    }

    public static class PdfViewerResourceManager
    {
        public static ResourceManager Manager { get; set; }
    }
}
