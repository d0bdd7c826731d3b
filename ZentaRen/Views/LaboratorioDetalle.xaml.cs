/*
 * Shows the detail page for one branch and wires its tap targets. Either constructor builds a
 * LaboratorioDetalleViewModel as the binding context and attaches tap recognizers to the named
 * XAML elements. Phone taps strip formatting from the branch number and open a tel: URI. Map taps
 * differ by constructor: one goes to the view model, the other opens the device map app.
 */
using System;
using ZentaRen.Models;
using ZentaRen.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LaboratorioDetalle : ContentPage
    {
        /// <summary>
        /// Builds the view model from an id. Map taps here call the view model's
        /// OcultarMapaOnClicked instead of opening the map app.
        /// </summary>
        public LaboratorioDetalle(int id)
        {  
            InitializeComponent();
            BindingContext = new LaboratorioDetalleViewModel(id);
            // The lambdas capture vm, so vm.Sucursal is read at tap time, not when the page is
            // built.
            var vm = BindingContext as LaboratorioDetalleViewModel;
            //Recognizers
            lblMapa.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { vm.OcultarMapaOnClicked(); }) });
            imgMapa.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { vm.OcultarMapaOnClicked(); }) });
            imgTelefono.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { TelefonoOnClicked(vm.Sucursal.Telefono); }) });
            imgTelefono2.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { TelefonoOnClicked(vm.Sucursal.Telefono); }) });
            lblTelefono.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { TelefonoOnClicked(vm.Sucursal.Telefono); }) });
        }

        /// <summary>
        /// Builds the view model from an existing Sucursal. Map taps open the external map at that
        /// branch's coordinates.
        /// </summary>
        public LaboratorioDetalle(Sucursal sucItem)
        {
            InitializeComponent();
            BindingContext = new LaboratorioDetalleViewModel(sucItem);
            var vm = BindingContext as LaboratorioDetalleViewModel;
            //Recognizers
            lblMapa.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { IrAlMapa(vm.Sucursal.Latitud, vm.Sucursal.Longitud); }) });
            imgMapa.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { IrAlMapa(vm.Sucursal.Latitud, vm.Sucursal.Longitud); }) });
            imgTelefono.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { TelefonoOnClicked(vm.Sucursal.Telefono); }) });
            imgTelefono2.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { TelefonoOnClicked(vm.Sucursal.Telefono); }) });
            lblTelefono.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => { TelefonoOnClicked(vm.Sucursal.Telefono); }) });
        }
        /// <summary>
        /// Removes parentheses, slashes, hyphens and spaces, then prepends "+549". For example,
        /// "(0351) 123-4567" becomes "tel:+54903511234567". Any other characters pass through
        /// unchanged.
        /// </summary>
        public void TelefonoOnClicked(string telefono)
        {
            Device.OpenUri(new Uri("tel:+549" + telefono.Replace("(", "").Replace(")", "").Replace("/", "").Replace("-","").Replace(" ","")));
        }

        /// <summary>
        /// Being async void, it lets the tap handler fire and forget. An exception from
        /// Map.OpenAsync reaches no caller.
        /// </summary>
        private async void IrAlMapa(Double latitud, Double longitud)
        {

            await Map.OpenAsync(latitud, longitud, new MapLaunchOptions() { Name = "Laboratorio" });
        }
    }
}
