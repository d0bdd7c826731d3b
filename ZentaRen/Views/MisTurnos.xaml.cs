/*
 * Code-behind for a page whose data comes from the MisTurnosViewModel in its BindingContext,
 * reloaded with CargaMisTurnos(true) when the page appears or the list is pulled to refresh. A row
 * button pushes a CancelarTurno page for that row's MiTurno.
 */
using ZentaRen.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MisTurnos : ContentPage
    {
        MainPage RootPage => Application.Current.MainPage as MainPage;
        public MisTurnos()
        {
            InitializeComponent();
        }



        protected override async void OnAppearing()
        {
            base.OnAppearing();
            MisTurnosViewModel vm = this.BindingContext as MisTurnosViewModel;

            vm.CargaMisTurnos(true);
        }

        private void ListaMisTurnos_Refreshing(object sender, EventArgs e)
        {

            ListView listaMisTurnos = sender as ListView;
            MisTurnosViewModel vm = this.BindingContext as MisTurnosViewModel;


            vm.CargaMisTurnos(true);

            // Hides the pull-to-refresh indicator as soon as CargaMisTurnos returns.
            listaMisTurnos.EndRefresh();

        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
            // CommandParameter carries the row's MiTurno; both casts throw if the sender or
            // parameter has another type.
            Models.MiTurno SelectedTurno = (Models.MiTurno)((Xamarin.Forms.Button)sender).CommandParameter;

            int NroOrdenSeleccionado = SelectedTurno.NroOrden;
            // CancelarTurno gets the order number and the whole MiTurno.
            await Navigation.PushAsync(new CancelarTurno(NroOrdenSeleccionado, SelectedTurno));
        }




    }
}
