/*
 * Sends a password change to ILaboratorioService with the service token and reports the result as
 * a bool, showing a toast through IToast. A thrown exception returns false without a toast.
 */
using ZentaRen.Tools;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZentaRen.ViewModels
{
    public class CambiarPasswordViewModel
    {
        public async Task<bool> CambiarPassword(string usuario, string password, string passwordNuevo)
        {
            try
            {
                var serviceToken = Services.Seguridad.ServiceToken;
                var resultado = await DependencyService.Get<Services.ILaboratorioService>().CambiarPasswordAsync(serviceToken, usuario, password, passwordNuevo);

                // A code of 0 counts as success. Any nonzero code shows the same mismatch message,
                // whatever the cause.
                if (resultado.Codigo == 0)
                {
                    DependencyService.Get<IToast>().Show("La contraseña fue cambiada exitosamente.");
                    return true;
                }
                else
                {
                    DependencyService.Get<IToast>().Show("La nueva contraseña no coincide: vuélvala a escribir.");
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
