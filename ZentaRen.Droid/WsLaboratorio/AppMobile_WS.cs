/*
 * Calls the lab's SOAP service from Android through WCF. AppMobile_WSSoap is the channel contract:
 * each operation posts its own Action and returns the reply as a string. AppMobile_WS builds one
 * channel at construction, using a basic HTTP binding and an address taken from an environment
 * variable or the default. It exposes every operation as a method that returns at once and later
 * raises that operation's Completed event. Each of these methods goes through Llamar, which awaits
 * the channel task, keeps either its string or its exception, and passes both to an event-args
 * type derived from ResultadoCompletedEventArgs, whose Result getter throws when an error was
 * kept.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.Threading.Tasks;

namespace ZentaRen.Droid.WsLaboratorio
{
    /// <summary>
    /// SOAP 1.1 contract of the lab's web service AppMobile_WS: every operation answers a JSON string.
    /// </summary>
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "AppMobile_WSSoap")]
    [XmlSerializerFormat]
    public interface AppMobile_WSSoap
    {
        /// <summary>
        /// Action must equal the SOAPAction the server expects for the operation, and ReplyAction
        /// "*" accepts a reply carrying any action. Parameter names become the XML element names in
        /// the request body, so renaming one changes what the server receives.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/Login", ReplyAction = "*")]
        Task<string> LoginAsync(string token, string usuario, string password);

        [OperationContract(Action = "http://tempuri.org/CambiarPassword", ReplyAction = "*")]
        Task<string> CambiarPasswordAsync(string token, string usuario, string password, string passwordNuevo);

        [OperationContract(Action = "http://tempuri.org/ListadoOrdenes", ReplyAction = "*")]
        Task<string> ListadoOrdenesAsync(string token, int codPac);

        /// <summary>
        /// PDF and GetPDF are separate server operations with identical parameters; each posts its
        /// own Action, so they cannot stand in for each other on the wire.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/PDF", ReplyAction = "*")]
        Task<string> PDFAsync(string token, int nroOrden);

        [OperationContract(Action = "http://tempuri.org/GetSucursales", ReplyAction = "*")]
        Task<string> GetSucursalesAsync(string token);

        [OperationContract(Action = "http://tempuri.org/GetSucursal", ReplyAction = "*")]
        Task<string> GetSucursalAsync(string token, string codSuc);

        [OperationContract(Action = "http://tempuri.org/GetPreguntasFrecuentes", ReplyAction = "*")]
        Task<string> GetPreguntasFrecuentesAsync(string token);

        [OperationContract(Action = "http://tempuri.org/GetModoTipoTurno", ReplyAction = "*")]
        Task<string> GetModoTipoTurnoAsync(string token, string tipoTurno);

        [OperationContract(Action = "http://tempuri.org/GetDisponibilidadDias", ReplyAction = "*")]
        Task<string> GetDisponibilidadDiasAsync(string token, string tipoTurno);

        /// <summary>
        /// XmlSerializer writes fecha with an offset, a Z, or no zone depending on its
        /// DateTime.Kind, and the server reads it as written.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GetDisponibilidadHoraria", ReplyAction = "*")]
        Task<string> GetDisponibilidadHorariaAsync(string token, System.DateTime fecha, string tipoTurno);

        [OperationContract(Action = "http://tempuri.org/GetTiposDeTurnoDeSucursal", ReplyAction = "*")]
        Task<string> GetTiposDeTurnoDeSucursalAsync(string token, string codSuc);

        /// <summary>
        /// Sixteen parameters, each sent under its own name; the Adjunto array is written element
        /// by element with each Foto as base64 text, which grows bytes by a third, so 300 KB of
        /// photo becomes about 400 KB in the request.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GenerarTurno", ReplyAction = "*")]
        Task<string> GenerarTurnoAsync(string token, int codPac, System.DateTime fecha, string tipoTurno, Adjunto[] adjuntos, string direccion, string codCiudad, string codProvincia, string codDistrito, string codBarrio, string codigoPostal, string codOri, string observaciones, string codSuc, string telefono, string celular);

        [OperationContract(Action = "http://tempuri.org/GetModoPideReceta", ReplyAction = "*")]
        Task<string> GetModoPideRecetaAsync(string token);

        [OperationContract(Action = "http://tempuri.org/GetMisTurnos", ReplyAction = "*")]
        Task<string> GetMisTurnosAsync(string token, int codPac);

        [OperationContract(Action = "http://tempuri.org/GetPDF", ReplyAction = "*")]
        Task<string> GetPDFAsync(string token, int nroOrden);

        [OperationContract(Action = "http://tempuri.org/GetSeguros", ReplyAction = "*")]
        Task<string> GetSegurosAsync(string token);

        [OperationContract(Action = "http://tempuri.org/GetPlanes", ReplyAction = "*")]
        Task<string> GetPlanesAsync(string token, string codSeg);

        [OperationContract(Action = "http://tempuri.org/GetProvincias", ReplyAction = "*")]
        Task<string> GetProvinciasAsync(string token);

        [OperationContract(Action = "http://tempuri.org/GetDistritos", ReplyAction = "*")]
        Task<string> GetDistritosAsync(string token);

        [OperationContract(Action = "http://tempuri.org/GetBarrios", ReplyAction = "*")]
        Task<string> GetBarriosAsync(string token);

        /// <summary>
        /// Unlike GetProvincias, GetDistritos and GetBarrios, which send only the token, this
        /// operation also sends two codes.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/GetCiudades", ReplyAction = "*")]
        Task<string> GetCiudadesAsync(string token, string codProv, string codDis);

        [OperationContract(Action = "http://tempuri.org/ExisteDocumento", ReplyAction = "*")]
        Task<string> ExisteDocumentoAsync(string token, string tipoDoc, string documento);

        /// <summary>
        /// DatosPaciente goes through XmlSerializer, so its public read-write members become child
        /// elements of the datos element.
        /// </summary>
        [OperationContract(Action = "http://tempuri.org/AltaPaciente", ReplyAction = "*")]
        Task<string> AltaPacienteAsync(string token, DatosPaciente datos);

        [OperationContract(Action = "http://tempuri.org/CancelarTurno", ReplyAction = "*")]
        Task<string> CancelarTurnoAsync(string token, int nroOrden);

        [OperationContract(Action = "http://tempuri.org/TieneSucursales", ReplyAction = "*")]
        Task<string> TieneSucursalesAsync(string token);

        [OperationContract(Action = "http://tempuri.org/GetTipoTurnoPorDefecto", ReplyAction = "*")]
        Task<string> GetTipoTurnoPorDefectoAsync(string token);

        [OperationContract(Action = "http://tempuri.org/GetUltimoDomicilioPaciente", ReplyAction = "*")]
        Task<string> GetUltimoDomicilioPacienteAsync(string token, int codPac);

        [OperationContract(Action = "http://tempuri.org/GetTipoTurnoDomicilios", ReplyAction = "*")]
        Task<string> GetTipoTurnoDomiciliosAsync(string token);

        [OperationContract(Action = "http://tempuri.org/TieneFrecuenciasTipoTurno", ReplyAction = "*")]
        Task<string> TieneFrecuenciasTipoTurnoAsync(string token, string tipoTurno);
    }

    /// <summary>
    /// Event-based client of AppMobile_WS: XxxAsync starts the call and XxxCompleted reports it.
    /// The address comes from the setting ZENTAREN_WS_URL.
    /// </summary>
    public partial class AppMobile_WS
    {
        /// <summary>
        /// A public const is compiled into any assembly that reads it; the constructor uses this
        /// value only when the environment variable is unset or empty.
        /// </summary>
        public const string UrlPorDefecto = "http://127.0.0.1:5080/AppMobile_WS.asmx";

        /// <summary>
        /// The single channel that every operation of this instance goes through; nothing replaces
        /// it after the constructor.
        /// </summary>
        readonly AppMobile_WSSoap canal;

        /// <summary>
        /// The address is read once per instance, so a later change to the environment variable
        /// affects only clients created afterwards.
        /// </summary>
        public AppMobile_WS()
        {
            // IsNullOrEmpty does not treat a value made only of spaces as empty, so such a value
            // is passed to EndpointAddress as it is.
            string url = Environment.GetEnvironmentVariable("ZENTAREN_WS_URL");
            // Raises the default 65,536-byte cap on received messages, so a reply of, say, 200 KB
            // is accepted instead of failing. With its default security mode this binding accepts
            // only http addresses, so an https address is rejected.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            // Only the proxy from CreateChannel is kept; it is never opened explicitly, so WCF
            // opens it on the first call.
            canal = new ChannelFactory<AppMobile_WSSoap>(binding, new EndpointAddress(string.IsNullOrEmpty(url) ? UrlPorDefecto : url)).CreateChannel();
        }

        /// <summary>
        /// Runs one call and hands its answer, or its error, to the operation's Completed event.
        /// </summary>
        async void Llamar(Func<Task<string>> llamada, Action<string, Exception> completado)
        {
            // Both values start null, and error is set only on failure; a null resultado with no
            // error means the service itself answered null.
            string resultado = null;
            Exception error = null;
            try
            {
                // Invoking llamada inside the try catches an exception thrown while starting the
                // call as well as a faulted task. After the await, execution resumes on the
                // caller's synchronization context when one was present.
                resultado = await llamada();
            }
            catch (Exception ex)
            {
                // Any exception, including WCF communication, timeout and fault exceptions,
                // becomes the event's Error instead of propagating to the caller.
                error = ex;
            }
            // Called outside the try, so an exception thrown by an event handler is not caught
            // here and reported as a second completion.
            completado(resultado, error);
        }

        /// <summary>
        /// Each operation pairs an event with a starter method; a handler must be attached before
        /// the reply arrives, because the null-conditional Invoke drops the result when no one is
        /// listening.
        /// </summary>
        public event EventHandler<LoginCompletedEventArgs> LoginCompleted;
        /// <summary>
        /// Returns as soon as the request has started. Concurrent calls raise the same event with a
        /// null UserState, so handlers cannot tell which request a given answer belongs to.
        /// </summary>
        public void LoginAsync(string token, string usuario, string password) => Llamar(() => canal.LoginAsync(token, usuario, password), (r, e) => LoginCompleted?.Invoke(this, new LoginCompletedEventArgs(r, e)));

        public event EventHandler<CambiarPasswordCompletedEventArgs> CambiarPasswordCompleted;
        public void CambiarPasswordAsync(string token, string usuario, string password, string passwordNuevo) => Llamar(() => canal.CambiarPasswordAsync(token, usuario, password, passwordNuevo), (r, e) => CambiarPasswordCompleted?.Invoke(this, new CambiarPasswordCompletedEventArgs(r, e)));

        public event EventHandler<ListadoOrdenesCompletedEventArgs> ListadoOrdenesCompleted;
        public void ListadoOrdenesAsync(string token, int codPac) => Llamar(() => canal.ListadoOrdenesAsync(token, codPac), (r, e) => ListadoOrdenesCompleted?.Invoke(this, new ListadoOrdenesCompletedEventArgs(r, e)));

        public event EventHandler<PDFCompletedEventArgs> PDFCompleted;
        public void PDFAsync(string token, int nroOrden) => Llamar(() => canal.PDFAsync(token, nroOrden), (r, e) => PDFCompleted?.Invoke(this, new PDFCompletedEventArgs(r, e)));

        public event EventHandler<GetSucursalesCompletedEventArgs> GetSucursalesCompleted;
        /// <summary>
        /// Every call of a starter posts a new request, even while one for the same operation is
        /// still pending; nothing queues them or removes duplicates.
        /// </summary>
        public void GetSucursalesAsync(string token) => Llamar(() => canal.GetSucursalesAsync(token), (r, e) => GetSucursalesCompleted?.Invoke(this, new GetSucursalesCompletedEventArgs(r, e)));

        public event EventHandler<GetSucursalCompletedEventArgs> GetSucursalCompleted;
        public void GetSucursalAsync(string token, string codSuc) => Llamar(() => canal.GetSucursalAsync(token, codSuc), (r, e) => GetSucursalCompleted?.Invoke(this, new GetSucursalCompletedEventArgs(r, e)));

        public event EventHandler<GetPreguntasFrecuentesCompletedEventArgs> GetPreguntasFrecuentesCompleted;
        public void GetPreguntasFrecuentesAsync(string token) => Llamar(() => canal.GetPreguntasFrecuentesAsync(token), (r, e) => GetPreguntasFrecuentesCompleted?.Invoke(this, new GetPreguntasFrecuentesCompletedEventArgs(r, e)));

        public event EventHandler<GetModoTipoTurnoCompletedEventArgs> GetModoTipoTurnoCompleted;
        public void GetModoTipoTurnoAsync(string token, string tipoTurno) => Llamar(() => canal.GetModoTipoTurnoAsync(token, tipoTurno), (r, e) => GetModoTipoTurnoCompleted?.Invoke(this, new GetModoTipoTurnoCompletedEventArgs(r, e)));

        public event EventHandler<GetDisponibilidadDiasCompletedEventArgs> GetDisponibilidadDiasCompleted;
        public void GetDisponibilidadDiasAsync(string token, string tipoTurno) => Llamar(() => canal.GetDisponibilidadDiasAsync(token, tipoTurno), (r, e) => GetDisponibilidadDiasCompleted?.Invoke(this, new GetDisponibilidadDiasCompletedEventArgs(r, e)));

        public event EventHandler<GetDisponibilidadHorariaCompletedEventArgs> GetDisponibilidadHorariaCompleted;
        /// <summary>
        /// fecha is forwarded unchanged, keeping the Kind that decides how it is serialized.
        /// </summary>
        public void GetDisponibilidadHorariaAsync(string token, System.DateTime fecha, string tipoTurno) => Llamar(() => canal.GetDisponibilidadHorariaAsync(token, fecha, tipoTurno), (r, e) => GetDisponibilidadHorariaCompleted?.Invoke(this, new GetDisponibilidadHorariaCompletedEventArgs(r, e)));

        public event EventHandler<GetTiposDeTurnoDeSucursalCompletedEventArgs> GetTiposDeTurnoDeSucursalCompleted;
        public void GetTiposDeTurnoDeSucursalAsync(string token, string codSuc) => Llamar(() => canal.GetTiposDeTurnoDeSucursalAsync(token, codSuc), (r, e) => GetTiposDeTurnoDeSucursalCompleted?.Invoke(this, new GetTiposDeTurnoDeSucursalCompletedEventArgs(r, e)));

        public event EventHandler<GenerarTurnoCompletedEventArgs> GenerarTurnoCompleted;
        /// <summary>
        /// Arguments are forwarded by position, so swapping two string arguments still compiles but
        /// sends each value under the other's element name.
        /// </summary>
        public void GenerarTurnoAsync(string token, int codPac, System.DateTime fecha, string tipoTurno, Adjunto[] adjuntos, string direccion, string codCiudad, string codProvincia, string codDistrito, string codBarrio, string codigoPostal, string codOri, string observaciones, string codSuc, string telefono, string celular) => Llamar(() => canal.GenerarTurnoAsync(token, codPac, fecha, tipoTurno, adjuntos, direccion, codCiudad, codProvincia, codDistrito, codBarrio, codigoPostal, codOri, observaciones, codSuc, telefono, celular), (r, e) => GenerarTurnoCompleted?.Invoke(this, new GenerarTurnoCompletedEventArgs(r, e)));

        public event EventHandler<GetModoPideRecetaCompletedEventArgs> GetModoPideRecetaCompleted;
        public void GetModoPideRecetaAsync(string token) => Llamar(() => canal.GetModoPideRecetaAsync(token), (r, e) => GetModoPideRecetaCompleted?.Invoke(this, new GetModoPideRecetaCompletedEventArgs(r, e)));

        public event EventHandler<GetMisTurnosCompletedEventArgs> GetMisTurnosCompleted;
        public void GetMisTurnosAsync(string token, int codPac) => Llamar(() => canal.GetMisTurnosAsync(token, codPac), (r, e) => GetMisTurnosCompleted?.Invoke(this, new GetMisTurnosCompletedEventArgs(r, e)));

        public event EventHandler<GetPDFCompletedEventArgs> GetPDFCompleted;
        public void GetPDFAsync(string token, int nroOrden) => Llamar(() => canal.GetPDFAsync(token, nroOrden), (r, e) => GetPDFCompleted?.Invoke(this, new GetPDFCompletedEventArgs(r, e)));

        public event EventHandler<GetSegurosCompletedEventArgs> GetSegurosCompleted;
        public void GetSegurosAsync(string token) => Llamar(() => canal.GetSegurosAsync(token), (r, e) => GetSegurosCompleted?.Invoke(this, new GetSegurosCompletedEventArgs(r, e)));

        public event EventHandler<GetPlanesCompletedEventArgs> GetPlanesCompleted;
        public void GetPlanesAsync(string token, string codSeg) => Llamar(() => canal.GetPlanesAsync(token, codSeg), (r, e) => GetPlanesCompleted?.Invoke(this, new GetPlanesCompletedEventArgs(r, e)));

        public event EventHandler<GetProvinciasCompletedEventArgs> GetProvinciasCompleted;
        public void GetProvinciasAsync(string token) => Llamar(() => canal.GetProvinciasAsync(token), (r, e) => GetProvinciasCompleted?.Invoke(this, new GetProvinciasCompletedEventArgs(r, e)));

        public event EventHandler<GetDistritosCompletedEventArgs> GetDistritosCompleted;
        public void GetDistritosAsync(string token) => Llamar(() => canal.GetDistritosAsync(token), (r, e) => GetDistritosCompleted?.Invoke(this, new GetDistritosCompletedEventArgs(r, e)));

        public event EventHandler<GetBarriosCompletedEventArgs> GetBarriosCompleted;
        public void GetBarriosAsync(string token) => Llamar(() => canal.GetBarriosAsync(token), (r, e) => GetBarriosCompleted?.Invoke(this, new GetBarriosCompletedEventArgs(r, e)));

        public event EventHandler<GetCiudadesCompletedEventArgs> GetCiudadesCompleted;
        public void GetCiudadesAsync(string token, string codProv, string codDis) => Llamar(() => canal.GetCiudadesAsync(token, codProv, codDis), (r, e) => GetCiudadesCompleted?.Invoke(this, new GetCiudadesCompletedEventArgs(r, e)));

        public event EventHandler<ExisteDocumentoCompletedEventArgs> ExisteDocumentoCompleted;
        public void ExisteDocumentoAsync(string token, string tipoDoc, string documento) => Llamar(() => canal.ExisteDocumentoAsync(token, tipoDoc, documento), (r, e) => ExisteDocumentoCompleted?.Invoke(this, new ExisteDocumentoCompletedEventArgs(r, e)));

        public event EventHandler<AltaPacienteCompletedEventArgs> AltaPacienteCompleted;
        public void AltaPacienteAsync(string token, DatosPaciente datos) => Llamar(() => canal.AltaPacienteAsync(token, datos), (r, e) => AltaPacienteCompleted?.Invoke(this, new AltaPacienteCompletedEventArgs(r, e)));

        public event EventHandler<CancelarTurnoCompletedEventArgs> CancelarTurnoCompleted;
        public void CancelarTurnoAsync(string token, int nroOrden) => Llamar(() => canal.CancelarTurnoAsync(token, nroOrden), (r, e) => CancelarTurnoCompleted?.Invoke(this, new CancelarTurnoCompletedEventArgs(r, e)));

        public event EventHandler<TieneSucursalesCompletedEventArgs> TieneSucursalesCompleted;
        public void TieneSucursalesAsync(string token) => Llamar(() => canal.TieneSucursalesAsync(token), (r, e) => TieneSucursalesCompleted?.Invoke(this, new TieneSucursalesCompletedEventArgs(r, e)));

        public event EventHandler<GetTipoTurnoPorDefectoCompletedEventArgs> GetTipoTurnoPorDefectoCompleted;
        public void GetTipoTurnoPorDefectoAsync(string token) => Llamar(() => canal.GetTipoTurnoPorDefectoAsync(token), (r, e) => GetTipoTurnoPorDefectoCompleted?.Invoke(this, new GetTipoTurnoPorDefectoCompletedEventArgs(r, e)));

        public event EventHandler<GetUltimoDomicilioPacienteCompletedEventArgs> GetUltimoDomicilioPacienteCompleted;
        public void GetUltimoDomicilioPacienteAsync(string token, int codPac) => Llamar(() => canal.GetUltimoDomicilioPacienteAsync(token, codPac), (r, e) => GetUltimoDomicilioPacienteCompleted?.Invoke(this, new GetUltimoDomicilioPacienteCompletedEventArgs(r, e)));

        public event EventHandler<GetTipoTurnoDomiciliosCompletedEventArgs> GetTipoTurnoDomiciliosCompleted;
        public void GetTipoTurnoDomiciliosAsync(string token) => Llamar(() => canal.GetTipoTurnoDomiciliosAsync(token), (r, e) => GetTipoTurnoDomiciliosCompleted?.Invoke(this, new GetTipoTurnoDomiciliosCompletedEventArgs(r, e)));

        public event EventHandler<TieneFrecuenciasTipoTurnoCompletedEventArgs> TieneFrecuenciasTipoTurnoCompleted;
        /// <summary>
        /// As with every starter, a failure such as an unreachable address arrives as the event's
        /// Error and is never thrown from this method.
        /// </summary>
        public void TieneFrecuenciasTipoTurnoAsync(string token, string tipoTurno) => Llamar(() => canal.TieneFrecuenciasTipoTurnoAsync(token, tipoTurno), (r, e) => TieneFrecuenciasTipoTurnoCompleted?.Invoke(this, new TieneFrecuenciasTipoTurnoCompletedEventArgs(r, e)));
    }

    /// <summary>
    /// Result is the string the service answered; reading it throws the call's error.
    /// </summary>
    public class ResultadoCompletedEventArgs : AsyncCompletedEventArgs
    {
        readonly string result;

        /// <summary>
        /// Passes cancelled as false and userState as null, because these calls are never cancelled
        /// and carry no per-request state.
        /// </summary>
        public ResultadoCompletedEventArgs(string result, Exception error) : base(error, false, null)
        {
            this.result = result;
        }

        public string Result
        {
            get
            {
                // Throws a TargetInvocationException whose InnerException is the kept error, so
                // handlers should check Error before reading Result; with no error the string is
                // returned, and it may be null.
                RaiseExceptionIfNecessary();
                return result;
            }
        }
    }

    /// <summary>
    /// Each subclass only forwards to the base constructor; the distinct types give every
    /// operation's event its own handler signature, while Result and Error behave the same for all
    /// of them.
    /// </summary>
    public class LoginCompletedEventArgs : ResultadoCompletedEventArgs { public LoginCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class CambiarPasswordCompletedEventArgs : ResultadoCompletedEventArgs { public CambiarPasswordCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class ListadoOrdenesCompletedEventArgs : ResultadoCompletedEventArgs { public ListadoOrdenesCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class PDFCompletedEventArgs : ResultadoCompletedEventArgs { public PDFCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetSucursalesCompletedEventArgs : ResultadoCompletedEventArgs { public GetSucursalesCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetSucursalCompletedEventArgs : ResultadoCompletedEventArgs { public GetSucursalCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetPreguntasFrecuentesCompletedEventArgs : ResultadoCompletedEventArgs { public GetPreguntasFrecuentesCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetModoTipoTurnoCompletedEventArgs : ResultadoCompletedEventArgs { public GetModoTipoTurnoCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetDisponibilidadDiasCompletedEventArgs : ResultadoCompletedEventArgs { public GetDisponibilidadDiasCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetDisponibilidadHorariaCompletedEventArgs : ResultadoCompletedEventArgs { public GetDisponibilidadHorariaCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetTiposDeTurnoDeSucursalCompletedEventArgs : ResultadoCompletedEventArgs { public GetTiposDeTurnoDeSucursalCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GenerarTurnoCompletedEventArgs : ResultadoCompletedEventArgs { public GenerarTurnoCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetModoPideRecetaCompletedEventArgs : ResultadoCompletedEventArgs { public GetModoPideRecetaCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetMisTurnosCompletedEventArgs : ResultadoCompletedEventArgs { public GetMisTurnosCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetPDFCompletedEventArgs : ResultadoCompletedEventArgs { public GetPDFCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetSegurosCompletedEventArgs : ResultadoCompletedEventArgs { public GetSegurosCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetPlanesCompletedEventArgs : ResultadoCompletedEventArgs { public GetPlanesCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetProvinciasCompletedEventArgs : ResultadoCompletedEventArgs { public GetProvinciasCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetDistritosCompletedEventArgs : ResultadoCompletedEventArgs { public GetDistritosCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetBarriosCompletedEventArgs : ResultadoCompletedEventArgs { public GetBarriosCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetCiudadesCompletedEventArgs : ResultadoCompletedEventArgs { public GetCiudadesCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class ExisteDocumentoCompletedEventArgs : ResultadoCompletedEventArgs { public ExisteDocumentoCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class AltaPacienteCompletedEventArgs : ResultadoCompletedEventArgs { public AltaPacienteCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class CancelarTurnoCompletedEventArgs : ResultadoCompletedEventArgs { public CancelarTurnoCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class TieneSucursalesCompletedEventArgs : ResultadoCompletedEventArgs { public TieneSucursalesCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetTipoTurnoPorDefectoCompletedEventArgs : ResultadoCompletedEventArgs { public GetTipoTurnoPorDefectoCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetUltimoDomicilioPacienteCompletedEventArgs : ResultadoCompletedEventArgs { public GetUltimoDomicilioPacienteCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class GetTipoTurnoDomiciliosCompletedEventArgs : ResultadoCompletedEventArgs { public GetTipoTurnoDomiciliosCompletedEventArgs(string result, Exception error) : base(result, error) { } }
    public class TieneFrecuenciasTipoTurnoCompletedEventArgs : ResultadoCompletedEventArgs { public TieneFrecuenciasTipoTurnoCompletedEventArgs(string result, Exception error) : base(result, error) { } }
}
