/*
 * Checks of app rules that need no screen: an order's state text and PDF flag, weekday names, and
 * the toggle in the frequently asked questions view model. The last check calls Celular.Iniciar
 * before building the view model, so the app is started first.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xunit;
using ZentaRen.Models;
using ZentaRen.Tools;
using ZentaRen.ViewModels;

namespace ZentaRen.Tests
{
    public class ReglasTests
    {
        /// <summary>
        /// Only S, in either case, counts as completed and enables the PDF. P and the empty string
        /// both read as pending.
        /// </summary>
        [Theory]
        [InlineData("S", "COMPLETADO", true)]
        [InlineData("s", "COMPLETADO", true)]
        [InlineData("P", "PENDIENTE", false)]
        [InlineData("", "PENDIENTE", false)]
        public void OrdenCompletadaSoloConEstadoS(string estado, string descripcion, bool pdf)
        {
            var orden = new Orden { Estado = estado };
            Assert.Equal(descripcion, orden.EstadoDescripcion);
            Assert.Equal(pdf, orden.MostrarPdf);
        }

        [Fact]
        public void NombreDiaEmpiezaPorDomingo()
        {
            // A Sunday, then the Wednesday three days later and the Saturday six days later. The
            // expected names carry no accents.
            Assert.Equal("Domingo", Utils.NombreDia(new DateTime(2026, 12, 13)));
            Assert.Equal("Miercoles", Utils.NombreDia(new DateTime(2026, 12, 16)));
            Assert.Equal("Sabado", Utils.NombreDia(new DateTime(2026, 12, 19)));
        }

        [Fact]
        public void OcultarMostrarRespuestaAlternaRespuestaYFlechaSinMoverLaPregunta()
        {
            Celular.Iniciar();
            var vm = new PreguntasRespuestasViewModel();
            // Toggling must flip the flag and the arrow image on the item itself. The same object
            // stays at index 2, so nothing is replaced or moved.
            var item = vm.PreguntasRespuestas[2];

            vm.OcultarMostrarRespuesta(item);
            Assert.True(item.RespuestaVisible);
            Assert.Equal("UpArrow.png", ((FileImageSource)item.ImagenFlecha).File);
            Assert.Same(item, vm.PreguntasRespuestas[2]);

            vm.OcultarMostrarRespuesta(item);
            Assert.False(item.RespuestaVisible);
            Assert.Equal("DownArrow.png", ((FileImageSource)item.ImagenFlecha).File);
            Assert.Same(item, vm.PreguntasRespuestas[2]);
        }
    }
}
