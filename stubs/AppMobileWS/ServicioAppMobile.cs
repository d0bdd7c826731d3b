// Stand-in for the lab's web service AppMobile_WS: each operation does its work on the data loaded
// from datos.json and answers JSON in the shape of the app's Services/Entities classes, with
// Error = {Codigo, Descripcion} and Codigo 0 on success.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace AppMobileWS
{
    public class ServicioAppMobile : IAppMobileWS
    {
        static readonly object Ok = Error(0, "");

        readonly string urlPdf;

        public ServicioAppMobile(Datos datos, string urlPdf)
        {
            Datos = datos;
            this.urlPdf = urlPdf;
        }

        public Datos Datos { get; }

        static object Error(int codigo, string descripcion) => new { Codigo = codigo, Descripcion = descripcion };

        string Responder(Func<object> respuesta)
        {
            lock (Datos)
            {
                return JsonSerializer.Serialize(respuesta());
            }
        }

        Paciente BuscaPaciente(int codPac) => Datos.Pacientes.FirstOrDefault(p => p.CodPac == codPac);
        TipoTurno BuscaTipo(string tipoTurno) => Datos.TiposTurno.FirstOrDefault(t => t.Codigo == tipoTurno?.Trim());
        Sucursal BuscaSucursal(string codSuc) => Datos.Sucursales.FirstOrDefault(s => s.CodSuc == codSuc?.Trim());

        #region Pacientes

        public string Login(string token, string usuario, string password) => Responder(() =>
        {
            var p = Datos.Pacientes.FirstOrDefault(x => x.UsuarioWeb == usuario && x.PasswordWeb == password);
            if (p == null)
            {
                return new { Cod_Pac = 0, Error = Error(1, "Usuario y/o contraseña inválidos") };
            }
            return new
            {
                Cod_Pac = p.CodPac, NombrePaciente = p.Nombre, ApellidoPaciente = p.Apellido, SexoPaciente = p.Sexo,
                FechaNacimientoPaciente = p.FechaNacimiento, p.Email, p.Domicilio, p.Telefono, p.CodProvincia, p.Celular, Error = Ok
            };
        });

        public string CambiarPassword(string token, string usuario, string password, string passwordNuevo) => Responder(() =>
        {
            var p = Datos.Pacientes.FirstOrDefault(x => x.UsuarioWeb == usuario && x.PasswordWeb == password);
            if (p == null)
            {
                return Error(1, "La contraseña actual no es correcta");
            }
            p.PasswordWeb = passwordNuevo;
            return Ok;
        });

        public string ExisteDocumento(string token, string tipoDoc, string documento) => Responder(() =>
            new { Existe = Datos.Pacientes.Any(p => p.TipoDocumento == tipoDoc && p.Documento == documento) ? 1 : 0, Error = Ok });

        public string AltaPaciente(string token, DatosPaciente datos) => Responder(() =>
        {
            if (Datos.Pacientes.Any(p => p.TipoDocumento == datos.TipoDocumento && p.Documento == datos.Documento))
            {
                return new { AltaGenerada = false, Error = Error(7, "El documento ya está registrado") };
            }
            var paciente = JsonSerializer.Deserialize<Paciente>(JsonSerializer.Serialize(datos));
            paciente.CodPac = Datos.Pacientes.Select(p => p.CodPac).DefaultIfEmpty(0).Max() + 1;
            paciente.Domicilio = datos.Direccion;
            Datos.Pacientes.Add(paciente);
            return new { AltaGenerada = true, Error = Ok };
        });

        #endregion
        #region Ordenes

        public string ListadoOrdenes(string token, int codPac) => Responder(() =>
            new { Ordenes = Datos.Ordenes.Where(o => o.CodPac == codPac).Select(o => new { o.NroOrden, o.FechaOrden, o.FechaEntrega, o.Medico, o.Estado }), Error = Ok });

        object OrdenCompletada(int nroOrden, Func<Orden, object> respuesta)
        {
            var orden = Datos.Ordenes.FirstOrDefault(o => o.NroOrden == nroOrden);
            if (orden == null)
            {
                return new { Error = Error(6, "Orden inexistente") };
            }
            if (orden.Estado?.ToUpperInvariant() != "S")
            {
                return new { Error = Error(5, "La orden está pendiente") };
            }
            return respuesta(orden);
        }

        public string GetPDF(string token, int nroOrden) => Responder(() =>
            OrdenCompletada(nroOrden, o => new { Pdf = Informe.Pdf(o, BuscaPaciente(o.CodPac)), Error = Ok }));

        public string PDF(string token, int nroOrden) => Responder(() =>
            OrdenCompletada(nroOrden, o => new { Pdf = urlPdf + o.NroOrden, Error = Ok }));

        /// <summary>
        /// The report of a completed order, as served at the address PDF answers; null otherwise.
        /// </summary>
        public byte[] PdfDeOrden(int nroOrden)
        {
            lock (Datos)
            {
                var orden = Datos.Ordenes.FirstOrDefault(o => o.NroOrden == nroOrden && o.Estado?.ToUpperInvariant() == "S");
                return orden == null ? null : Informe.Pdf(orden, BuscaPaciente(orden.CodPac));
            }
        }

        #endregion
        #region Sucursales

        public string GetSucursales(string token) => Responder(() => new { Datos.Sucursales, Error = Ok });

        public string GetSucursal(string token, string codSuc) => Responder(() =>
        {
            var s = BuscaSucursal(codSuc);
            if (s == null)
            {
                return new { Error = Error(8, "Sucursal inexistente") };
            }
            return new { s.CodSuc, s.Nombre, s.Domicilio, s.Provincia, s.Localidad, s.Telefono, s.Latitud, s.Longitud, s.Color, Error = Ok };
        });

        public string TieneSucursales(string token) => Responder(() => new { Valor = Datos.Sucursales.Count > 0, Error = Ok });

        public string GetPreguntasFrecuentes(string token) => Responder(() => new { Datos.PreguntasFrecuentes, Error = Ok });

        #endregion
        #region Tipos de turno

        public string GetTiposDeTurnoDeSucursal(string token, string codSuc) => Responder(() =>
            new { TiposDeTurnos = Datos.TiposTurno.Where(t => t.CodSuc == codSuc?.Trim()).Select(t => new { TipoTurno = t.Codigo, t.Descripcion }), Error = Ok });

        object ConTipo(string tipoTurno, Func<TipoTurno, object> respuesta)
        {
            var tipo = BuscaTipo(tipoTurno);
            return tipo == null ? new { Error = Error(9, "Tipo de turno inexistente") } : respuesta(tipo);
        }

        public string GetModoTipoTurno(string token, string tipoTurno) => Responder(() => ConTipo(tipoTurno, t => new { Modo = t.Modo, Error = Ok }));

        public string TieneFrecuenciasTipoTurno(string token, string tipoTurno) => Responder(() =>
            ConTipo(tipoTurno, t => new { TieneFrecuencias = t.TieneFrecuencias, Error = Ok }));

        public string GetModoPideReceta(string token) => Responder(() => new { Datos.ModoPideReceta, Error = Ok });

        public string GetTipoTurnoPorDefecto(string token) => Responder(() => new { Valor = Datos.TipoTurnoPorDefecto, Error = Ok });

        public string GetTipoTurnoDomicilios(string token) => Responder(() => new { Valor = Datos.TipoTurnoDomicilios, Error = Ok });

        #endregion
        #region Disponibilidad

        bool Feriado(DateTime dia) => Datos.Feriados.Any(f => f.Date == dia.Date);

        /// <summary>
        /// What a type offers on a day: each slot of an agenda (start = end), each band, or for a
        /// daily limit or home visit the whole day's hours. Nothing on a holiday or a day off.
        /// </summary>
        IEnumerable<(DateTime Desde, DateTime Hasta)> Franjas(TipoTurno tipo, DateTime dia)
        {
            if (!tipo.Dias.Contains((int)dia.DayOfWeek) || Feriado(dia))
            {
                yield break;
            }
            if (tipo.Modo != "A" && tipo.Modo != "F")
            {
                yield return (dia.Date + tipo.Desde, dia.Date + tipo.Hasta);
                yield break;
            }
            var intervalo = TimeSpan.FromMinutes(tipo.Intervalo);
            for (var hora = tipo.Desde; hora < tipo.Hasta; hora += intervalo)
            {
                yield return (dia.Date + hora, tipo.Modo == "A" ? dia.Date + hora : dia.Date + hora + intervalo);
            }
        }

        int Ocupados(TipoTurno tipo, (DateTime Desde, DateTime Hasta) franja) => Datos.Turnos.Count(t => t.TipoTurno == tipo.Codigo &&
            (tipo.Modo == "A" ? t.FechaTurno == franja.Desde
            : tipo.Modo == "F" ? t.FechaTurno >= franja.Desde && t.FechaTurno < franja.Hasta
            : t.FechaTurno.Date == franja.Desde.Date));

        public string GetDisponibilidadDias(string token, string tipoTurno) => Responder(() => ConTipo(tipoTurno, tipo =>
        {
            var dias = new List<object>();
            for (var dia = DateTime.Today; dia < DateTime.Today.AddDays(7 * Datos.SemanasDisponibles); dia = dia.AddDays(1))
            {
                if (tipo.Dias.Contains((int)dia.DayOfWeek))
                {
                    int capacidad = Franjas(tipo, dia).Count() * tipo.Capacidad;
                    int ocupados = Datos.Turnos.Count(t => t.TipoTurno == tipo.Codigo && t.FechaTurno.Date == dia);
                    dias.Add(new { FechaDia = dia, TurnosDisponibles = Math.Max(capacidad - ocupados, 0), TurnosOcupados = ocupados, EsFeriado = Feriado(dia) });
                }
            }
            return new { Dias = dias, Error = Ok };
        }));

        public string GetDisponibilidadHoraria(string token, DateTime fecha, string tipoTurno) => Responder(() => ConTipo(tipoTurno, tipo =>
            new
            {
                Horarios = Franjas(tipo, fecha).Select(f => new
                {
                    FechaHoraDesde = f.Desde,
                    FechaHoraHasta = f.Hasta,
                    TurnosDisponibles = Math.Max(tipo.Capacidad - Ocupados(tipo, f), 0),
                    TurnosOcupados = Ocupados(tipo, f),
                    Titulo = f.Desde == f.Hasta ? f.Desde.ToString("HH:mm") : f.Desde.ToString("HH:mm") + " a " + f.Hasta.ToString("HH:mm")
                }),
                Error = Ok
            }));

        #endregion
        #region Turnos

        public string GenerarTurno(string token, int codPac, DateTime fecha, string tipoTurno, Adjunto[] adjuntos, string direccion, string codCiudad, string codProvincia, string codDistrito, string codBarrio, string codigoPostal, string codOri, string observaciones, string codSuc, string telefono, string celular) => Responder(() =>
        {
            var paciente = BuscaPaciente(codPac);
            var tipo = BuscaTipo(tipoTurno);
            if (paciente == null || tipo == null)
            {
                return new { TurnoGenerado = false, Error = Error(2, paciente == null ? "Paciente inexistente" : "Tipo de turno inexistente") };
            }
            if (!string.IsNullOrWhiteSpace(codSuc) && tipo.CodSuc != codSuc.Trim())
            {
                return new { TurnoGenerado = false, Error = Error(10, "La sucursal no ofrece ese tipo de turno") };
            }
            var franjas = Franjas(tipo, fecha).Where(f => tipo.Modo == "A" ? f.Desde == fecha
                : tipo.Modo == "F" ? f.Desde <= fecha && fecha < f.Hasta : true).ToList();
            if (franjas.Count == 0 || Ocupados(tipo, franjas[0]) >= tipo.Capacidad)
            {
                return new { TurnoGenerado = false, Error = Error(3, "No hay turnos disponibles en ese horario") };
            }
            bool domicilio = tipo.Modo == "D";
            Datos.Turnos.Add(new Turno
            {
                NroOrden = Datos.Turnos.Select(t => t.NroOrden).DefaultIfEmpty(5000).Max() + 1,
                CodPac = codPac,
                TipoTurno = tipo.Codigo,
                CodSuc = tipo.CodSuc,
                FechaTurno = fecha,
                FechaTurnoHasta = tipo.Modo == "F" ? franjas[0].Hasta : fecha,
                Direccion = domicilio ? (string.IsNullOrWhiteSpace(direccion) ? paciente.Domicilio : direccion) : "",
                Observaciones = observaciones,
                Adjuntos = (adjuntos ?? new Adjunto[0]).ToList()
            });
            return new { TurnoGenerado = true, Error = Ok };
        });

        public string GetMisTurnos(string token, int codPac) => Responder(() => new
        {
            MisTurnos = Datos.Turnos.Where(t => t.CodPac == codPac).OrderBy(t => t.FechaTurno).Select(t =>
            {
                var tipo = BuscaTipo(t.TipoTurno);
                object sucursal = tipo.Modo == "D" ? new Sucursal { Nombre = tipo.Descripcion, Domicilio = t.Direccion } : BuscaSucursal(t.CodSuc);
                return new { Sucursal = sucursal, t.NroOrden, t.FechaTurno, t.FechaTurnoHasta, t.TipoTurno, ModoTipoTurno = tipo.Modo };
            }).ToList(),
            Error = Ok
        });

        public string CancelarTurno(string token, int nroOrden) => Responder(() =>
            Datos.Turnos.RemoveAll(t => t.NroOrden == nroOrden) > 0
                ? new { Cancelado = true, Error = Ok }
                : new { Cancelado = false, Error = Error(4, "Turno inexistente") });

        public string GetUltimoDomicilioPaciente(string token, int codPac) => Responder(() =>
        {
            var paciente = BuscaPaciente(codPac);
            if (paciente == null)
            {
                return new { Valor = (string)null, Error = Error(2, "Paciente inexistente") };
            }
            var ultimo = Datos.Turnos.Where(t => t.CodPac == codPac && BuscaTipo(t.TipoTurno)?.Modo == "D").OrderBy(t => t.NroOrden).LastOrDefault();
            return new { Valor = ultimo?.Direccion ?? paciente.Domicilio, Error = Ok };
        });

        #endregion
        #region Listas

        static object Lista(IEnumerable<Entrada> entradas) => entradas.Select(e => new { e.Codigo, e.Descripcion });

        public string GetSeguros(string token) => Responder(() => new { Seguros = Lista(Datos.Seguros), Error = Ok });

        public string GetPlanes(string token, string codSeg) => Responder(() => new { Planes = Lista(Datos.Planes.Where(p => p.CodSeg == codSeg)), Error = Ok });

        public string GetProvincias(string token) => Responder(() => new { Provincias = Lista(Datos.Provincias), Error = Ok });

        public string GetDistritos(string token) => Responder(() => new { Distritos = Lista(Datos.Distritos), Error = Ok });

        public string GetBarrios(string token) => Responder(() => new { Barrios = Lista(Datos.Barrios), Error = Ok });

        public string GetCiudades(string token, string codProv, string codDis) => Responder(() =>
            new { Ciudades = Lista(Datos.Ciudades.Where(c => c.CodProv == codProv && c.CodDis == codDis)), Error = Ok });

        #endregion
    }
}
