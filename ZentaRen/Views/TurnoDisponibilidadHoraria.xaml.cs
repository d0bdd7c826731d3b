/*
 * Shows the available time slots for one date and appointment type, loaded through its view model;
 * pulling to refresh reloads them, and tapping a slot opens either the appointment generation page
 * or a prescription photo prompt for that slot.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZentaRen.Models;
using ZentaRen.ViewModels;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TurnoDisponibilidadHoraria : ContentPage
    {
        private DateTime fecha;
        private string tipoTurno;

        /// <summary>
        /// codPac and codSuc are not given to the view model; they are kept only to be passed on to
        /// the next page.
        /// </summary>
        private int codPac;
        private string modoTipoTurno;
        private string codSuc;

        public TurnoDisponibilidadHoraria(int argCodPac, DateTime argFecha, string argTipoTurno, string argModoTipoTurno, string argCodSuc)
        {
            InitializeComponent();
            
            codPac = argCodPac;
            fecha = argFecha;
            tipoTurno = argTipoTurno;
            modoTipoTurno = argModoTipoTurno;
            codSuc = argCodSuc;

            BindingContext = new TurnoDisponibilidadHorariaViewModel(fecha, tipoTurno, modoTipoTurno);
        }

        private void ListaDisponibilidadHoraria_Refreshing(object sender, EventArgs e)
        {
            var listaDisponibilidadHoraria = sender as ListView;
            (BindingContext as TurnoDisponibilidadHorariaViewModel).CargaDisponibilidadHoraria(fecha, tipoTurno, true);
            // Hides the list's refreshing indicator once the reload call has returned.
            listaDisponibilidadHoraria.EndRefresh();
        }

        private async void ListHorariosDisponibles_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            HorarioDisponible horarioDisponibleItem = e.Item as HorarioDisponible;

            TurnoDisponibilidadHorariaViewModel vm = BindingContext as TurnoDisponibilidadHorariaViewModel;

            // ModoPideReceta is read only after this awaited call, on each tap.
            await vm.GetModoPideReceta();

            // Only the exact value "N" skips the photo step; any other value, null included, opens
            // the photo prompt instead.
            if (vm.ModoPideReceta == "N")
            {
                await Navigation.PushAsync(new GeneracionTurno(codPac, horarioDisponibleItem.FechaHoraDesde, horarioDisponibleItem.FechaHoraHasta, tipoTurno, codSuc));
            }
            else //Le pedimos una foto de la receta.
            {
                await Navigation.PushAsync(new AvisaSacarFoto(codPac, horarioDisponibleItem.FechaHoraDesde, horarioDisponibleItem.FechaHoraHasta, tipoTurno, codSuc));
            }

            // Set only after the push has completed.
            App.Current.IsPagePushed = true;
        }
    }
}
