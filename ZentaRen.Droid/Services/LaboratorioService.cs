/*
 * Implements ILaboratorioService on Android by turning the event-based AppMobile_WS proxy into
 * awaitable methods. Each public method puts a fresh TaskCompletionSource in its field, starts the
 * matching ws call, and awaits that source. The proxy's Completed event is wired once in the
 * constructor. Its handler parses the JSON string in e.Result into a result field and then
 * completes the source. The method returns whatever that field holds after the await, so answers
 * travel through instance state, not through the task. A failed or cancelled call faults the
 * awaited task. A malformed answer is swallowed by most parse methods, so they keep the previous
 * result; the login and password-change parsers let it fault the task instead.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZentaRen.Droid.WsLaboratorio;
using ZentaRen.Models;
using ZentaRen.Services;
using ZentaRen.Services.Entities;
using Newtonsoft.Json;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(ZentaRen.Droid.Services.LaboratorioService))]
namespace ZentaRen.Droid.Services
{

    /// <summary>
    /// Registered through the assembly attribute above with Xamarin.Forms DependencyService, whose
    /// Get returns one shared instance by default. Every caller of that instance shares the proxy,
    /// the pending sources and the result fields below.
    /// </summary>
    public class LaboratorioService: ILaboratorioService
    {

        /// <summary>
        /// Read once in the constructor from Seguridad.ServiceToken, so a later change there is not
        /// seen by this instance. GetOrdenesAsync, GetPdfUrlAsync and GetPDFAsync send this value;
        /// every other method sends the token its caller passes.
        /// </summary>
        string serviceToken;
        /// <summary>
        /// Single proxy for every operation. Its Completed events are subscribed once in the
        /// constructor, so each handler runs on every completion of its operation on this proxy.
        /// </summary>
        AppMobile_WS ws;

        /// <summary>
        /// One pending source per operation. The bool it carries is never read; only whether it
        /// completes or faults matters, and the answer is picked up from the matching result field.
        /// A second call of the same operation before the first completes replaces the field, and
        /// the next completion event resolves whichever source the field then holds.
        /// </summary>
        TaskCompletionSource<bool> loginComplete;
        TaskCompletionSource<bool> cambiarPasswordComplete;
        TaskCompletionSource<bool> GetOrdenesTaskComplete;
        TaskCompletionSource<bool> GetPdfUrlTaskComplete;
        TaskCompletionSource<bool> GetSucursalesTaskComplete;
        TaskCompletionSource<bool> GetSucursalTaskComplete;
        TaskCompletionSource<bool> GetPreguntasFrecuentesTaskComplete;
        TaskCompletionSource<bool> GetModoTipoTurnoTaskComplete;
        TaskCompletionSource<bool> GetDisponibilidadDiasTaskComplete;
        TaskCompletionSource<bool> GetDisponibilidadHorariaTaskComplete;
        TaskCompletionSource<bool> GenerarTurnoTaskComplete;
        TaskCompletionSource<bool> GetTiposDeTurnoDeSucursalTaskComplete;
        TaskCompletionSource<bool> GetModoPideRecetaTaskComplete;
        TaskCompletionSource<bool> GetMisTurnosTaskComplete;
        TaskCompletionSource<bool> GetPDFTaskComplete;
        TaskCompletionSource<bool> GetSegurosTaskComplete;
        TaskCompletionSource<bool> GetPlanesTaskComplete;
        TaskCompletionSource<bool> GetProvinciasTaskComplete;
        TaskCompletionSource<bool> GetDistritosTaskComplete;
        TaskCompletionSource<bool> GetBarriosTaskComplete;
        TaskCompletionSource<bool> GetCiudadesTaskComplete;
        TaskCompletionSource<bool> ExisteDocumentoTaskComplete;
        TaskCompletionSource<bool> AltaPacienteTaskComplete;
        TaskCompletionSource<bool> CancelarTurnoTaskComplete;
        TaskCompletionSource<bool> TieneSucursalesTaskComplete;
        TaskCompletionSource<bool> GetTipoTurnoPorDefectoTaskComplete;
        TaskCompletionSource<bool> GetUltimoDomicilioPacienteTaskComplete;
        TaskCompletionSource<bool> GetTipoTurnoDomiciliosTaskComplete;
        TaskCompletionSource<bool> TieneFrecuenciasTipoTurnoTaskComplete;

        /// <summary>
        /// Result fields are written only by the parse methods, with the service's answer, error
        /// included. On a parse failure they keep their previous value.
        /// </summary>
        ZentaRen.Models.Usuario loginRespuesta;
        /// <summary>
        /// The password change answers with a bare Error entity, which CambiarPasswordAsync returns
        /// as it is.
        /// </summary>
        ZentaRen.Services.Entities.Error cambiarPasswordRespuesta;
        /// <summary>
        /// Only the list inside RtaListadoOrdenes is kept; ParseOrdenesResult drops the rest of
        /// that wrapper.
        /// </summary>
        List<Orden> ordenes;
        RtaGetSucursales sucursales;
        RtaGetSucursal sucursal;
        RtaGetPreguntasFrecuentes preguntasFrecuentes;
        /// <summary>
        /// Plain string taken from RtaPdfUrl.Pdf, unlike pdf below, which keeps the whole RtaGetPDF
        /// answer.
        /// </summary>
        string pdfUrl;
        RtaGetModoTipoTurno modoTipoTurno;
        RtaGetDisponibilidadDias disponibilidadDias;
        RtaGetDisponibilidadHoraria disponibilidadHoraria;
        RtaGetTiposDeTurnoDeSucursal tiposDeTurnoDeSucursal;
        RtaGenerarTurno turnoGenerado;
        RtaGetModoPideReceta modoPideReceta;
        RtaGetMisTurnos misTurnos;
        RtaGetPDF pdf;
        RtaGetSeguros seguros;
        RtaGetPlanes planes;
        RtaGetProvincias provincias;
        RtaGetDistritos distritos;
        RtaGetBarrios barrios;
        RtaGetCiudades ciudades;
        RtaExisteDocumento existeDocumento;
        RtaAltaPaciente altaPaciente;
        RtaCancelarTurno cancelarTurno;
        RtaBoolean tieneSucursales;
        /// <summary>
        /// tipoTurnoPorDefecto, ultimoDomicilioPaciente and tipoTurnoDomicilios share the RtaString
        /// type, but each has its own field, so one operation's answer cannot overwrite another's.
        /// </summary>
        RtaString tipoTurnoPorDefecto;
        RtaString ultimoDomicilioPaciente;
        RtaString tipoTurnoDomicilios;
        RtaTieneFrecuenciasTipoTurno tieneFrecuenciasTipoTurno;

        /// <summary>
        /// A call whose Completed event had no handler would leave its awaiting method waiting
        /// forever. Wiring all handlers here means every public method finds its handler already
        /// attached before it can run.
        /// </summary>
        public LaboratorioService()
        {
            ws = new AppMobile_WS();
            serviceToken = Seguridad.ServiceToken;

            ws.LoginCompleted += GetLoginCompleted;
            ws.CambiarPasswordCompleted += GetCambiarPasswordCompleted;
            // ListadoOrdenes is the proxy operation behind GetOrdenesAsync, so its event feeds
            // GetOrdenesCompleted.
            ws.ListadoOrdenesCompleted += GetOrdenesCompleted;
            // PDF and GetPDF are two separate proxy operations. This event serves GetPdfUrlAsync,
            // and GetPDFCompleted further down serves GetPDFAsync.
            ws.PDFCompleted += GetPdfUrlCompleted;
            ws.GetSucursalesCompleted += GetSucursalesCompleted;
            ws.GetSucursalCompleted += GetSucursalCompleted;
            ws.GetPreguntasFrecuentesCompleted += GetPreguntasFrecuentesCompleted;
            ws.GetModoTipoTurnoCompleted += GetModoTipoTurnoCompleted;
            ws.GetDisponibilidadDiasCompleted += GetDisponibilidadDiasCompleted;
            ws.GetDisponibilidadHorariaCompleted += GetDisponibilidadHorariaCompleted;
            ws.GetTiposDeTurnoDeSucursalCompleted += GetTiposDeTurnoDeSucursalCompleted;
            ws.GenerarTurnoCompleted += GenerarTurnoCompleted;
            ws.GetModoPideRecetaCompleted += GetModoPideRecetaCompleted;
            ws.GetMisTurnosCompleted += GetMisTurnosCompleted;
            ws.GetPDFCompleted += GetPDFCompleted;
            ws.GetSegurosCompleted += GetSegurosCompleted;
            ws.GetPlanesCompleted += GetPlanesCompleted;
            ws.GetProvinciasCompleted += GetProvinciasCompleted;
            ws.GetDistritosCompleted += GetDistritosCompleted;
            ws.GetBarriosCompleted += GetBarriosCompleted;
            ws.GetCiudadesCompleted += GetCiudadesCompleted;
            ws.ExisteDocumentoCompleted += ExisteDocumentoCompleted;
            ws.AltaPacienteCompleted += AltaPacienteCompleted;
            ws.CancelarTurnoCompleted += CancelarTurnoCompleted;
            ws.TieneSucursalesCompleted += TieneSucursalesCompleted;
            ws.GetTipoTurnoPorDefectoCompleted += GetTipoTurnoPorDefectoCompleted;
            ws.GetUltimoDomicilioPacienteCompleted += GetUltimoDomicilioPacienteCompleted;
            ws.GetTipoTurnoDomiciliosCompleted += GetTipoTurnoDomiciliosCompleted;
            ws.TieneFrecuenciasTipoTurnoCompleted += TieneFrecuenciasTipoTurnoCompleted;
        }

        /// <summary>
        /// Sends the caller's token, user and password. Returns the deserialized Usuario, or faults
        /// with the exception raised when the call fails or its JSON cannot be read.
        /// </summary>
        public async Task<ZentaRen.Models.Usuario> LoginAsync(string token, string usuario, string password)
        {

            // Must be stored before the ws call starts, so that GetLoginCompleted finds this
            // source rather than a stale or null one.
            loginComplete = new TaskCompletionSource<bool>();

            // Only starts the request and returns at once; the answer arrives later through
            // ws.LoginCompleted.
            ws.LoginAsync(token, usuario, password);

            // Resumes when GetLoginCompleted sets a result or an exception; an exception set there
            // is rethrown here to the caller.
            await loginComplete.Task;

            // Read from the shared field after the await, not from the task, so it holds what
            // ParseLoginResult last stored.
            return loginRespuesta;
        }

        #region "LoginAsync"

        /// <summary>
        /// Parsing runs before the source is completed, so the awaiting LoginAsync never reads
        /// loginRespuesta before it is written.
        /// </summary>
        void GetLoginCompleted(object sender, LoginCompletedEventArgs e)
        {

            try
            {
                // When the event arrives with no pending login, a new source is made so the parse
                // still runs, but nothing awaits that source.
                loginComplete = loginComplete == null ? new TaskCompletionSource<bool>() : loginComplete;

                // Reading Result throws when the call failed or was cancelled. The catch below
                // then hands that error to the awaiting LoginAsync and leaves loginRespuesta
                // unchanged.
                ParseLoginResult(e.Result);

                // The Try form returns false instead of throwing when the source has already
                // completed.
                loginComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                // Receives both kinds of failure: a failed or cancelled call raised by reading
                // e.Result, and a JSON error thrown by ParseLoginResult.
                loginComplete?.TrySetException(ex);
            }

        }

        /// <summary>
        /// Unlike the other parse methods, this one has no try/catch or error-code filter. A
        /// malformed response throws into the handler's catch, which fails the task with it.
        /// </summary>
        void ParseLoginResult(string serviceResult)
        {
            // A JSON null gives a null loginRespuesta and a successful task, so LoginAsync then
            // returns null without throwing.
            loginRespuesta = JsonConvert.DeserializeObject<ZentaRen.Models.Usuario>(serviceResult);
        }

        #endregion
        #region "CambiarPasswordAsync"

        /// <summary>
        /// Sends the caller's token, the user, the current password and the new one. Returns the
        /// Error entity the service answers with.
        /// </summary>
        public async Task<ZentaRen.Services.Entities.Error> CambiarPasswordAsync(string token, string usuario, string password, string passwordNuevo)
        {

            cambiarPasswordComplete = new TaskCompletionSource<bool>();

            ws.CambiarPasswordAsync(token, usuario, password, passwordNuevo);

            // Faults when the call fails or the answer is not valid JSON, since
            // ParseCambiarPasswordResult has no catch of its own.
            await cambiarPasswordComplete.Task;

            return cambiarPasswordRespuesta;
        }

        /// <summary>
        /// Same sequence as the login handler: read e.Result, parse into cambiarPasswordRespuesta,
        /// then complete the source.
        /// </summary>
        void GetCambiarPasswordCompleted(object sender, CambiarPasswordCompletedEventArgs e)
        {

            try
            {
                // The field is null only when this event fires without a pending
                // CambiarPasswordAsync; the source made then has no awaiter.
                cambiarPasswordComplete = cambiarPasswordComplete == null ? new TaskCompletionSource<bool>() : cambiarPasswordComplete;

                ParseCambiarPasswordResult(e.Result);

                cambiarPasswordComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                cambiarPasswordComplete?.TrySetException(ex);
            }

        }

        void ParseCambiarPasswordResult(string serviceResult)
        {
            // A deserialization error propagates to GetCambiarPasswordCompleted and faults the
            // awaited task, while the previous answer stays in the field.
            cambiarPasswordRespuesta = JsonConvert.DeserializeObject<ZentaRen.Services.Entities.Error>(serviceResult);
        }

        #endregion
        #region "GetOrdenesAsync"

        /// <summary>
        /// Lists orders for codigoPaciente. It returns the bare list rather than the response
        /// wrapper, and takes no token because it sends serviceToken.
        /// </summary>
        public async Task<List<Orden>> GetOrdenesAsync(int codigoPaciente)
        {

            GetOrdenesTaskComplete = new TaskCompletionSource<bool>();

            ws.ListadoOrdenesAsync(serviceToken, codigoPaciente);

            await GetOrdenesTaskComplete.Task;

            // After a swallowed parse failure this is the list from the previous call, or null if
            // no call has parsed yet.
            return ordenes;
        }

        /// <summary>
        /// Only a failed or cancelled call faults this task. Reading e.Result throws here, outside
        /// the catch in ParseOrdenesResult.
        /// </summary>
        void GetOrdenesCompleted(object sender, ListadoOrdenesCompletedEventArgs e)
        {

            try
            {
                GetOrdenesTaskComplete = GetOrdenesTaskComplete == null ? new TaskCompletionSource<bool>() : GetOrdenesTaskComplete;

                ParseOrdenesResult(e.Result);

                GetOrdenesTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetOrdenesTaskComplete?.TrySetException(ex);
            }

        }

        /// <summary>
        /// Keeps the answer's list, empty when the service answered an error. Deserialization
        /// exceptions are swallowed here, so the handler still completes the task.
        /// </summary>
        void ParseOrdenesResult(string serviceResponse)
        {
            // A deserialization error and a null wrapper both end in the empty catch, leaving
            // ordenes as it was.
            try
            {
                var result = JsonConvert.DeserializeObject<RtaListadoOrdenes>(serviceResponse);
                // A null result (for example a null or empty response string) throws
                // NullReferenceException below, and the catch absorbs it.
                ordenes = result.Ordenes;
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetPdfUrl"

        /// <summary>
        /// Asks the PDF operation about order nroOrden using serviceToken. Returns only the string
        /// held in RtaPdfUrl.Pdf.
        /// </summary>
        public async Task<string> GetPdfUrlAsync(int nroOrden)
        {

            GetPdfUrlTaskComplete = new TaskCompletionSource<bool>();

            ws.PDFAsync(serviceToken, nroOrden);

            await GetPdfUrlTaskComplete.Task;

            // Null until some call has parsed. After that, a failed parse makes this return the
            // previous call's value.
            return pdfUrl;
        }

        /// <summary>
        /// A failed or cancelled call faults the task through e.Result; a parse failure does not.
        /// </summary>
        void GetPdfUrlCompleted(object sender, PDFCompletedEventArgs e)
        {

            try
            {
                GetPdfUrlTaskComplete = GetPdfUrlTaskComplete == null ? new TaskCompletionSource<bool>() : GetPdfUrlTaskComplete;

                ParsePdfUrlResult(e.Result);

                GetPdfUrlTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetPdfUrlTaskComplete?.TrySetException(ex);
            }

        }

        /// <summary>
        /// Same rule as the other parse methods: pdfUrl takes the answer, null when the service
        /// answered an error.
        /// </summary>
        void ParsePdfUrlResult(string serviceResponse)
        {
            try
            {
                // Deserialized into the wrapper, of which only the Pdf member is kept.
                var result = JsonConvert.DeserializeObject<RtaPdfUrl>(serviceResponse);
                // A null wrapper throws here, and the catch leaves pdfUrl unchanged.
                pdfUrl = result.Pdf;
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetSucursalesAsync"

        /// <summary>
        /// Sends the caller's token and returns the whole RtaGetSucursales answer, Error member
        /// included.
        /// </summary>
        public async Task<RtaGetSucursales> GetSucursalesAsync(string token)
        {

            GetSucursalesTaskComplete = new TaskCompletionSource<bool>();

            ws.GetSucursalesAsync(token);

            await GetSucursalesTaskComplete.Task;

            // Null if the very first parse failed, or a stale earlier answer if a later one
            // failed. A caller reading members without a null check throws in the first case.
            return sucursales;
        }

        /// <summary>
        /// Mirrors the other handlers: transport errors from e.Result fault the task, and JSON
        /// errors stop inside the parse method.
        /// </summary>
        void GetSucursalesCompleted(object sender, GetSucursalesCompletedEventArgs e)
        {

            try
            {
                GetSucursalesTaskComplete = GetSucursalesTaskComplete == null ? new TaskCompletionSource<bool>() : GetSucursalesTaskComplete;

                ParseGetSucursalesResult(e.Result);

                GetSucursalesTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetSucursalesTaskComplete?.TrySetException(ex);
            }

        }

        /// <summary>
        /// Stores the whole response wrapper, so callers still see its Error field.
        /// </summary>
        void ParseGetSucursalesResult(string serviceResponse)
        {
            try
            {
                // Stores the wrapper directly, so a JSON null sets sucursales to null instead of
                // throwing as ParseOrdenesResult would.
                sucursales = JsonConvert.DeserializeObject<RtaGetSucursales>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetSucursalAsync"

        /// <summary>
        /// Fetches the single entry for codSuc with the caller's token and returns the whole
        /// RtaGetSucursal answer.
        /// </summary>
        public async Task<RtaGetSucursal> GetSucursalAsync(string token, string codSuc)
        {

            GetSucursalTaskComplete = new TaskCompletionSource<bool>();

            ws.GetSucursalAsync(token, codSuc);

            await GetSucursalTaskComplete.Task;

            // Shared field. Overlapping calls with different codSuc values can each read whichever
            // answer was parsed last.
            return sucursal;
        }

        /// <summary>
        /// Completes GetSucursalTaskComplete only after ParseGetSucursalResult has written
        /// sucursal.
        /// </summary>
        void GetSucursalCompleted(object sender, GetSucursalCompletedEventArgs e)
        {

            try
            {
                GetSucursalTaskComplete = GetSucursalTaskComplete == null ? new TaskCompletionSource<bool>() : GetSucursalTaskComplete;

                ParseGetSucursalResult(e.Result);

                GetSucursalTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetSucursalTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetSucursalResult(string serviceResponse)
        {
            try
            {
                // On failure the catch leaves sucursal holding the answer for an earlier codSuc.
                sucursal = JsonConvert.DeserializeObject<RtaGetSucursal>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetPreguntasFrecuentesAsync"

        /// <summary>
        /// Takes only the caller's token and returns the whole RtaGetPreguntasFrecuentes answer.
        /// </summary>
        public async Task<RtaGetPreguntasFrecuentes> GetPreguntasFrecuentesAsync(string token)
        {

            GetPreguntasFrecuentesTaskComplete = new TaskCompletionSource<bool>();

            ws.GetPreguntasFrecuentesAsync(token);

            await GetPreguntasFrecuentesTaskComplete.Task;

            return preguntasFrecuentes;
        }

        /// <summary>
        /// A failed or cancelled call is passed to the awaiting method as an exception from
        /// e.Result.
        /// </summary>
        void GetPreguntasFrecuentesCompleted(object sender, GetPreguntasFrecuentesCompletedEventArgs e)
        {

            try
            {
                GetPreguntasFrecuentesTaskComplete = GetPreguntasFrecuentesTaskComplete == null ? new TaskCompletionSource<bool>() : GetPreguntasFrecuentesTaskComplete;

                ParseGetPreguntasFrecuentesResult(e.Result);

                GetPreguntasFrecuentesTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetPreguntasFrecuentesTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetPreguntasFrecuentesResult(string serviceResponse)
        {
            try
            {
                // A malformed answer is swallowed, so the awaiting method returns the previous
                // preguntasFrecuentes.
                preguntasFrecuentes = JsonConvert.DeserializeObject<RtaGetPreguntasFrecuentes>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetModoTipoTurnoAsync"

        /// <summary>
        /// Sends the caller's token and codSuc and returns RtaGetModoTipoTurno for that codSuc.
        /// </summary>
        public async Task<RtaGetModoTipoTurno> GetModoTipoTurnoAsync(string token, string codSuc)
        {

            GetModoTipoTurnoTaskComplete = new TaskCompletionSource<bool>();

            ws.GetModoTipoTurnoAsync(token, codSuc);

            await GetModoTipoTurnoTaskComplete.Task;

            return modoTipoTurno;
        }

        /// <summary>
        /// Runs for every GetModoTipoTurno completion, whether or not a call is awaiting.
        /// </summary>
        void GetModoTipoTurnoCompleted(object sender, GetModoTipoTurnoCompletedEventArgs e)
        {

            try
            {
                GetModoTipoTurnoTaskComplete = GetModoTipoTurnoTaskComplete == null ? new TaskCompletionSource<bool>() : GetModoTipoTurnoTaskComplete;

                ParseGetModoTipoTurnoResult(e.Result);

                GetModoTipoTurnoTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetModoTipoTurnoTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetModoTipoTurnoResult(string serviceResponse)
        {
            try
            {
                // Keeps the earlier modoTipoTurno when deserialization fails.
                modoTipoTurno = JsonConvert.DeserializeObject<RtaGetModoTipoTurno>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetDisponibilidadDiasAsync"

        /// <summary>
        /// Sends the caller's token and tipoTurno and returns the RtaGetDisponibilidadDias answer.
        /// </summary>
        public async Task<RtaGetDisponibilidadDias> GetDisponibilidadDiasAsync(string token, string tipoTurno)
        {

            GetDisponibilidadDiasTaskComplete = new TaskCompletionSource<bool>();

            ws.GetDisponibilidadDiasAsync(token, tipoTurno);

            await GetDisponibilidadDiasTaskComplete.Task;

            return disponibilidadDias;
        }

        /// <summary>
        /// Parses first, then completes the source, so the returned field is already current when
        /// the await resumes.
        /// </summary>
        void GetDisponibilidadDiasCompleted(object sender, GetDisponibilidadDiasCompletedEventArgs e)
        {

            try
            {
                GetDisponibilidadDiasTaskComplete = GetDisponibilidadDiasTaskComplete == null ? new TaskCompletionSource<bool>() : GetDisponibilidadDiasTaskComplete;

                ParseGetDisponibilidadDiasResult(e.Result);

                GetDisponibilidadDiasTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetDisponibilidadDiasTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetDisponibilidadDiasResult(string serviceResponse)
        {
            try
            {
                // On failure the catch keeps the answer of the previous tipoTurno.
                disponibilidadDias = JsonConvert.DeserializeObject<RtaGetDisponibilidadDias>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetDisponibilidadHorariaAsync"

        /// <summary>
        /// Sends token, fecha and tipoTurno in that order. The DateTime goes to the proxy
        /// unchanged, so its serialization is left to the proxy.
        /// </summary>
        public async Task<RtaGetDisponibilidadHoraria> GetDisponibilidadHorariaAsync(string token, DateTime fecha, string tipoTurno)
        {

            GetDisponibilidadHorariaTaskComplete = new TaskCompletionSource<bool>();

            ws.GetDisponibilidadHorariaAsync(token, fecha, tipoTurno);

            await GetDisponibilidadHorariaTaskComplete.Task;

            return disponibilidadHoraria;
        }

        /// <summary>
        /// As in the other handlers, an error reading e.Result goes to TrySetException, not to the
        /// parse method's catch.
        /// </summary>
        void GetDisponibilidadHorariaCompleted(object sender, GetDisponibilidadHorariaCompletedEventArgs e)
        {

            try
            {
                GetDisponibilidadHorariaTaskComplete = GetDisponibilidadHorariaTaskComplete == null ? new TaskCompletionSource<bool>() : GetDisponibilidadHorariaTaskComplete;

                ParseGetDisponibilidadHorariaResult(e.Result);

                GetDisponibilidadHorariaTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetDisponibilidadHorariaTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetDisponibilidadHorariaResult(string serviceResponse)
        {
            try
            {
                // A swallowed failure leaves disponibilidadHoraria from an earlier fecha or
                // tipoTurno.
                disponibilidadHoraria = JsonConvert.DeserializeObject<RtaGetDisponibilidadHoraria>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetTiposDeTurnoDeSucursalAsync"

        /// <summary>
        /// Sends the caller's token and codSuc and returns the whole RtaGetTiposDeTurnoDeSucursal
        /// answer.
        /// </summary>
        public async Task<RtaGetTiposDeTurnoDeSucursal> GetTiposDeTurnoDeSucursalAsync(string token, string codSuc)
        {

            GetTiposDeTurnoDeSucursalTaskComplete = new TaskCompletionSource<bool>();

            ws.GetTiposDeTurnoDeSucursalAsync(token, codSuc);

            await GetTiposDeTurnoDeSucursalTaskComplete.Task;

            return tiposDeTurnoDeSucursal;
        }

        /// <summary>
        /// A completion that arrives while no call is pending still updates tiposDeTurnoDeSucursal.
        /// </summary>
        void GetTiposDeTurnoDeSucursalCompleted(object sender, GetTiposDeTurnoDeSucursalCompletedEventArgs e)
        {

            try
            {
                GetTiposDeTurnoDeSucursalTaskComplete = GetTiposDeTurnoDeSucursalTaskComplete == null ? new TaskCompletionSource<bool>() : GetTiposDeTurnoDeSucursalTaskComplete;

                ParseGetTiposDeTurnoDeSucursalResult(e.Result);

                GetTiposDeTurnoDeSucursalTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetTiposDeTurnoDeSucursalTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetTiposDeTurnoDeSucursalResult(string serviceResponse)
        {
            try
            {
                // Deserialization errors are absorbed here and the previous value is kept.
                tiposDeTurnoDeSucursal = JsonConvert.DeserializeObject<RtaGetTiposDeTurnoDeSucursal>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GenerarTurnoAsync"

        /// <summary>
        /// Copies the attachments into proxy Adjunto objects, then passes all sixteen arguments in
        /// their declared order, with the array in place of the list.
        /// </summary>
        public async Task<RtaGenerarTurno> GenerarTurnoAsync(string token, int codPac, DateTime fecha, string tipoTurno, List<ZentaRen.Services.Entities.Adjunto> adjuntos, string direccion, string codCiudad, string codProvincia, string codDistrito, string codBarrio, string codigoPostal, string codOri, string observaciones, string codSuc, string telefono, string celular)
        {

            // A null adjuntos throws at adjuntos.Count on the next line. That faults the returned
            // task before any request is sent, and leaves this source pending.
            GenerarTurnoTaskComplete = new TaskCompletionSource<bool>();

            // Sized from adjuntos.Count. With two attachments the array has length 2 and the loop
            // fills slots 0 and 1; an empty list sends a zero-length array.
            var arrAdjuntos = new WsLaboratorio.Adjunto[adjuntos.Count];
            int i = 0;
            foreach (var item in adjuntos)
            {
                // Only Foto, Tipo and Extension are carried over to the proxy type.
                var itm = new WsLaboratorio.Adjunto();
                itm.Foto = item.Foto;
                itm.Tipo = item.Tipo;
                itm.Extension = item.Extension;
                arrAdjuntos[i] = itm;
                i++;
            }

            // The string arguments are positional, so swapping two of them still compiles and
            // sends each value in the other's slot.
            ws.GenerarTurnoAsync(token, codPac, fecha, tipoTurno, arrAdjuntos, direccion, codCiudad, codProvincia, codDistrito, codBarrio, codigoPostal, codOri, observaciones, codSuc, telefono, celular);

            await GenerarTurnoTaskComplete.Task;

            // Holds whatever ParseGenerarTurnoResult stored, including the answer of an earlier
            // turn if this parse failed.
            return turnoGenerado;
        }

        /// <summary>
        /// A transport failure surfaces as an exception from GenerarTurnoAsync, not as an Error
        /// inside RtaGenerarTurno.
        /// </summary>
        void GenerarTurnoCompleted(object sender, GenerarTurnoCompletedEventArgs e)
        {

            try
            {
                GenerarTurnoTaskComplete = GenerarTurnoTaskComplete == null ? new TaskCompletionSource<bool>() : GenerarTurnoTaskComplete;

                ParseGenerarTurnoResult(e.Result);

                GenerarTurnoTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GenerarTurnoTaskComplete?.TrySetException(ex);
            }

        }

        /// <summary>
        /// A turn rejected by the service comes back with its Error, as the caller checks.
        /// </summary>
        void ParseGenerarTurnoResult(string serviceResponse)
        {
            try
            {
                // A deserialization error is swallowed, and turnoGenerado keeps its previous
                // value.
                turnoGenerado = JsonConvert.DeserializeObject<RtaGenerarTurno>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetModoPideRecetaAsync"

        /// <summary>
        /// Takes only the caller's token and returns the whole RtaGetModoPideReceta answer.
        /// </summary>
        public async Task<RtaGetModoPideReceta> GetModoPideRecetaAsync(string token)
        {

            GetModoPideRecetaTaskComplete = new TaskCompletionSource<bool>();

            ws.GetModoPideRecetaAsync(token);

            await GetModoPideRecetaTaskComplete.Task;

            return modoPideReceta;
        }

        /// <summary>
        /// Completes GetModoPideRecetaTaskComplete after parsing, or faults it when e.Result
        /// throws.
        /// </summary>
        void GetModoPideRecetaCompleted(object sender, GetModoPideRecetaCompletedEventArgs e)
        {

            try
            {
                GetModoPideRecetaTaskComplete = GetModoPideRecetaTaskComplete == null ? new TaskCompletionSource<bool>() : GetModoPideRecetaTaskComplete;

                ParseGetModoPideRecetaResult(e.Result);

                GetModoPideRecetaTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetModoPideRecetaTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetModoPideRecetaResult(string serviceResponse)
        {
            try
            {
                // The empty catch keeps the previous modoPideReceta on malformed JSON.
                modoPideReceta = JsonConvert.DeserializeObject<RtaGetModoPideReceta>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetMisTurnosAsync"

        /// <summary>
        /// Sends the caller's token and codPac and returns the RtaGetMisTurnos answer for that
        /// codPac.
        /// </summary>
        public async Task<RtaGetMisTurnos> GetMisTurnosAsync(string token, int codPac)
        {

            GetMisTurnosTaskComplete = new TaskCompletionSource<bool>();

            ws.GetMisTurnosAsync(token, codPac);

            await GetMisTurnosTaskComplete.Task;

            // Shared field. After a swallowed failure it may hold the answer for a different
            // codPac from an earlier call.
            return misTurnos;
        }

        /// <summary>
        /// An error reading e.Result goes to the catch and faults the awaited task.
        /// </summary>
        void GetMisTurnosCompleted(object sender, GetMisTurnosCompletedEventArgs e)
        {

            try
            {
                GetMisTurnosTaskComplete = GetMisTurnosTaskComplete == null ? new TaskCompletionSource<bool>() : GetMisTurnosTaskComplete;

                ParseGetMisTurnosResult(e.Result);

                GetMisTurnosTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetMisTurnosTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetMisTurnosResult(string serviceResponse)
        {
            try
            {
                // Malformed JSON leaves misTurnos unchanged.
                misTurnos = JsonConvert.DeserializeObject<RtaGetMisTurnos>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetPDFAsync"

        /// <summary>
        /// Its token parameter is not sent: the request uses serviceToken, like GetPdfUrlAsync, and
        /// the whole RtaGetPDF answer comes back.
        /// </summary>
        public async Task<RtaGetPDF> GetPDFAsync(string token, int nroOrden)
        {

            GetPDFTaskComplete = new TaskCompletionSource<bool>();

            ws.GetPDFAsync(serviceToken, nroOrden);

            await GetPDFTaskComplete.Task;

            return pdf;
        }

        /// <summary>
        /// Handles GetPDFCompleted, which is separate from PDFCompleted handled by
        /// GetPdfUrlCompleted.
        /// </summary>
        void GetPDFCompleted(object sender, GetPDFCompletedEventArgs e)
        {

            try
            {
                GetPDFTaskComplete = GetPDFTaskComplete == null ? new TaskCompletionSource<bool>() : GetPDFTaskComplete;

                ParseGetPDFResult(e.Result);

                GetPDFTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetPDFTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetPDFResult(string serviceResponse)
        {
            try
            {
                // A failure keeps the pdf answer of the previous nroOrden.
                pdf = JsonConvert.DeserializeObject<RtaGetPDF>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetSegurosAsync"

        /// <summary>
        /// Takes only the caller's token and returns the whole RtaGetSeguros answer.
        /// </summary>
        public async Task<RtaGetSeguros> GetSegurosAsync(string token)
        {

            GetSegurosTaskComplete = new TaskCompletionSource<bool>();

            ws.GetSegurosAsync(token);

            await GetSegurosTaskComplete.Task;

            return seguros;
        }

        /// <summary>
        /// Parses into seguros, then completes the source; a failed call faults it instead.
        /// </summary>
        void GetSegurosCompleted(object sender, GetSegurosCompletedEventArgs e)
        {

            try
            {
                GetSegurosTaskComplete = GetSegurosTaskComplete == null ? new TaskCompletionSource<bool>() : GetSegurosTaskComplete;

                ParseGetSegurosResult(e.Result);

                GetSegurosTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetSegurosTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetSegurosResult(string serviceResponse)
        {
            try
            {
                // A deserialization error is swallowed and seguros keeps its last value.
                seguros = JsonConvert.DeserializeObject<RtaGetSeguros>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetPlanesAsync"

        /// <summary>
        /// Sends the caller's token and codSeg and returns the RtaGetPlanes answer for that codSeg.
        /// </summary>
        public async Task<RtaGetPlanes> GetPlanesAsync(string token, string codSeg)
        {

            GetPlanesTaskComplete = new TaskCompletionSource<bool>();

            ws.GetPlanesAsync(token, codSeg);

            await GetPlanesTaskComplete.Task;

            return planes;
        }

        /// <summary>
        /// Same flow as the other handlers: e.Result, parse, TrySetResult, with TrySetException on
        /// a thrown error.
        /// </summary>
        void GetPlanesCompleted(object sender, GetPlanesCompletedEventArgs e)
        {

            try
            {
                GetPlanesTaskComplete = GetPlanesTaskComplete == null ? new TaskCompletionSource<bool>() : GetPlanesTaskComplete;

                ParseGetPlanesResult(e.Result);

                GetPlanesTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetPlanesTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetPlanesResult(string serviceResponse)
        {
            try
            {
                // On failure planes can still hold the plans of an earlier codSeg.
                planes = JsonConvert.DeserializeObject<RtaGetPlanes>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetProvinciasAsync"

        /// <summary>
        /// Takes only the caller's token and returns the whole RtaGetProvincias answer.
        /// </summary>
        public async Task<RtaGetProvincias> GetProvinciasAsync(string token)
        {

            GetProvinciasTaskComplete = new TaskCompletionSource<bool>();

            ws.GetProvinciasAsync(token);

            await GetProvinciasTaskComplete.Task;

            return provincias;
        }

        /// <summary>
        /// Completes GetProvinciasTaskComplete once provincias is written.
        /// </summary>
        void GetProvinciasCompleted(object sender, GetProvinciasCompletedEventArgs e)
        {

            try
            {
                GetProvinciasTaskComplete = GetProvinciasTaskComplete == null ? new TaskCompletionSource<bool>() : GetProvinciasTaskComplete;

                ParseGetProvinciasResult(e.Result);

                GetProvinciasTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetProvinciasTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetProvinciasResult(string serviceResponse)
        {
            try
            {
                // Malformed JSON is absorbed, and the previous provincias is returned.
                provincias = JsonConvert.DeserializeObject<RtaGetProvincias>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetDistritosAsync"

        /// <summary>
        /// Sends only the caller's token; no province code goes with this request.
        /// </summary>
        public async Task<RtaGetDistritos> GetDistritosAsync(string token)
        {

            GetDistritosTaskComplete = new TaskCompletionSource<bool>();

            ws.GetDistritosAsync(token);

            await GetDistritosTaskComplete.Task;

            return distritos;
        }

        /// <summary>
        /// A failed or cancelled call faults the awaited task via e.Result.
        /// </summary>
        void GetDistritosCompleted(object sender, GetDistritosCompletedEventArgs e)
        {

            try
            {
                GetDistritosTaskComplete = GetDistritosTaskComplete == null ? new TaskCompletionSource<bool>() : GetDistritosTaskComplete;

                ParseGetDistritosResult(e.Result);

                GetDistritosTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetDistritosTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetDistritosResult(string serviceResponse)
        {
            try
            {
                // The empty catch keeps the earlier distritos on failure.
                distritos = JsonConvert.DeserializeObject<RtaGetDistritos>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetBarriosAsync"

        /// <summary>
        /// Sends only the caller's token and returns the whole RtaGetBarrios answer.
        /// </summary>
        public async Task<RtaGetBarrios> GetBarriosAsync(string token)
        {

            GetBarriosTaskComplete = new TaskCompletionSource<bool>();

            ws.GetBarriosAsync(token);

            await GetBarriosTaskComplete.Task;

            return barrios;
        }

        /// <summary>
        /// Parses before completing, so barrios is current when GetBarriosAsync resumes.
        /// </summary>
        void GetBarriosCompleted(object sender, GetBarriosCompletedEventArgs e)
        {

            try
            {
                GetBarriosTaskComplete = GetBarriosTaskComplete == null ? new TaskCompletionSource<bool>() : GetBarriosTaskComplete;

                ParseGetBarriosResult(e.Result);

                GetBarriosTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetBarriosTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetBarriosResult(string serviceResponse)
        {
            try
            {
                // A deserialization failure leaves barrios unchanged.
                barrios = JsonConvert.DeserializeObject<RtaGetBarrios>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetCiudadesAsync"

        /// <summary>
        /// Sends token, codProv and codDis in that order and returns the matching RtaGetCiudades
        /// answer.
        /// </summary>
        public async Task<RtaGetCiudades> GetCiudadesAsync(string token, string codProv, string codDis)
        {

            GetCiudadesTaskComplete = new TaskCompletionSource<bool>();

            ws.GetCiudadesAsync(token, codProv, codDis);

            await GetCiudadesTaskComplete.Task;

            return ciudades;
        }

        /// <summary>
        /// Transport errors fault the task, and parse errors stay inside ParseGetCiudadesResult.
        /// </summary>
        void GetCiudadesCompleted(object sender, GetCiudadesCompletedEventArgs e)
        {

            try
            {
                GetCiudadesTaskComplete = GetCiudadesTaskComplete == null ? new TaskCompletionSource<bool>() : GetCiudadesTaskComplete;

                ParseGetCiudadesResult(e.Result);

                GetCiudadesTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetCiudadesTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetCiudadesResult(string serviceResponse)
        {
            try
            {
                // On failure ciudades may hold the cities of an earlier codProv and codDis pair.
                ciudades = JsonConvert.DeserializeObject<RtaGetCiudades>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "ExisteDocumentoAsync"

        /// <summary>
        /// Sends the caller's token, tipoDoc and documento and returns the whole RtaExisteDocumento
        /// answer.
        /// </summary>
        public async Task<RtaExisteDocumento> ExisteDocumentoAsync(string token, string tipoDoc, string documento)
        {

            ExisteDocumentoTaskComplete = new TaskCompletionSource<bool>();

            ws.ExisteDocumentoAsync(token, tipoDoc, documento);

            await ExisteDocumentoTaskComplete.Task;

            return existeDocumento;
        }

        /// <summary>
        /// Completes ExisteDocumentoTaskComplete after existeDocumento is written, or faults it.
        /// </summary>
        void ExisteDocumentoCompleted(object sender, ExisteDocumentoCompletedEventArgs e)
        {

            try
            {
                ExisteDocumentoTaskComplete = ExisteDocumentoTaskComplete == null ? new TaskCompletionSource<bool>() : ExisteDocumentoTaskComplete;

                ParseExisteDocumentoResult(e.Result);

                ExisteDocumentoTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                ExisteDocumentoTaskComplete?.TrySetException(ex);
            }

        }

        void ParseExisteDocumentoResult(string serviceResponse)
        {
            try
            {
                // A swallowed failure returns the answer for a previously checked documento.
                existeDocumento = JsonConvert.DeserializeObject<RtaExisteDocumento>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "AltaPacienteAsync"

        /// <summary>
        /// Copies the entity field by field into the proxy's DatosPaciente, sends it with the
        /// caller's token, and returns RtaAltaPaciente.
        /// </summary>
        public async Task<RtaAltaPaciente> AltaPacienteAsync(string token, ZentaRen.Services.Entities.DatosPaciente datosPaciente)
        {

            AltaPacienteTaskComplete = new TaskCompletionSource<bool>();

            // Only the members assigned below reach the service; a member of the entity left out
            // of this list is not sent. A null datosPaciente throws on the first copy, before any
            // request.
            var datos = new WsLaboratorio.DatosPaciente();
            datos.Apellido = datosPaciente.Apellido;
            datos.CodCiu = datosPaciente.CodCiu;
            datos.CodigoPostal = datosPaciente.CodigoPostal;
            datos.CodPlan = datosPaciente.CodPlan;
            datos.CodProvincia = datosPaciente.CodProvincia;
            datos.CodSeguro = datosPaciente.CodSeguro;
            datos.Direccion = datosPaciente.Direccion;
            datos.Documento = datosPaciente.Documento;
            datos.Email = datosPaciente.Email;
            datos.FechaNacimiento = datosPaciente.FechaNacimiento;
            datos.GrupoPoblacional = datosPaciente.GrupoPoblacional;
            datos.Nombre = datosPaciente.Nombre;
            datos.NumeroCarnet = datosPaciente.NumeroCarnet;
            datos.PasswordWeb = datosPaciente.PasswordWeb;
            datos.SegundoApellido = datosPaciente.SegundoApellido;
            datos.SegundoNombre = datosPaciente.SegundoNombre;
            datos.Sexo = datosPaciente.Sexo;
            datos.Telefono = datosPaciente.Telefono;
            datos.TipoDocumento = datosPaciente.TipoDocumento;
            datos.Titulo = datosPaciente.Titulo;
            datos.UsuarioWeb = datosPaciente.UsuarioWeb;

            // The request starts only after every member is copied, so the proxy object is
            // complete when it is sent.
            ws.AltaPacienteAsync(token, datos);

            await AltaPacienteTaskComplete.Task;

            return altaPaciente;
        }

        /// <summary>
        /// An error from e.Result faults AltaPacienteAsync. A parse error does not, and the
        /// previous altaPaciente is returned instead.
        /// </summary>
        void AltaPacienteCompleted(object sender, AltaPacienteCompletedEventArgs e)
        {

            try
            {
                AltaPacienteTaskComplete = AltaPacienteTaskComplete == null ? new TaskCompletionSource<bool>() : AltaPacienteTaskComplete;

                ParseAltaPacienteResult(e.Result);

                AltaPacienteTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                AltaPacienteTaskComplete?.TrySetException(ex);
            }

        }

        void ParseAltaPacienteResult(string serviceResponse)
        {
            try
            {
                // The empty catch keeps the earlier altaPaciente when the JSON cannot be read.
                altaPaciente = JsonConvert.DeserializeObject<RtaAltaPaciente>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "CancelarTurnoAsync"

        /// <summary>
        /// Sends the caller's token with nroOrden, unlike GetPdfUrlAsync and GetPDFAsync, which
        /// send serviceToken with their nroOrden.
        /// </summary>
        public async Task<RtaCancelarTurno> CancelarTurnoAsync(string token, int nroOrden)
        {

            CancelarTurnoTaskComplete = new TaskCompletionSource<bool>();

            ws.CancelarTurnoAsync(token, nroOrden);

            await CancelarTurnoTaskComplete.Task;

            return cancelarTurno;
        }

        /// <summary>
        /// Completes CancelarTurnoTaskComplete after parsing, or faults it on a failed call.
        /// </summary>
        void CancelarTurnoCompleted(object sender, CancelarTurnoCompletedEventArgs e)
        {

            try
            {
                CancelarTurnoTaskComplete = CancelarTurnoTaskComplete == null ? new TaskCompletionSource<bool>() : CancelarTurnoTaskComplete;

                ParseCancelarTurnoResult(e.Result);

                CancelarTurnoTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                CancelarTurnoTaskComplete?.TrySetException(ex);
            }

        }

        void ParseCancelarTurnoResult(string serviceResponse)
        {
            try
            {
                // A swallowed failure returns the cancelarTurno answer of an earlier nroOrden.
                cancelarTurno = JsonConvert.DeserializeObject<RtaCancelarTurno>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "TieneSucursalesAsync"

        /// <summary>
        /// Takes only the caller's token and returns the RtaBoolean wrapper rather than a plain
        /// bool.
        /// </summary>
        public async Task<RtaBoolean> TieneSucursalesAsync(string token)
        {

            TieneSucursalesTaskComplete = new TaskCompletionSource<bool>();

            ws.TieneSucursalesAsync(token);

            await TieneSucursalesTaskComplete.Task;

            return tieneSucursales;
        }

        /// <summary>
        /// As elsewhere, the null check only matters when no TieneSucursalesAsync call is pending.
        /// </summary>
        void TieneSucursalesCompleted(object sender, TieneSucursalesCompletedEventArgs e)
        {

            try
            {
                TieneSucursalesTaskComplete = TieneSucursalesTaskComplete == null ? new TaskCompletionSource<bool>() : TieneSucursalesTaskComplete;

                ParseTieneSucursalesResult(e.Result);

                TieneSucursalesTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                TieneSucursalesTaskComplete?.TrySetException(ex);
            }

        }

        void ParseTieneSucursalesResult(string serviceResponse)
        {
            try
            {
                // On failure tieneSucursales keeps its previous value, or stays null if no call
                // has parsed yet.
                tieneSucursales = JsonConvert.DeserializeObject<RtaBoolean>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetTipoTurnoPorDefectoAsync"

        /// <summary>
        /// Takes only the caller's token and returns the RtaString answer in its own field.
        /// </summary>
        public async Task<RtaString> GetTipoTurnoPorDefectoAsync(string token)
        {

            GetTipoTurnoPorDefectoTaskComplete = new TaskCompletionSource<bool>();

            ws.GetTipoTurnoPorDefectoAsync(token);

            await GetTipoTurnoPorDefectoTaskComplete.Task;

            return tipoTurnoPorDefecto;
        }

        /// <summary>
        /// Parses into tipoTurnoPorDefecto, then completes the source.
        /// </summary>
        void GetTipoTurnoPorDefectoCompleted(object sender, GetTipoTurnoPorDefectoCompletedEventArgs e)
        {

            try
            {
                GetTipoTurnoPorDefectoTaskComplete = GetTipoTurnoPorDefectoTaskComplete == null ? new TaskCompletionSource<bool>() : GetTipoTurnoPorDefectoTaskComplete;

                ParseGetTipoTurnoPorDefectoResult(e.Result);

                GetTipoTurnoPorDefectoTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetTipoTurnoPorDefectoTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetTipoTurnoPorDefectoResult(string serviceResponse)
        {
            try
            {
                // Malformed JSON leaves tipoTurnoPorDefecto unchanged.
                tipoTurnoPorDefecto = JsonConvert.DeserializeObject<RtaString>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetUltimoDomicilioPacienteAsync"

        /// <summary>
        /// Sends the caller's token and codPac and returns the RtaString answer for that codPac.
        /// </summary>
        public async Task<RtaString> GetUltimoDomicilioPacienteAsync(string token, int codPac)
        {

            GetUltimoDomicilioPacienteTaskComplete = new TaskCompletionSource<bool>();

            ws.GetUltimoDomicilioPacienteAsync(token, codPac);

            await GetUltimoDomicilioPacienteTaskComplete.Task;

            return ultimoDomicilioPaciente;
        }

        /// <summary>
        /// An error from e.Result faults the awaited task; parse errors are swallowed in the parse
        /// method.
        /// </summary>
        void GetUltimoDomicilioPacienteCompleted(object sender, GetUltimoDomicilioPacienteCompletedEventArgs e)
        {

            try
            {
                GetUltimoDomicilioPacienteTaskComplete = GetUltimoDomicilioPacienteTaskComplete == null ? new TaskCompletionSource<bool>() : GetUltimoDomicilioPacienteTaskComplete;

                ParseGetUltimoDomicilioPacienteResult(e.Result);

                GetUltimoDomicilioPacienteTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetUltimoDomicilioPacienteTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetUltimoDomicilioPacienteResult(string serviceResponse)
        {
            try
            {
                // A failure keeps the answer of an earlier codPac.
                ultimoDomicilioPaciente = JsonConvert.DeserializeObject<RtaString>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "GetTipoTurnoDomiciliosAsync"

        /// <summary>
        /// Takes only the caller's token and returns its own RtaString field, separate from the
        /// other two RtaString operations.
        /// </summary>
        public async Task<RtaString> GetTipoTurnoDomiciliosAsync(string token)
        {

            GetTipoTurnoDomiciliosTaskComplete = new TaskCompletionSource<bool>();

            ws.GetTipoTurnoDomiciliosAsync(token);

            await GetTipoTurnoDomiciliosTaskComplete.Task;

            return tipoTurnoDomicilios;
        }

        /// <summary>
        /// Completes GetTipoTurnoDomiciliosTaskComplete after tipoTurnoDomicilios is written.
        /// </summary>
        void GetTipoTurnoDomiciliosCompleted(object sender, GetTipoTurnoDomiciliosCompletedEventArgs e)
        {

            try
            {
                GetTipoTurnoDomiciliosTaskComplete = GetTipoTurnoDomiciliosTaskComplete == null ? new TaskCompletionSource<bool>() : GetTipoTurnoDomiciliosTaskComplete;

                ParseGetTipoTurnoDomiciliosResult(e.Result);

                GetTipoTurnoDomiciliosTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                GetTipoTurnoDomiciliosTaskComplete?.TrySetException(ex);
            }

        }

        void ParseGetTipoTurnoDomiciliosResult(string serviceResponse)
        {
            try
            {
                // The empty catch keeps the earlier tipoTurnoDomicilios on failure.
                tipoTurnoDomicilios = JsonConvert.DeserializeObject<RtaString>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
        #region "TieneFrecuenciasTipoTurnoAsync"

        /// <summary>
        /// Sends the caller's token and tipoTurno and returns the whole
        /// RtaTieneFrecuenciasTipoTurno answer.
        /// </summary>
        public async Task<RtaTieneFrecuenciasTipoTurno> TieneFrecuenciasTipoTurnoAsync(string token, string tipoTurno)
        {

            TieneFrecuenciasTipoTurnoTaskComplete = new TaskCompletionSource<bool>();

            ws.TieneFrecuenciasTipoTurnoAsync(token, tipoTurno);

            await TieneFrecuenciasTipoTurnoTaskComplete.Task;

            return tieneFrecuenciasTipoTurno;
        }

        /// <summary>
        /// Same flow as the other handlers: read e.Result, parse, then TrySetResult, or
        /// TrySetException on a thrown error.
        /// </summary>
        void TieneFrecuenciasTipoTurnoCompleted(object sender, TieneFrecuenciasTipoTurnoCompletedEventArgs e)
        {

            try
            {
                TieneFrecuenciasTipoTurnoTaskComplete = TieneFrecuenciasTipoTurnoTaskComplete == null ? new TaskCompletionSource<bool>() : TieneFrecuenciasTipoTurnoTaskComplete;

                ParseTieneFrecuenciasTipoTurnoResult(e.Result);

                TieneFrecuenciasTipoTurnoTaskComplete?.TrySetResult(true);
            }
            catch (Exception ex)
            {
                TieneFrecuenciasTipoTurnoTaskComplete?.TrySetException(ex);
            }

        }

        void ParseTieneFrecuenciasTipoTurnoResult(string serviceResponse)
        {
            try
            {
                // A deserialization error is absorbed, and the answer for an earlier tipoTurno
                // stays in the field.
                tieneFrecuenciasTipoTurno = JsonConvert.DeserializeObject<RtaTieneFrecuenciasTipoTurno>(serviceResponse);
            }
            catch (Exception e)
            {

            }
        }

        #endregion
    }
}
