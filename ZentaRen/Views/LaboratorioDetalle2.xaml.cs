/*
 * Code-behind for a laboratory detail page. The constructor builds the view model from the id,
 * then centres the map on the laboratory's coordinates with a one-mile radius and adds a pin
 * there. It wires taps on the map label and image to the view model's OcultarMapaOnClicked, and
 * taps on three phone elements to TelefonoOnClicked. The view model must have Laboratorio loaded
 * when its constructor returns, because the coordinates, name and address are read straight away.
 */
using System;
using ZentaRen.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LaboratorioDetalle2 : ContentPage
    {
        public LaboratorioDetalle2(int id)
        {
            InitializeComponent();
            
            BindingContext = new LaboratorioDetalleViewModel2(id);

            // The map taps capture this instance, while TelefonoOnClicked reads BindingContext
            // again each time it runs.
            var vm = BindingContext as LaboratorioDetalleViewModel2;
            MapView.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(vm.Laboratorio.Latitud, vm.Laboratorio.Longitud), Distance.FromMiles(1)));

            var pin = new Pin
            {
                Type = PinType.Place,
                Position = new Position(vm.Laboratorio.Latitud, vm.Laboratorio.Longitud),
                Label = vm.Laboratorio.Nombre.ToLowerInvariant(),
                Address = vm.Laboratorio.Direccion
            };
            MapView.Pins.Add(pin);

            lblMapa.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    vm.OcultarMapaOnClicked();
                })
            });
            imgMapa.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    vm.OcultarMapaOnClicked();
                })
            });

            imgTelefono.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    TelefonoOnClicked();
                })
            });
            imgTelefono2.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    TelefonoOnClicked();
                })
            });
            lblTelefono.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    TelefonoOnClicked();
                })
            });
        }

        /// <summary>
        /// Opens a tel: URI for the first number the laboratory lists, cleaned up as in
        /// LaboratorioDetalle, which hands the number to the platform dialer.
        /// </summary>
        public void TelefonoOnClicked()
        {
            // Only the text before the first slash is kept, so "351 456-7890 / 4561234" becomes
            // "351 456-7890 ".
            string telefono = (BindingContext as LaboratorioDetalleViewModel2).Laboratorio.Telefono.Split('/')[0];
            // Stripping the brackets, dashes and spaces turns that into "3514567890", which gives
            // the URI "tel:+5493514567890".
            Device.OpenUri(new Uri("tel:+549" + telefono.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "")));
        }
    }
}
