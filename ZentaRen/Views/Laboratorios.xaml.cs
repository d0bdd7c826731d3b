/*
 * Code-behind for a list of Sucursal items. Pull-to-refresh calls CargarSucursales(true) on the
 * LaboratoriosViewModel set as BindingContext and then ends the spinner, and tapping an item
 * pushes LaboratorioDetalle for that item.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZentaRen.Models;
using ZentaRen.ViewModels;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Laboratorios : ContentPage
    {
        public Laboratorios()
        {
            InitializeComponent();
        }

        void ListaLaboratorios_Refreshing(object sender, EventArgs e)
        {
            (this.BindingContext as LaboratoriosViewModel).CargarSucursales(true);
            (sender as ListView).EndRefresh();
        }

        async void ListaLaboratorios_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            await Navigation.PushAsync(new LaboratorioDetalle(e.Item as Sucursal));
        }
    }
}
