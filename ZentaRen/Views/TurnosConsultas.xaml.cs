/*
 * Opens a fixed outside destination each time the user taps an element of this Xamarin.Forms page.
 * Each handler passes one hard-coded URI to Device.OpenUri, so the platform, not the app, shows a
 * chat link, phone dialer, web page, mail client or social profile. No state is shared, and every
 * handler ignores its sender and event arguments.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ZentaRen.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TurnosConsultas : ContentPage
	{
		/// <summary>
		/// InitializeComponent builds the compiled XAML layout and must run before any named
		/// element of the page is used.
		/// </summary>
		public TurnosConsultas()
		{
			InitializeComponent();
		}

        
        /// <summary>
        /// This handler and the next pass the same chat URI, so both tap targets lead to one
        /// contact.
        /// </summary>
        private void stackBtn_rgl_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://wa.me/5490000000001"));
        }

        private void stackBtn_sjb_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://wa.me/5490000000001"));
        }

        /// <summary>
        /// Each remaining chat handler differs from the others only by the number in its URI.
        /// </summary>
        private void stackBtn_tur_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://wa.me/5490000000002"));
        }
        
        private void stackBtn_cal_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://wa.me/5490000000003"));
        }

        private void stackBtn_gre_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://wa.me/5490000000004"));
        }
        
        private void stackBtn_pico_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://wa.me/5490000000005"));
        }

        private void stackBtn_sjl_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://wa.me/5490000000006"));
        }

        private void stackBtn_nov_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://wa.me/5490000000007"));
        }
        
        private void stackBtn_cov_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://wa.me/5490000000008"));
        }

        /* CONTACT */
        private void StackLlamadaTelefono_Tapped(object sender, EventArgs e)
        {
            // The tel scheme hands the number to whatever the device registers for phone links.
            Device.OpenUri(new Uri("tel:+5490000000009"));
        }
        private void StackWeb_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.zentaren.example"));
        }
        private void StackEmail_Tapped(object sender, EventArgs e)
        {
            // The mailto scheme opens the default mail app with this address as recipient.
            Device.OpenUri(new Uri("mailto:calidad@zentaren.example"));
        }

        /* SOCIAL NETWORKS */
        private void Facebook_Tapped(object sender, EventArgs e)
        {
            // Social handlers open ordinary web URLs, handled like any other web link on the
            // device.
            Device.OpenUri(new Uri("https://www.facebook.com/zentarenoratorios/"));
        }
        private void Twitter_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.twitter.com/zentaren"));
        }
        private void Instagram_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://www.instagram.com/zentaren/?hl=es-la"));
        }
    }
}
