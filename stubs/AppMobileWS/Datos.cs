// Stand-in for the lab's web service AppMobile_WS: the data it works on, loaded from datos.json at
// start and changed in memory while the server runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace AppMobileWS
{
    public class Datos
    {
        /// <summary>
        /// "N" no prescription photo, "O" optional photo, "R" required photo.
        /// </summary>
        public string ModoPideReceta { get; set; }
        public string TipoTurnoPorDefecto { get; set; }
        public string TipoTurnoDomicilios { get; set; }
        /// <summary>
        /// How many weeks from today the days on offer reach.
        /// </summary>
        public int SemanasDisponibles { get; set; }
        public List<DateTime> Feriados { get; set; } = new List<DateTime>();
        public List<Paciente> Pacientes { get; set; } = new List<Paciente>();
        public List<Orden> Ordenes { get; set; } = new List<Orden>();
        public List<Sucursal> Sucursales { get; set; } = new List<Sucursal>();
        public List<TipoTurno> TiposTurno { get; set; } = new List<TipoTurno>();
        public List<Turno> Turnos { get; set; } = new List<Turno>();
        public List<PreguntaFrecuente> PreguntasFrecuentes { get; set; } = new List<PreguntaFrecuente>();
        public List<Entrada> Seguros { get; set; } = new List<Entrada>();
        public List<Entrada> Planes { get; set; } = new List<Entrada>();
        public List<Entrada> Provincias { get; set; } = new List<Entrada>();
        public List<Entrada> Distritos { get; set; } = new List<Entrada>();
        public List<Entrada> Barrios { get; set; } = new List<Entrada>();
        public List<Entrada> Ciudades { get; set; } = new List<Entrada>();

        public static Datos Cargar(string ruta)
        {
            return JsonSerializer.Deserialize<Datos>(File.ReadAllText(ruta));
        }
    }

    public class Paciente : DatosPaciente
    {
        public string Domicilio { get; set; }
        public string Celular { get; set; }
    }

    public class Orden
    {
        public int NroOrden { get; set; }
        public int CodPac { get; set; }
        public DateTime FechaOrden { get; set; }
        public DateTime FechaEntrega { get; set; }
        public string Medico { get; set; }
        /// <summary>
        /// "S" completed, anything else pending.
        /// </summary>
        public string Estado { get; set; }
        public List<Resultado> Resultados { get; set; } = new List<Resultado>();
    }

    public class Resultado
    {
        public string Determinacion { get; set; }
        public string Valor { get; set; }
        public string Referencia { get; set; }
    }

    public class Sucursal
    {
        public string CodSuc { get; set; }
        public string Nombre { get; set; }
        public string Domicilio { get; set; }
        public string Provincia { get; set; }
        public string Localidad { get; set; }
        public string Telefono { get; set; }
        public double Latitud { get; set; }
        public double Longitud { get; set; }
        public string Color { get; set; }
        public string HorarioSemana { get; set; }
        public string HorarioSabado { get; set; }
        public string Imagen { get; set; }
        public string ImagenGrande { get; set; }
    }

    public class TipoTurno
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// The branch that offers it; empty for a home visit.
        /// </summary>
        public string CodSuc { get; set; }
        /// <summary>
        /// "A" agenda of point slots, "F" time bands, "L" daily limit, "D" home visit.
        /// </summary>
        public string Modo { get; set; }
        /// <summary>
        /// Week days it works, 0 Sunday to 6 Saturday.
        /// </summary>
        public List<int> Dias { get; set; } = new List<int>();
        public TimeSpan Desde { get; set; }
        public TimeSpan Hasta { get; set; }
        /// <summary>
        /// Minutes between slots (A) or the length of a band (F).
        /// </summary>
        public int Intervalo { get; set; }
        /// <summary>
        /// Bookings a slot or band takes (A, F), or a day takes (L, D).
        /// </summary>
        public int Capacidad { get; set; }
        public bool TieneFrecuencias { get; set; }
    }

    public class Turno
    {
        public int NroOrden { get; set; }
        public int CodPac { get; set; }
        public string TipoTurno { get; set; }
        public string CodSuc { get; set; }
        public DateTime FechaTurno { get; set; }
        public DateTime FechaTurnoHasta { get; set; }
        public string Direccion { get; set; }
        public string Observaciones { get; set; }
        public List<Adjunto> Adjuntos { get; set; } = new List<Adjunto>();
    }

    public class PreguntaFrecuente
    {
        public string Pregunta { get; set; }
        public string Respuesta { get; set; }
    }

    /// <summary>
    /// A lookup list entry; CodSeg, CodProv and CodDis tie it to its insurer, province or district.
    /// </summary>
    public class Entrada
    {
        public string Codigo { get; set; }
        public string Descripcion { get; set; }
        public string CodSeg { get; set; }
        public string CodProv { get; set; }
        public string CodDis { get; set; }
    }
}
