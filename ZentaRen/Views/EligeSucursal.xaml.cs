/*
 * Code-behind for choosing a Sucursal: pull-to-refresh reloads the list through the
 * EligeSucursalViewModel set as BindingContext, and a tap awaits GetTipoTurno before pushing
 * TurnoDiasDisponibles with the CodSuc and vm.TipoTurno.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZentaRen.Models;
using ZentaRen.ViewModels;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EligeSucursal : ContentPage
    {
        public EligeSucursal()
        {
            InitializeComponent();
        }


        void ListaSucursales_Refreshing(object sender, EventArgs e)
        {
            ListView listaSucursales = sender as ListView;
            (this.BindingContext as EligeSucursalViewModel).CargaSucursales(onRefreshing: true);
            // Stops the pull-to-refresh indicator once CargaSucursales returns.
            listaSucursales.EndRefresh();

        }


        async void ListSucursales_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            Sucursal sucursalItem = e.Item as Sucursal;
            EligeSucursalViewModel vm = this.BindingContext as EligeSucursalViewModel;
            // Awaited so that vm.TipoTurno is read only after GetTipoTurno completes.
            await vm.GetTipoTurno(sucursalItem.CodSuc.Trim());

            await Navigation.PushAsync(new TurnoDiasDisponibles(sucursalItem.CodSuc, vm.TipoTurno));
            // Set only after PushAsync finishes.
            App.Current.IsPagePushed = true;
        }
    }
}
