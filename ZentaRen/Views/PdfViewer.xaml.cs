/*
 * Shows a PDF held in memory in a Syncfusion viewer and lets the user save it. The byte-array
 * constructor loads the bytes into the viewer and keeps them in BytesPdf. Both the tap handler and
 * the viewer's save event read BytesPdf. Each save writes those bytes to a fixed file name in the
 * documents folder, replacing any earlier copy, then asks the platform to open the file. Failures
 * are reported through an IToast service instead of being thrown.
 */
using ZentaRen.Tools;
using System;
using System.IO;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.SfPdfViewer.XForms;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class PdfViewer : ContentPage
    {
        /// <summary>
        /// Set only after the document loads; while it is null, both save paths do nothing.
        /// </summary>
        byte[] BytesPdf;

        /// <summary>
        /// Leaves BytesPdf null, so saving from a page built this way does nothing.
        /// </summary>
        public PdfViewer(string url)
        {
            InitializeComponent();
        }

        public PdfViewer(byte[] bytesPdf)
        {
            try
            {
                InitializeComponent();
                MemoryStream stream = new MemoryStream(bytesPdf);                
                pdfViewer.LoadDocument(stream);

                PdfViewerResourceManager.Manager = new System.Resources.ResourceManager("GettingStarted.Resources.Syncfusion.SfPdfViewer.XForms", GetType().GetTypeInfo().Assembly);

                // Assigned after LoadDocument, so a document that fails to load leaves BytesPdf
                // null and the catch shows the toast.
                BytesPdf = bytesPdf;

                // Subscribed last, so the save event is hooked only when loading succeeded.
                pdfViewer.DocumentSaveInitiated += PdfViewerControl_DocumentSaveInitiated;
            }
            catch (Exception)
            {
                DependencyService.Get<IToast>().Show("Error. No se puede mostrar los resultados, contacte al administrador del sistema");
            }
        }

        async void Descargar_Tapped(object sender, EventArgs e)
        {
            try
            {
                if (BytesPdf != null)
                {
                    string documento = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    string archivo = "111.pdf";
                    string rutaCompleta = Path.Combine(documento, archivo);

                    // Deleting first leaves one 111.pdf holding only the latest bytes.
                    if (File.Exists(rutaCompleta))
                    {
                        File.Delete(rutaCompleta);
                    }

                    File.WriteAllBytes(rutaCompleta, BytesPdf);
                     
                    // Hands the written file to the platform so another app can open it.
                    await Launcher.OpenAsync(new OpenFileRequest
                    {
                        File = new ReadOnlyFile(rutaCompleta)
                    });
                }
            }
            catch (Exception)
            {
                DependencyService.Get<IToast>().Show("Error. No se pueden descargar los resultados, contacte al administrador del sistema");
            }
        }

        /// <summary>
        /// Repeats the tap handler's steps, so both routes produce the same file.
        /// </summary>
        async void PdfViewerControl_DocumentSaveInitiated(object sender, DocumentSaveInitiatedEventArgs args)
        {
            try
            {
                if (BytesPdf != null)
                {
                    string documento = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    string archivo = "111.pdf";
                    string rutaCompleta = Path.Combine(documento, archivo);

                    if (File.Exists(rutaCompleta))
                    {
                        File.Delete(rutaCompleta);
                    }

                    File.WriteAllBytes(rutaCompleta, BytesPdf);

                    await Launcher.OpenAsync(new OpenFileRequest
                    {
                        File = new ReadOnlyFile(rutaCompleta)
                    });
                }
            }
            catch (Exception)
            {
                DependencyService.Get<IToast>().Show("Error. No se pueden descargar los resultados, contacte al administrador del sistema");
            }
        }
    }
}
