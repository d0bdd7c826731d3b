/*
 * Stateless helpers that each ask the service for one value and reduce failure to a neutral
 * result. The three string getters return the reply's value, or an empty string when that value is
 * null or empty or when anything throws, a null reply included. TieneFrecuenciasTipoTurno returns
 * false on an exception. Reply error codes are not inspected.
 */
using ZentaRen.Models;
using ZentaRen.Services;
using System;

using Xamarin.Forms;
using System.Threading.Tasks;


namespace ZentaRen.ViewModels
{
    public class SolicitarDomicilioViewModel
    {
  
        public async Task<string> GetUltimoDomicilioPaciente(int codPac)
        {
            try
            {
                string salida = "";
                var rta = await DependencyService.Get<ILaboratorioService>().GetUltimoDomicilioPacienteAsync(Seguridad.ServiceToken, codPac);
                if(!string.IsNullOrEmpty(rta.Valor))
                {
                    salida = rta.Valor;
                }
                return salida;
            }
            catch
            {
                return "";
            }
        }

        public async Task<string> GetTipoTurnoDomicilios()
        {
            try
            {
                string salida = "";
                var rta = await DependencyService.Get<ILaboratorioService>().GetTipoTurnoDomiciliosAsync(Seguridad.ServiceToken);
                if(!string.IsNullOrEmpty(rta.Valor))
                {
                    salida = rta.Valor;
                }
                return salida;
            }
            catch
            {
                return "";
            }
        }

        public async Task<bool> TieneFrecuenciasTipoTurno(string tipoTurno)
        {
            try
            {
                var rta = await DependencyService.Get<ILaboratorioService>().TieneFrecuenciasTipoTurnoAsync(Seguridad.ServiceToken, tipoTurno);
                // A null reply throws here and ends as false.
                return rta.TieneFrecuencias;
            }
            catch
            {
                return false;
            }
        }

        public async Task<string> GetModoPideReceta()
        {
            try
            {
                string salida = "";

                var rta = await DependencyService.Get<ILaboratorioService>().GetModoPideRecetaAsync(Seguridad.ServiceToken);
                // The turn view models fall back to "N" on failure; this one returns an empty
                // string.
                if(!string.IsNullOrEmpty(rta.ModoPideReceta))
                {
                    salida = rta.ModoPideReceta;
                }
                return salida;
            }
            catch
            {
                return "";
            }

        }





    }
}
