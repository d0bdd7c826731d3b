/*
 * Shows a confirmation page for an appointment and passes its details on to GeneracionTurno when
 * the user confirms. Each of the three constructors stores the patient, dates, type and branch in
 * fields, builds a ConfirmacionTurnoViewModel, and starts SeteaLeyenda. The constructors differ
 * only in how a prescription photo arrives: none, raw bytes, or a list of Adjunto whose first
 * photo is previewed. The confirm button reads the stored fields, not the view model, when it
 * navigates.
 */
using ZentaRen.Services.Entities;
using ZentaRen.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmacionTurno : ContentPage
    {
        /// <summary>
        /// These fields keep the constructor arguments so the confirm handler can forward them
        /// without going through the view model.
        /// </summary>
        int codPac;
        DateTime fecha;
        DateTime fechaHasta;
        string tipoTurno;
        byte[] fotoReceta;
        /// <summary>
        /// Starts empty, so the no-photo constructor forwards an empty list.
        /// </summary>
        List<Adjunto> adjuntos = new List<Adjunto>();
        string codSuc = "";

        // Sin foto de receta
        public ConfirmacionTurno(int argCodPac, DateTime argFecha, DateTime argFechaHasta, string argTipoTurno, string argCodSuc)
        {
            InitializeComponent();

            //asigno parametros de vista confirmar turno
            this.codPac = argCodPac;
            this.fecha = argFecha;
            this.fechaHasta = argFechaHasta;
            this.tipoTurno = argTipoTurno;
            this.codSuc = argCodSuc;
            // The no-photo path hides the prescription label.
            lblReceta.IsVisible = false;

            //asigno contexto de vista confirmar turno
            this.BindingContext = new ConfirmacionTurnoViewModel(argCodPac, argFecha, argFechaHasta, argTipoTurno, argCodSuc);

            SeteaLeyenda();
        }

        /// <summary>
        /// Runs fire-and-forget as async void, so a constructor returns before the flags are set
        /// and the bound view updates when the lookup completes.
        /// </summary>
        private async void SeteaLeyenda()
        {
            var vm = this.BindingContext as ConfirmacionTurnoViewModel;
            // The two flags are always set to opposite values, depending on whether the type
            // equals the code returned here.
            var codigoTurnoDomicilio = await vm.GetTipoTurnoDomicilios();
            if (vm.TipoTurno == codigoTurnoDomicilio)
            {
                vm.EsDomicilio = true;
                vm.EsTurnoNormal = false;
            }
            else
            {
                vm.EsDomicilio = false;
                vm.EsTurnoNormal = true;
            }
        }

        // Con foto de receta
        public ConfirmacionTurno(int argCodPac, DateTime argFecha, DateTime argFechaHasta, string argTipoTurno, byte[] argFotoReceta, string argCodSuc)
        {
            InitializeComponent();

            //asigno parametros de vista confirmar turno
            this.codPac = argCodPac;
            this.fecha = argFecha;
            this.fechaHasta = argFechaHasta;
            this.tipoTurno = argTipoTurno;
            this.fotoReceta = argFotoReceta;
            this.codSuc = argCodSuc;
            // The raw photo is wrapped in an Adjunto, so navigation sends it as a list, the same
            // way the attachment constructor does.
            this.adjuntos.Add(new Adjunto { Foto = argFotoReceta, Tipo = "O", Extension = "" });

            //asigno contexto de vista confirmar turno
            this.BindingContext = new ConfirmacionTurnoViewModel(argCodPac, argFecha, argFechaHasta, argTipoTurno, argCodSuc);
            var vm = this.BindingContext as ConfirmacionTurnoViewModel;
            vm.CodPac = this.codPac;
            vm.FechaTurno = this.fecha;
            vm.TipoTurno = this.tipoTurno;
            vm.FotoReceta = this.fotoReceta;
            vm.CodSuc = this.codSuc;

            // The factory opens a new MemoryStream over the same bytes each time the image loads.
            imgReceta.Source = ImageSource.FromStream(() => new System.IO.MemoryStream(fotoReceta));
            vm.TieneReceta = true;

            SeteaLeyenda();
        }

        public ConfirmacionTurno(int argCodPac, DateTime argFecha, DateTime argFechaHasta, string argTipoTurno, List<Adjunto> argAdjuntos, string argCodSuc)
        {
            InitializeComponent();

            //asigno parametros de vista confirmar turno
            this.codPac = argCodPac;
            this.fecha = argFecha;
            this.fechaHasta = argFechaHasta;
            this.tipoTurno = argTipoTurno;
            // Keeps the caller's list reference, so changes the caller makes later are visible at
            // navigation.
            this.adjuntos = argAdjuntos;
            this.codSuc = argCodSuc;

            //asigno contexto de vista confirmar turno
            this.BindingContext = new ConfirmacionTurnoViewModel(argCodPac, argFecha, argFechaHasta, argTipoTurno, argCodSuc);
            var vm = this.BindingContext as ConfirmacionTurnoViewModel;
            vm.CodPac = this.codPac;
            vm.FechaTurno = this.fecha;
            vm.TipoTurno = this.tipoTurno;
            // argAdjuntos needs at least one item; an empty list throws here.
            vm.FotoReceta = this.adjuntos[0].Foto;

            imgReceta.Source = ImageSource.FromStream(() => new System.IO.MemoryStream(vm.FotoReceta));
            vm.TieneReceta = true;

            SeteaLeyenda();
        }

        private async void btnConfirmarTurno_Clicked(object sender, EventArgs e)
        {
            // Every constructor path navigates with adjuntos: empty without a photo, the photo
            // passed as a byte array, or the list the attachment constructor received.
            await Navigation.PushAsync(new GeneracionTurno(codPac, fecha, fechaHasta, tipoTurno, adjuntos, codSuc));
        }
    }
}
