/*
 * Contract for the remote laboratory back end: login and password change, orders and result PDFs,
 * branches, FAQs, appointment types, day and hour availability, booking and cancelling
 * appointments, address catalogues and patient registration. Every method is asynchronous. Most
 * calls take a token string first and return an Rta-prefixed response type. LoginAsync instead
 * returns a Usuario carrying its own Error, CambiarPasswordAsync returns an Error directly, and
 * GetOrdenesAsync and GetPdfUrlAsync take no token.
 */
using ZentaRen.Models;
using ZentaRen.Services.Entities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZentaRen.Services
{
    public interface ILaboratorioService
    {
        Task<Usuario> LoginAsync(string token, string usuario, string password);
        Task<Error> CambiarPasswordAsync(string token, string usuario, string password, string passwordNuevo);
        Task<List<Orden>> GetOrdenesAsync(int codigoPaciente);
        Task<string> GetPdfUrlAsync(int nroOrden);
        Task<RtaGetSucursales> GetSucursalesAsync(string token);
        Task<RtaGetSucursal> GetSucursalAsync(string token, string codSuc);
        Task<RtaGetPreguntasFrecuentes> GetPreguntasFrecuentesAsync(string token);
        Task<RtaGetModoTipoTurno> GetModoTipoTurnoAsync(string token, string tipoTurno);
        Task<RtaGetDisponibilidadDias> GetDisponibilidadDiasAsync(string token, string tipoTurno);
        Task<RtaGetDisponibilidadHoraria> GetDisponibilidadHorariaAsync(string token, DateTime fecha, string tipoTurno);
        /// <summary>
        /// Books an appointment in one call from the patient code, date, type, attachments, address
        /// parts and codes, observations, branch and two phone numbers. Many of these are adjacent
        /// string parameters, so swapping two of them still compiles and only shows up in the data
        /// sent.
        /// </summary>
        Task<RtaGenerarTurno> GenerarTurnoAsync(string token, int codPac, DateTime fecha, string tipoTurno, List<Adjunto> adjuntos, string direccion, string codCiudad, string codProvincia, string codDistrito, string codBarrio, string codigoPostal, string codOri, string observaciones, string codSuc, string telefono, string celular);
        Task<RtaGetTiposDeTurnoDeSucursal> GetTiposDeTurnoDeSucursalAsync(string token, string codSuc);
        Task<RtaGetModoPideReceta> GetModoPideRecetaAsync(string token);
        Task<RtaGetMisTurnos> GetMisTurnosAsync(string token, int codPac);        
        Task<RtaGetPDF> GetPDFAsync(string token, int nroOrden);
        Task<RtaGetSeguros> GetSegurosAsync(string token);
        Task<RtaGetPlanes> GetPlanesAsync(string token, string codSeg);
        Task<RtaGetProvincias> GetProvinciasAsync(string token);
        Task<RtaGetDistritos> GetDistritosAsync(string token);
        Task<RtaGetBarrios> GetBarriosAsync(string token);
        Task<RtaGetCiudades> GetCiudadesAsync(string token, string codProv, string codDis);
        Task<RtaExisteDocumento> ExisteDocumentoAsync(string token, string tipoDoc, string documento);
        Task<RtaAltaPaciente> AltaPacienteAsync(string token, DatosPaciente datosPaciente);
        Task<RtaCancelarTurno> CancelarTurnoAsync(string token, int nroOrden);
        Task<RtaBoolean> TieneSucursalesAsync(string token);
        Task<RtaString> GetTipoTurnoPorDefectoAsync(string token);
        Task<RtaString> GetUltimoDomicilioPacienteAsync(string token, int codPac);
        Task<RtaString> GetTipoTurnoDomiciliosAsync(string token);
        Task<RtaTieneFrecuenciasTipoTurno> TieneFrecuenciasTipoTurnoAsync(string token, string tipoTurno);
    }
}
