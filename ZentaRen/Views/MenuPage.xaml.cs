/*
 * Side-menu page whose tap handlers each turn a menu entry into a MenuItemType value and pass it
 * as an int to the root page's NavigateFromMenu. The constructor creates a MenuPageViewModel,
 * stores it on App.Current and binds the page to that same instance. Results, appointments and
 * home visit (Domicilio) check IsLoggedIn and fall back to Inicio, while labs, FAQ and password
 * change navigate directly.
 */
using ZentaRen.Models;
using ZentaRen.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZentaRen.ViewModels;

namespace ZentaRen.Views
{
    [DesignTimeVisible(false)]
    public partial class MenuPage : ContentPage
    {
        List<HomeMenuItem> menuItems;
        /// <summary>
        /// Read anew on every tap, so it tracks any replacement of Application.Current.MainPage;
        /// the as-cast gives null when that page is not a MainPage.
        /// </summary>
        MainPage RootPage { get => Application.Current.MainPage as MainPage; }
        public MenuPage()
        {

            InitializeComponent();
            // Each construction of this page replaces the view model held on App.Current, so the
            // page and App.Current keep pointing to the same object.
            App.Current.menuPageViewModel = new MenuPageViewModel();
            this.BindingContext = App.Current.menuPageViewModel;
        }
        private async void Inicio_Tapped(object sender, EventArgs e)
        {
            await RootPage.NavigateFromMenu((int)MenuItemType.Inicio);
        }

        private async void Resultados_Tapped(object sender, EventArgs e)
        {
            // Without a signed-in patient this opens Inicio (home) instead of results. The
            // appointment handlers below follow the same rule.
            var id = App.Current.IsLoggedIn()? (int)MenuItemType.Resultados : (int)MenuItemType.Inicio;
            await RootPage.NavigateFromMenu(id);
        }

        private async void Laboratorios_Tapped(object sender, EventArgs e)
        {
            // No login check here, so this entry opens for signed-out users too.
            var id = (int)MenuItemType.Laboratorios;
            await RootPage.NavigateFromMenu(id);
        }

        private async void PreguntasFrecuentes_Tapped(object sender, EventArgs e)
        {
            var id = (int)MenuItemType.PreguntasFrecuentes;
            await RootPage.NavigateFromMenu(id);
        }

        private async void TurnosConsultas_Tapped(object sender, EventArgs e)
        {
            var id = App.Current.IsLoggedIn() ? (int)MenuItemType.TurnosConsultas : (int)MenuItemType.Inicio;
            await RootPage.NavigateFromMenu(id);
        }

        private async void MisTurnos_Tapped(object sender, EventArgs e)
        {
            var id = App.Current.IsLoggedIn() ? (int)MenuItemType.MisTurnos : (int)MenuItemType.Inicio;
            await RootPage.NavigateFromMenu(id);
        }

        private async void Domicilio_Tapped(object sender, EventArgs e)
        {
            var id = App.Current.IsLoggedIn() ? (int)MenuItemType.Domicilio : (int)MenuItemType.Inicio;
            await RootPage.NavigateFromMenu(id);
        }


        private async void CambiarPassword_Tapped(object sender, EventArgs e)
        {
            // Like Laboratorios and PreguntasFrecuentes, this entry navigates whatever the login
            // state.
            var id = (int)MenuItemType.CambiarPassword;
            await RootPage.NavigateFromMenu(id);
        }

        private async void CerrarSesion_Tapped(object sender, EventArgs e)
        {
            // Logout runs before navigating, so Inicio opens with the session already ended.
            App.Current.Logout();
            var id = (int)MenuItemType.Inicio;
            await RootPage.NavigateFromMenu(id);
        }
    }
}
