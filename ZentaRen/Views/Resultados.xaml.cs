/*
 * Code-behind for a page listing orders: pull-to-refresh reloads them through the
 * ResultadosViewModel using the value from App.Current.GetCodPac(), and tapping an order or its
 * controls asks the view model for that order's PDF by NroOrden. A response counts as failed only
 * when it carries an Error whose Codigo is nonzero, and failures or unusable orders are reported
 * with a toast. Only the list item tap opens the returned PDF, in a PdfViewer page, with the
 * spinner state toggled around the request.
 */
using ZentaRen.Models;
using ZentaRen.Services;
using ZentaRen.Services.Entities;
using ZentaRen.Tools;
using ZentaRen.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZentaRen.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Resultados : ContentPage
    {
        public Resultados()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reloads the orders for the GetCodPac value, passing true as the second argument, then
        /// ends the ListView's refresh indicator.
        /// </summary>
        private void ListaOrdenes_Refreshing(object sender, EventArgs e)
        {
            var codPac = App.Current.GetCodPac();
            var lvResultados = sender as ListView;
            (BindingContext as ResultadosViewModel).CargarOrdenes(codPac,true);
            lvResultados.EndRefresh();
        }
        private async void DownloadPdf_Tapped(object sender, TappedEventArgs args)
        {
            var viewModel = BindingContext as ResultadosViewModel;
            
            var orden = (Orden)args.Parameter;

            try
            {
                // A null parameter or an NroOrden of zero or below skips the request and shows the
                // generic toast.
                if (orden != null && orden?.NroOrden > 0)
                {
                    var rta = await viewModel.GetPdfAsync(orden.NroOrden);
                    // This handler only fetches the PDF and shows nothing on success; a nonzero
                    // Codigo such as 404 is shown in the toast as "Error 404".
                    if ((rta.Error != null && rta.Error.Codigo != 0))
                    {
                        DependencyService.Get<IToast>().Show("No se pueden descargar los resultados, contacte al administrador del sistema. Error " + rta.Error.Codigo.ToString()); 
                    }
                }
                else
                {
                    DependencyService.Get<IToast>().Show("No se puede descargar la orden, contacte al administrador del sistema");
                }
            }
            catch (Exception)
            {
                // Any exception from the fetch is reduced to the same generic toast, so its
                // details do not reach the user.
                DependencyService.Get<IToast>().Show("No se puede descargar la orden, contacte al administrador del sistema");
            }
        }

        private async void Resultados_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            var orden = (Orden)e.Item;
            var viewModel = BindingContext as ResultadosViewModel;
            // The spinner is set with (false, true) before the request, and each exit path below
            // resets it with (false).
            viewModel.ChangeSpinnerState(false,true);

            try
            {
                if (orden != null && orden?.NroOrden > 0)
                {
                    var rta = await viewModel.GetPdfAsync(orden.NroOrden);
                    // Success means either no Error object or an Error with Codigo 0.
                    if (rta.Error == null || rta.Error.Codigo == 0)
                    {
                        viewModel.ChangeSpinnerState(false);
                        await Navigation.PushAsync(new PdfViewer(rta.Pdf));
                        // Returning here skips the spinner reset below, which was already done
                        // before navigating.
                        return;
                    }
                    else
                    {
                        DependencyService.Get<IToast>().Show("No se pueden descargar los resultados, contacte al administrador del sistema. Error " + rta.Error.Codigo);
                    }
                }
                else
                {
                    DependencyService.Get<IToast>().Show("No se puede descargar la orden, contacte al administrador del sistema.");
                }

                viewModel.ChangeSpinnerState(false);
            }
            catch (Exception)
            {
                // Resetting the spinner first keeps a failed request from leaving it active.
                viewModel.ChangeSpinnerState(false);
                DependencyService.Get<IToast>().Show("Error. No se puede descargar la orden, contacte al administrador del sistema");
            }
            return;
        }
        private async void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            var viewModel = BindingContext as ResultadosViewModel;
            viewModel.ChangeSpinnerState(false, true);

            var listView = lstResultados;
            // The order comes from the list's current selection rather than from the tapped image,
            // and a null selection falls through to the else branch.
            var orden = listView.SelectedItem as Orden;
            var ordenD = (Orden)((Image)sender).GestureRecognizers;

            try
            {
                if (orden != null && orden?.NroOrden > 0)
                {
                    var rta = await viewModel.GetPdfAsync(orden.NroOrden);
                    if (rta.Error != null && rta.Error.Codigo != 0)
                    {
                        DependencyService.Get<IToast>().Show("No se pueden descargar los resultados, contacte al administrador del sistema. Error " + rta.Error.Codigo);
                    }
                }
                else
                {
                    DependencyService.Get<IToast>().Show("No se puede descargar la orden, contacte al administrador del sistema");
                }
            }
            catch (Exception)
            {
                DependencyService.Get<IToast>().Show("No se puede descargar la orden, contacte al administrador del sistema");
            }

        }
    }
}
