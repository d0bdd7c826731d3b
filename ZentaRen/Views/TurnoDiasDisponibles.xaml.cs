/*
 * Lists the days open for one appointment type and, on a tap, decides where to send the patient.
 * The view model set as binding context loads the days and reports two mode codes. The tap handler
 * asks it for the appointment mode first, then, outside modes A and F, for the prescription mode,
 * and pushes the matching page.
 */
using System;
using ZentaRen.Models;
using ZentaRen.Services;
using ZentaRen.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TurnoDiasDisponibles : ContentPage
    {
        string tipoTurno = "";
        string codSuc = "";
        public TurnoDiasDisponibles()
        {
            InitializeComponent();
            tipoTurno = "CARDI";
          
        }

        public TurnoDiasDisponibles(string argCodSuc, string argTipoTurno)
        {
            InitializeComponent();
            tipoTurno = argTipoTurno;

            var vm = new TurnoDiasDisponiblesViewModel(argTipoTurno);
            BindingContext = vm;
            // The trimmed code is passed unchanged to every page pushed from a tap.
            codSuc = argCodSuc.Trim();
        }




        void ListaDiasDisponibles_Refreshing(object sender, EventArgs e)
        {
            ListView listaDiasDisponibles = sender as ListView;
            var vm = BindingContext as TurnoDiasDisponiblesViewModel;
            // EndRefresh runs once the reload call returns and stops the pull-to-refresh spinner.
            vm.CargaDias(tipoTurno, true);
            listaDiasDisponibles.EndRefresh();
        }


        async void ListDias_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var diaItem = e.Item as Dia;
            int codPac = App.Current.GetCodPac();
            var vm = BindingContext as TurnoDiasDisponiblesViewModel;
            await vm.GetModoTipoTurno(tipoTurno);


            // Modes A and F lead to picking an hour; any other mode books directly on the tapped
            // day.
            if (vm.ModoTipoTurno == "A" ||
                vm.ModoTipoTurno == "F")
            {
                await Navigation.PushAsync(new TurnoDisponibilidadHoraria(codPac, diaItem.FechaDia, tipoTurno, vm.ModoTipoTurno,codSuc));
            }
            else
            {
                var fechaTurno = diaItem.FechaDia;
                if (vm.ModoTipoTurno == "D")
                {
                    // Mode D keeps the tapped date but takes the current clock time, so a tap at
                    // 14:05:30 books that day at 14:05:30.
                    fechaTurno = new DateTime(diaItem.FechaDia.Year, diaItem.FechaDia.Month, diaItem.FechaDia.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second);
                }
                await vm.GetModoPideReceta();
                // Only "N" goes straight to booking; any other value goes to the photo page first.
                if (vm.ModoPideReceta == "N")
                {
                    await Navigation.PushAsync(new GeneracionTurno(codPac, fechaTurno, fechaTurno, tipoTurno, codSuc));
                }
                else
                {
                    await Navigation.PushAsync(new AvisaSacarFoto(codPac, fechaTurno, fechaTurno, tipoTurno, codSuc));
                }
            }


            // Set after whichever page was pushed.
            App.Current.IsPagePushed = true;
        }
    }
}
