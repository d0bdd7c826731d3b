/*
 * Asks the patient for a photo of a prescription while booking an appointment, then moves on to
 * ConfirmacionTurno. On construction it asks the view model how this date requests prescriptions
 * and sets the optional or mandatory flag. The photo button captures an image and passes it on as
 * an attachment. The no-prescription button opens the same confirmation page without attachments.
 * The constructor arguments are passed on to that page unchanged.
 */
using ZentaRen.ViewModels;
using System;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Media;
using Plugin.Media.Abstractions;
using ZentaRen.Services.Entities;
using System.Collections.Generic;



namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class AvisaSacarFoto : ContentPage
    {
        int codPac;
        DateTime fecha;
        DateTime fechaHasta;
        string tipoTurno; 
        byte[] fotoReceta;
        /// <summary>
        /// Stays null until a capture succeeds. The photo button only navigates when this is
        /// non-null.
        /// </summary>
        List<Adjunto> adjuntos;
        string codSuc;

        public AvisaSacarFoto(int argCodPac, DateTime argFecha, DateTime argFechaHasta, string argTipoTurno, string argCodSuc)
        {
            InitializeComponent();
            codPac = argCodPac;
            fecha = argFecha;
            fechaHasta = argFechaHasta;
            tipoTurno = argTipoTurno;
            codSuc = argCodSuc;
            SeteaTipoModoReceta();
        }

        /// <summary>
        /// Runs fire-and-forget from the constructor, so the page may appear before the flags are
        /// set. It relies on InitializeComponent having set an AvisaSacarFotoViewModel as
        /// BindingContext. "O" makes the photo optional and "R" makes it mandatory. Any other mode
        /// leaves both flags as they were.
        /// </summary>
        public async void SeteaTipoModoReceta()
        {         
           
            var vm = this.BindingContext as AvisaSacarFotoViewModel;
            vm.Fecha = fecha;

            await vm.GetModoPideReceta();

            if (vm.ModoPideReceta == "O")
            {
                vm.FotoRecetaOpcional = true;
            }
            else if (vm.ModoPideReceta == "R")
            {
                vm.FotoRecetaObligatoria = true;
            }

            await vm.GetModoTipoTurno(tipoTurno);
        }

        private async void btnSacarFoto_Clicked(object sender, EventArgs e)
        {
            // Without a photo taken (no camera, or capture failed) the patient stays on this page.
            await CapturarFoto();
            if (this.adjuntos == null) return;
            await Navigation.PushAsync(new ConfirmacionTurno(codPac, fecha, fechaHasta, tipoTurno, this.adjuntos, codSuc));
        }

        private async void btnNoTengoReceta_Clicked(object sender, EventArgs e)
        {
            // Uses the overload without an attachment list, for a booking with no prescription
            // photo.
            await Navigation.PushAsync(new ConfirmacionTurno(codPac, fecha, fechaHasta, tipoTurno, codSuc));
        }

        private async Task CapturarFoto()
        {
            try
            {
                await CrossMedia.Current.Initialize();

                // Without a camera only the alert is shown. On a first attempt adjuntos stays
                // null, so the caller does not navigate.
                if (CrossMedia.Current.IsCameraAvailable && CrossMedia.Current.IsTakePhotoSupported)
                {
                    // A null result means the camera returned no photo, and nothing is stored.
                    var imagen = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions { SaveToAlbum = false });

                    if (imagen != null)
                    {
                        byte[] bytesRotados = null;

                        // bytesRotados is only filled when this factory runs, which the Stream call
                        // below forces.
                        imgReceta.Source = ImageSource.FromStream(() =>
                        {
                            var stream = imagen.GetStreamWithImageRotatedForExternalStorage();
                            BinaryReader reader = new BinaryReader(stream);
                            // ReadBytes leaves the stream at its end, so it is rewound for the
                            // image that reads it.
                            bytesRotados = reader.ReadBytes((int)stream.Length);
                            stream.Position = 0;

                            return stream;
                        });

                        // Calling Stream runs the factory synchronously, which fills bytesRotados.
                        // The returned stream is then disposed.
                        var streamImagen = (imgReceta.Source as StreamImageSource).Stream(new System.Threading.CancellationToken()).Result;
                        streamImagen.Dispose();

                        byte[] bytesFoto;
                        // The unrotated bytes are read as a fallback in case the rotated copy
                        // could not be produced.
                        using (var streamFoto = imagen.GetStream())
                        {
                            bytesFoto = ReadFully(streamFoto);
                        }

                        // The rotated copy is preferred. The raw bytes are used only when the
                        // rotated read produced nothing.
                        if (bytesFoto != null && bytesRotados == null)
                        {
                            fotoReceta = bytesFoto;
                        }
                        else if (bytesRotados != null)
                        {
                            fotoReceta = bytesRotados;
                        }

                        // The list is kept across taps, so capturing again after coming back to
                        // this page appends a second attachment.
                        if (this.adjuntos == null)
                        {
                            this.adjuntos = new List<Adjunto>();
                        }

                        // Only the rotated bytes become an attachment. If only the raw bytes
                        // exist, fotoReceta is set but no Adjunto is added.
                        if (bytesRotados != null)
                        {
                            var adjunto = new Adjunto();
                            adjunto.Foto = bytesRotados;
                            adjunto.Tipo = "O";
                            adjunto.Extension = "";

                            this.adjuntos.Add(adjunto);
                        }

                        imagen.Dispose();
                    }
                }
                else
                {
                    await DisplayAlert("No Camera", ":( No camera avaialble.", "OK");
                }
            }
            catch
            {
            }


        }

        /// <summary>
        /// Copies from the stream's current position to its end. A stream already read to its end
        /// gives an empty array.
        /// </summary>
        public static byte[] ReadFully(Stream input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
