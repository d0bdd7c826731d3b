/*
 * Xamarin.Forms page shown when an appointment is generated. Each constructor stores the patient,
 * date range and appointment type, then sets a GeneracionTurnoViewModel as the BindingContext. It
 * then works out which legend to show and asks the view model to generate the appointment at once.
 * Tapping the calendar label saves a one-hour entry through the platform IAlarmService. Both the
 * hardware back button and the button handler pop to the root page instead of going back one step.
 */
using ZentaRen.Models;
using ZentaRen.Services.Entities;
using ZentaRen.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XFAlarms.Services;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GeneracionTurno : ContentPage
    {
        private int codPac;
        private DateTime fecha;
        private DateTime fechaHasta;
        private string tipoTurno;
        private string alarmId;
        #region Core
        /// <summary>
        /// Get the Main Page
        /// </summary>
        private MainPage RootPage => Application.Current.MainPage as MainPage;
        #endregion
        private IAlarmService alarmService;
        private List<Adjunto> adjuntos = new List<Adjunto>();

        /// <summary>
        /// With this overload the field's empty attachment list is passed on, so the view model
        /// never receives null here.
        /// </summary>
        public GeneracionTurno(int argCodPac, DateTime argFecha, DateTime argFechaHasta, string argTipoTurno, String codSuc)
        {
            InitializeComponent();
            this.codPac = argCodPac;
            this.fecha = argFecha;
            this.fechaHasta = argFechaHasta;
            this.tipoTurno = argTipoTurno;
            // This must come before SeteaLeyenda and GeneraTurno, which both read the view model
            // by casting BindingContext.
            BindingContext = new GeneracionTurnoViewModel(this.fecha, this.fechaHasta);
            NavigationPage.SetHasBackButton(this, false);
            SeteaLeyenda();

            GeneraTurno(this.codPac, this.fecha, this.tipoTurno, adjuntos, codSuc);
            lblAgregarAlCalendario.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => OnLblAgregarAlCalendario()) });
        }

        public GeneracionTurno(int argCodPac, DateTime argFecha, DateTime argFechaHasta, string argTipoTurno, List<Adjunto> argAdjuntos, string codSuc)
        {
            InitializeComponent();
            this.codPac = argCodPac;
            this.fecha = argFecha;
            this.fechaHasta = argFechaHasta;
            this.tipoTurno = argTipoTurno;
            this.adjuntos = argAdjuntos;
            BindingContext = new GeneracionTurnoViewModel(this.fecha, this.fechaHasta);
            NavigationPage.SetHasBackButton(this, false);
            SeteaLeyenda();
            GeneraTurno(this.codPac, this.fecha, this.tipoTurno, argAdjuntos, codSuc);
            // Both constructors wire the calendar label's tap.
            lblAgregarAlCalendario.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() => OnLblAgregarAlCalendario())
            });
        }

        /// <summary>
        /// This is async void, so the constructor does not wait for it. EsTurnoNormal is set only
        /// after GetTipoTurnoDomicilios completes, and it is false only when tipoTurno exactly
        /// equals the returned string.
        /// </summary>
        private async void SeteaLeyenda()
        {
            GeneracionTurnoViewModel vm = this.BindingContext as GeneracionTurnoViewModel;
            string tipoTurnoDomicilios = await vm.GetTipoTurnoDomicilios();
            if (this.tipoTurno == tipoTurnoDomicilios)
            {
                vm.EsTurnoNormal = false;
            }
            else
            {
                vm.EsTurnoNormal = true;
            }
        }

        public async void OnLblAgregarAlCalendario()
        {
            alarmService = DependencyService.Get<IAlarmService>();
            // The entry runs from fecha to one hour later. For example, 10:00 gives an end time of
            // 11:00.
            alarmId = await alarmService.CreateAlarmAsync("Turno", "Turno en ZentaRen", this.fecha, this.fecha.AddHours(1), 5);
            // A null, empty or whitespace id from the service is treated as a failed save.
            if (String.IsNullOrWhiteSpace(alarmId))
            {
                await DisplayAlert("Error", "No se ha podido guardar en el Calendario", "ok");
            }
            else
            {
                await DisplayAlert("Exito", "Se guardó el Turno en el Calendario", "Ok");
            }
        }

        public async void GeneraTurno(int codPac, DateTime fecha, string tipoTurno, List<Adjunto> argAdjuntos, String codSuc)
        {
            GeneracionTurnoViewModel vm = this.BindingContext as GeneracionTurnoViewModel;
            // The constructor has already called SeteaLeyenda, so the legend lookup runs twice for
            // each page built.
            SeteaLeyenda();
            vm.GeneraTurno(codPac, fecha, tipoTurno, argAdjuntos, codSuc, false);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press so the default back navigation does not also
            // run; the pop itself is not awaited.
            Navigation.PopToRootAsync();
            return true;
        }

        async void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            Navigation.PopToRootAsync();
            // Inicio is selected after popping so the root shows the home screen.
            await RootPage.NavigateFromMenu((int)MenuItemType.Inicio);
        }

        public ICommand ClickCommand
        {
            get
            {
                // A new command is built on every read. The Uri constructor throws if the bound
                // url string is not a valid absolute URI.
                return new Command<string>((url) =>
                {
                Device.OpenUri(new Uri(url));
                });
            }
        }
    }
}
