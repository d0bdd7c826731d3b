// Stand-in for the lab's web service AppMobile_WS: its SOAP 1.1 contract. Every operation answers a
// JSON string in the shape the app deserializes.
using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace AppMobileWS
{
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "AppMobile_WSSoap")]
    [XmlSerializerFormat]
    public interface IAppMobileWS
    {
        [OperationContract(Action = "http://tempuri.org/Login")] string Login(string token, string usuario, string password);
        [OperationContract(Action = "http://tempuri.org/CambiarPassword")] string CambiarPassword(string token, string usuario, string password, string passwordNuevo);
        [OperationContract(Action = "http://tempuri.org/ListadoOrdenes")] string ListadoOrdenes(string token, int codPac);
        [OperationContract(Action = "http://tempuri.org/PDF")] string PDF(string token, int nroOrden);
        [OperationContract(Action = "http://tempuri.org/GetSucursales")] string GetSucursales(string token);
        [OperationContract(Action = "http://tempuri.org/GetSucursal")] string GetSucursal(string token, string codSuc);
        [OperationContract(Action = "http://tempuri.org/GetPreguntasFrecuentes")] string GetPreguntasFrecuentes(string token);
        [OperationContract(Action = "http://tempuri.org/GetModoTipoTurno")] string GetModoTipoTurno(string token, string tipoTurno);
        [OperationContract(Action = "http://tempuri.org/GetDisponibilidadDias")] string GetDisponibilidadDias(string token, string tipoTurno);
        [OperationContract(Action = "http://tempuri.org/GetDisponibilidadHoraria")] string GetDisponibilidadHoraria(string token, DateTime fecha, string tipoTurno);
        [OperationContract(Action = "http://tempuri.org/GetTiposDeTurnoDeSucursal")] string GetTiposDeTurnoDeSucursal(string token, string codSuc);
        [OperationContract(Action = "http://tempuri.org/GenerarTurno")] string GenerarTurno(string token, int codPac, DateTime fecha, string tipoTurno, Adjunto[] adjuntos, string direccion, string codCiudad, string codProvincia, string codDistrito, string codBarrio, string codigoPostal, string codOri, string observaciones, string codSuc, string telefono, string celular);
        [OperationContract(Action = "http://tempuri.org/GetModoPideReceta")] string GetModoPideReceta(string token);
        [OperationContract(Action = "http://tempuri.org/GetMisTurnos")] string GetMisTurnos(string token, int codPac);
        [OperationContract(Action = "http://tempuri.org/GetPDF")] string GetPDF(string token, int nroOrden);
        [OperationContract(Action = "http://tempuri.org/GetSeguros")] string GetSeguros(string token);
        [OperationContract(Action = "http://tempuri.org/GetPlanes")] string GetPlanes(string token, string codSeg);
        [OperationContract(Action = "http://tempuri.org/GetProvincias")] string GetProvincias(string token);
        [OperationContract(Action = "http://tempuri.org/GetDistritos")] string GetDistritos(string token);
        [OperationContract(Action = "http://tempuri.org/GetBarrios")] string GetBarrios(string token);
        [OperationContract(Action = "http://tempuri.org/GetCiudades")] string GetCiudades(string token, string codProv, string codDis);
        [OperationContract(Action = "http://tempuri.org/ExisteDocumento")] string ExisteDocumento(string token, string tipoDoc, string documento);
        [OperationContract(Action = "http://tempuri.org/AltaPaciente")] string AltaPaciente(string token, DatosPaciente datos);
        [OperationContract(Action = "http://tempuri.org/CancelarTurno")] string CancelarTurno(string token, int nroOrden);
        [OperationContract(Action = "http://tempuri.org/TieneSucursales")] string TieneSucursales(string token);
        [OperationContract(Action = "http://tempuri.org/GetTipoTurnoPorDefecto")] string GetTipoTurnoPorDefecto(string token);
        [OperationContract(Action = "http://tempuri.org/GetUltimoDomicilioPaciente")] string GetUltimoDomicilioPaciente(string token, int codPac);
        [OperationContract(Action = "http://tempuri.org/GetTipoTurnoDomicilios")] string GetTipoTurnoDomicilios(string token);
        [OperationContract(Action = "http://tempuri.org/TieneFrecuenciasTipoTurno")] string TieneFrecuenciasTipoTurno(string token, string tipoTurno);
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class Adjunto
    {
        public byte[] Foto { get; set; }
        public string Tipo { get; set; }
        public string Extension { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class DatosPaciente
    {
        public int CodPac { get; set; }
        public string Documento { get; set; }
        public string Nombre { get; set; }
        public string SegundoNombre { get; set; }
        public string Apellido { get; set; }
        public string SegundoApellido { get; set; }
        public DateTime FechaNacimiento { get; set; }
        public string Sexo { get; set; }
        public string GrupoPoblacional { get; set; }
        public string Email { get; set; }
        public string Telefono { get; set; }
        public string Titulo { get; set; }
        public string TipoDocumento { get; set; }
        public string UsuarioWeb { get; set; }
        public string PasswordWeb { get; set; }
        public string CodCiu { get; set; }
        public string CodProvincia { get; set; }
        public string Direccion { get; set; }
        public string CodigoPostal { get; set; }
        public string CodSeguro { get; set; }
        public string CodPlan { get; set; }
        public string NumeroCarnet { get; set; }
    }
}
