/*
 * Calls the app's ILaboratorioService directly, as DependencyService hands it out once the app has
 * started. This reaches operations that no screen uses. Every fact talks to the one web service
 * that Celular starts lazily for the whole run, over its copy of datos.json. Records added here,
 * such as the new patient, go into that shared data.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;
using ZentaRen.Services.Entities;
using static ZentaRen.Tests.Celular;

namespace ZentaRen.Tests
{
    /// <summary>
    /// LaboratorioService's calls that no screen makes, reached as the app reaches it.
    /// </summary>
    public class ServicioTests
    {
        /// <summary>
        /// xUnit creates a new instance for each fact, so this starts the app before every one.
        /// </summary>
        public ServicioTests()
        {
            Iniciar();
        }

        [Fact]
        public async Task ListasDeConsultaFiltradasPorSusCodigos()
        {
            // The two codes narrow the city list to two entries, and the plans come back filtered
            // by the code given.
            var ciudades = await Servicio.GetCiudadesAsync(Token, "SC", "GA");
            Assert.Equal(new[] { "Río Gallegos", "Río Turbio" }, ciudades.Ciudades.Select(c => c.Descripcion));
            var planes = await Servicio.GetPlanesAsync(Token, "PRV");
            Assert.Equal(new[] { "PRV1", "PRV2" }, planes.Planes.Select(p => p.Codigo));
            Assert.Contains((await Servicio.GetSegurosAsync(Token)).Seguros, s => s.Codigo == "OSA");
            Assert.Contains((await Servicio.GetProvinciasAsync(Token)).Provincias, p => p.Codigo == "CH");
            // The exact counts tie these checks to the contents of datos.json.
            Assert.Equal(3, (await Servicio.GetDistritosAsync(Token)).Distritos.Count);
            Assert.Equal(2, (await Servicio.GetBarriosAsync(Token)).Barrios.Count);
        }

        [Fact]
        public async Task AltaDePacienteQueLuegoIniciaSesion()
        {
            // Existe is a number: 0 before the sign-up and 1 after it.
            Assert.Equal(0, (await Servicio.ExisteDocumentoAsync(Token, "DNI", "44100200")).Existe);
            var datos = new DatosPaciente { TipoDocumento = "DNI", Documento = "44100200", Nombre = "Elena", Apellido = "Suárez", UsuarioWeb = "44100200", PasswordWeb = "nueva1", Direccion = "Moreno 55", FechaNacimiento = new DateTime(2000, 1, 2) };
            var alta = await Servicio.AltaPacienteAsync(Token, datos);
            Assert.True(alta.AltaGenerada);
            Assert.Equal(1, (await Servicio.ExisteDocumentoAsync(Token, "DNI", "44100200")).Existe);

            // Sending the same data again is refused with a nonzero error code.
            var repetida = await Servicio.AltaPacienteAsync(Token, datos);
            Assert.False(repetida.AltaGenerada);
            Assert.NotEqual(0, repetida.Error.Codigo);

            // The new patient gets a code above 8 and can sign in with the chosen web password
            // straight away.
            var usuario = await Servicio.LoginAsync(Token, "44100200", "nueva1");
            Assert.True(usuario.Cod_Pac > 8);
            Assert.Equal("Suárez", usuario.ApellidoPaciente);
        }

        [Fact]
        public async Task SucursalPorCodigoYErrorParaUnaInexistente()
        {
            var sucursal = await Servicio.GetSucursalAsync(Token, "2");
            Assert.Equal("SAN JUAN BOSCO", sucursal.Nombre);
            Assert.Equal(-51.6192995, sucursal.Latitud);
            // An unknown code still answers, with its error set and no name, rather than throwing.
            var inexistente = await Servicio.GetSucursalAsync(Token, "99");
            Assert.NotEqual(0, inexistente.Error.Codigo);
            Assert.Null(inexistente.Nombre);
        }

        [Fact]
        public async Task PreguntasFrecuentesDelServicio()
        {
            var rta = await Servicio.GetPreguntasFrecuentesAsync(Token);
            Assert.Equal(3, rta.PreguntasFrecuentes.Count);
            Assert.Equal("¿Qué se entiende por ayuno?", rta.PreguntasFrecuentes[0].Pregunta);
        }

        [Fact]
        public async Task DireccionDelPdfSirveElInformeDeUnaOrdenCompletada()
        {
            // The address must serve, over a plain HttpClient, exactly the bytes GetPDFAsync
            // returns. The pending order 1002 gets no address at all.
            string url = await Servicio.GetPdfUrlAsync(1001);
            using (var cliente = new HttpClient())
            {
                var pdf = await cliente.GetByteArrayAsync(url);
                Assert.Equal((await Servicio.GetPDFAsync(Token, 1001)).Pdf, pdf);
                // Only the first four bytes are decoded, to compare against the PDF header.
                Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(pdf, 0, 4));
            }
            Assert.Null(await Servicio.GetPdfUrlAsync(1002));
        }
    }
}
