/*
 * Cancels the turn with the given order number through ILaboratorioService. It shows a toast with
 * the outcome and returns true only when the result reports Cancelado.
 */
using ZentaRen.Models;
using ZentaRen.Services;
using ZentaRen.Services.Entities;
using ZentaRen.Tools;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZentaRen.ViewModels
{
    public class CancelarTurnoViewModel
    {
        public async Task<bool> CancelarTurno(int nroOrden)
        {

            try
            {
                var serviceToken = Services.Seguridad.ServiceToken;
                var resultado = await DependencyService.Get<ILaboratorioService>().CancelarTurnoAsync(serviceToken, nroOrden);

                // Success is judged by the Cancelado flag alone, not by an error code.
                if (resultado.Cancelado)
                {
                    DependencyService.Get<IToast>().Show("Se ha cancelado el turno.");
                    return true;
                }
                else
                {
                    // The service's error description is appended to the failure text, so an empty
                    // description gives just the fixed sentence.
                    DependencyService.Get<IToast>().Show("No se pudo cancelar el turno. " + resultado.Error.Descripcion);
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
