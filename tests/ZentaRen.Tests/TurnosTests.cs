/*
 * Appointment tests, from choosing a branch to the booking stored on the server, plus listing,
 * cancelling and home visits. The pages run EligeSucursal, TurnoDiasDisponibles,
 * TurnoDisponibilidadHoraria, then GeneracionTurno. AvisaSacarFoto and ConfirmacionTurno come in
 * between when a prescription photo is asked for. Each fact checks both the screen and the
 * server's own Turnos list, read under a lock on Servidor.Datos. Reservar books directly through
 * the service to fill places or to set up listings. Day rows hold the date at index 1 and the free
 * places at index 2. Hour rows hold the start at index 0, and for time bands a separator and the
 * end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Provider;
using Xamarin.Forms;
using Xunit;
using ZentaRen.Services.Entities;
using ZentaRen.Views;
using static ZentaRen.Tests.Celular;

namespace ZentaRen.Tests
{
    public class TurnosTests
    {
        /// <summary>
        /// Inicio "SOLICITAR TURNO", that branch, then the days of its turn type.
        /// </summary>
        static List<List<string>> DiasDeSucursal(string sucursal)
        {
            Tocar("SOLICITAR TURNO");
            EsperarPagina<EligeSucursal>();
            TocarFila(f => f[0] == sucursal);
            EsperarPagina<TurnoDiasDisponibles>();
            // Waits for at least three days, since the callers pick the first, second or third.
            return Filas(3);
        }

        /// <summary>
        /// Parsing gives midnight of the row's date, so adding a row's hour yields the slot's exact
        /// start. For example, the date plus 09:30 gives 09:30 on that day.
        /// </summary>
        static DateTime Fecha(List<string> fila) => DateTime.ParseExact(fila[1], "dd/MM/yyyy", null);

        static List<AppMobileWS.Turno> TurnosDe(int codPac)
        {
            // Locked so the Turnos list is not read while another thread holding the same lock
            // changes it. ToList copies the matches before the lock is released.
            lock (Servidor.Datos)
            {
                return Servidor.Datos.Turnos.Where(t => t.CodPac == codPac).ToList();
            }
        }

        static void Reservar(int codPac, DateTime fecha, string tipoTurno, string codSuc)
        {
            // Books with no attachments and empty extra fields. A refusal fails the test with the
            // service's error text.
            var rta = Resultado(Servicio.GenerarTurnoAsync(Token, codPac, fecha, tipoTurno, new List<Adjunto>(), "", "", "", "", "", "", "", "", codSuc, "", ""));
            Assert.True(rta.TurnoGenerado, rta.Error?.Descripcion);
        }

        [Fact]
        public void TurnoConAgendaSinRecetaSeGeneraYVaAlCalendario()
        {
            Entrar("30555666", "clave3");
            var dia = DiasDeSucursal("RÍO GALLEGOS")[1];
            TocarFila(f => f[1] == dia[1]);
            EsperarPagina<TurnoDisponibilidadHoraria>();
            string hora = Filas(2)[0][0];
            TocarFila(f => f[0] == hora);

            EsperarPagina<GeneracionTurno>();
            // The booked start is the row's date plus the chosen hour. The server must hold an
            // AGEN booking at that instant for patient code 3, the one signed in.
            var fecha = Fecha(dia) + TimeSpan.Parse(hora);
            Esperar(() => TurnosDe(3).Any(t => t.FechaTurno == fecha && t.TipoTurno == "AGEN"), "booking on the server");
            Esperar(() => Muestra(hora), "the hour shown");
            Assert.Contains("Su turno ha sido generado", Textos());
            Assert.Contains(dia[1], Textos());
            Assert.DoesNotContain("No se pudo generar el turno.", Textos());

            Tocar("Agregar al Calendario");
            EsperarMostrado("alert: Exito: Se guardó el Turno en el Calendario");
            // The event is read back from the device's calendar provider. Its start must equal the
            // booking time as Unix milliseconds, taken as local time.
            using (var eventos = Android.App.Application.Context.ContentResolver.Query(CalendarContract.Events.ContentUri, null, null, null, null))
            {
                Assert.True(eventos.MoveToNext());
                Assert.Equal(new DateTimeOffset(fecha).ToUnixTimeMilliseconds(), eventos.GetLong(eventos.GetColumnIndex(CalendarContract.Events.InterfaceConsts.Dtstart)));
            }
        }

        [Fact]
        public void HorarioTomadoPorOtroDaElErrorDeGeneracion()
        {
            Entrar("30555666", "clave3");
            var dia = DiasDeSucursal("RÍO GALLEGOS")[2];
            TocarFila(f => f[1] == dia[1]);
            EsperarPagina<TurnoDisponibilidadHoraria>();
            string hora = Filas(2)[1][0];
            // Patient 8 takes the second hour through the service after the hours are shown, so
            // the app's booking of that hour must be refused.
            Reservar(8, Fecha(dia) + TimeSpan.Parse(hora), "AGEN", "1");

            TocarFila(f => f[0] == hora);
            EsperarPagina<GeneracionTurno>();
            Esperar(() => Muestra("No se pudo generar el turno."), "generation error");
            var textos = Textos();
            // The service's error code is shown with the failure text, and only the way back home
            // is offered. Patient 3 gets no booking at that time.
            Assert.Contains("Ocurrio un error: 3", textos);
            Assert.DoesNotContain("Su turno ha sido generado", textos);
            Assert.DoesNotContain("Agregar al Calendario", textos);
            Assert.Contains("IR AL INICIO", textos);
            Assert.DoesNotContain(TurnosDe(3), t => t.FechaTurno == Fecha(dia) + TimeSpan.Parse(hora));
        }

        [Fact]
        public void TurnoPorFranjaConFotoDeLaReceta()
        {
            string foto = Path.Combine(Path.GetTempPath(), "zentaren-receta.jpg");
            // The bytes are compared exactly later, against both the shown image and the stored
            // attachment.
            byte[] bytes = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 4, 5, 0xFF, 0xD9 };
            File.WriteAllBytes(foto, bytes);
            // No camera path at first. The server's ModoPideReceta is set to O, under which the
            // page offers NO TENGO RECETA. Both settings are shared by every fact, so the finally
            // block resets them.
            Environment.SetEnvironmentVariable("ZENTAREN_CAMARA", null);
            Servidor.Datos.ModoPideReceta = "O";
            try
            {
                Entrar("40222333", "clave7");
                var dia = DiasDeSucursal("SAN JUAN BOSCO")[0];
                TocarFila(f => f[1] == dia[1]);
                EsperarPagina<TurnoDisponibilidadHoraria>();
                var franja = Filas()[0];
                // A time band row: start, the separator " a ", then the end.
                Assert.Equal(" a ", franja[1]);
                TocarFila(f => f[0] == franja[0]);
                EsperarPagina<AvisaSacarFoto>();
                Esperar(() => Muestra("NO TENGO RECETA"), "optional photo");

                Tocar("AGREGAR FOTO");
                // Without ZENTAREN_CAMARA the tap reports that no camera is available.
                EsperarMostrado("alert: No Camera: :( No camera avaialble.");
                // What the tap queued after the alert has run once the main thread gets here again.
                for (int i = 0; i < 3; i++)
                {
                    Main(() => { });
                }
                // The page must survive the missing camera: no crash line, and still on
                // AvisaSacarFoto.
                Assert.DoesNotContain(Mostrado, l => l.StartsWith("crash:"));
                Assert.IsType<AvisaSacarFoto>(Pantalla);

                // With the variable pointing at the file, the same tap takes it as the photo and
                // moves on to ConfirmacionTurno. That page's image must stream back the exact
                // bytes.
                Environment.SetEnvironmentVariable("ZENTAREN_CAMARA", foto);
                Tocar("AGREGAR FOTO");
                var confirmacion = EsperarPagina<ConfirmacionTurno>();
                var imagen = (StreamImageSource)Buscar<Image>(confirmacion, i => i.Source != null).Source;
                var mostrada = new MemoryStream();
                imagen.Stream(default).Result.CopyTo(mostrada);
                Assert.Equal(bytes, mostrada.ToArray());

                Tocar("Confirmar Turno");
                EsperarPagina<GeneracionTurno>();
                // The FRAN booking spans the band: its start and end are the row's date plus the
                // band's two times. It carries the photo as its only attachment.
                var desde = Fecha(dia) + TimeSpan.Parse(franja[0]);
                Esperar(() => TurnosDe(7).Any(t => t.TipoTurno == "FRAN"), "booking on the server");
                var turno = TurnosDe(7).Single(t => t.TipoTurno == "FRAN");
                Assert.Equal(desde, turno.FechaTurno);
                Assert.Equal(Fecha(dia) + TimeSpan.Parse(franja[2]), turno.FechaTurnoHasta);
                Assert.Equal(bytes, Assert.Single(turno.Adjuntos).Foto);

                // The page given the photo's bytes alone books with them as well.
                Main(() => Pantalla.Navigation.PushAsync(new ConfirmacionTurno(7, desde, turno.FechaTurnoHasta, "FRAN", bytes, "2")));
                EsperarPagina<ConfirmacionTurno>();
                Tocar("Confirmar Turno");
                // The second FRAN booking for the same band is accepted, and every booking of
                // patient 7 carries the photo.
                Esperar(() => TurnosDe(7).Count == 2, "second booking on the server");
                Assert.All(TurnosDe(7), t => Assert.Equal(bytes, Assert.Single(t.Adjuntos).Foto));
            }
            finally
            {
                // Restores the server's mode and the camera variable for the facts that follow.
                Servidor.Datos.ModoPideReceta = "N";
                Environment.SetEnvironmentVariable("ZENTAREN_CAMARA", null);
            }
        }

        [Fact]
        public void ServicioQueFallaMuestraElErrorYRefrescarLoRecupera()
        {
            Entrar("42444555", "clave8");
            // Each step opens its page with one service list removed, so the page shows error -1
            // and no spinner. Refrescar, with the list restored, then loads it, and the next step
            // starts from the recovered page.
            SinDatos("Sucursales", () =>
            {
                Main(() => Pantalla.Navigation.PushAsync(new EligeSucursal()));
                EsperarPagina<EligeSucursal>();
                Esperar(() => Muestra("Ocurrio un error: -1") && !Cargando, "branch error without a spinner");
            });
            Refrescar(3);

            SinDatos("Turnos", () =>
            {
                TocarFila(f => f[0] == "RÍO GALLEGOS");
                EsperarPagina<TurnoDiasDisponibles>();
                Esperar(() => Muestra("Ocurrio un error: -1") && !Cargando, "days error without a spinner");
            });
            var dia = Refrescar(2)[1];

            SinDatos("Turnos", () =>
            {
                TocarFila(f => f[1] == dia[1]);
                EsperarPagina<TurnoDisponibilidadHoraria>();
                Esperar(() => Muestra("Ocurrio un error: -1") && !Cargando, "hours error without a spinner");
            });
            string hora = Refrescar(2)[0][0];

            // Without the patient list the generation fails, and patient 8 gets no booking at the
            // chosen hour.
            SinDatos("Pacientes", () =>
            {
                TocarFila(f => f[0] == hora);
                EsperarPagina<GeneracionTurno>();
                Esperar(() => Muestra("Ocurrio un error: -1") && !Cargando, "generation error without a spinner");
            });
            Assert.DoesNotContain(TurnosDe(8), t => t.FechaTurno == Fecha(dia) + TimeSpan.Parse(hora));
        }

        [Fact]
        public void MisTurnosListaYCancela()
        {
            var dia = DateTime.Today.AddDays(3);
            Entrar("33777888", "clave4");
            // Two bookings one hour apart, so cancelling the first leaves a single, known row.
            Reservar(4, dia.AddHours(10), "AGEN", "1");
            Reservar(4, dia.AddHours(11), "AGEN", "1");
            SinDatos("Turnos", () =>
            {
                // The page is opened while this thread holds the server's data lock, and the
                // refresh spinner is checked before the lock is released. Any code taking the same
                // lock waits until then. The error is awaited outside the lock.
                lock (Servidor.Datos)
                {
                    Menu("MIS TURNOS");
                    EsperarPagina<MisTurnos>();
                    Esperar(() => Lista.IsRefreshing, "the list refreshing while the service answers");
                }
                Esperar(() => Muestra("No se pudo cargar su listado de turnos.") && !Cargando, "the error without a spinner");
            });
            var filas = Refrescar(2);
            // The first row is the 10:00 booking, with the weekday name from Utils.NombreDia, the
            // date and the branch.
            Assert.Contains(ZentaRen.Tools.Utils.NombreDia(dia), filas[0]);
            Assert.Contains(dia.ToString("dd/MM/yyyy"), filas[0]);
            Assert.Contains("10:00", filas[0]);
            Assert.Contains("RÍO GALLEGOS", filas[0]);

            // The order number is read before cancelling, so the end of the test can show that
            // cancelling it again through the service is refused.
            int cancelado = TurnosDe(4).Single(t => t.FechaTurno == dia.AddHours(10)).NroOrden;
            // The row's button opens CancelarTurno. Confirming toasts and returns to MisTurnos
            // with only the 11:00 booking, both on screen and on the server.
            Main(() => Buscar<Button>(((ViewCell)Lista.TemplatedItems[0]).View).SendClicked());
            EsperarPagina<CancelarTurno>();
            Tocar("Si Cancelar");
            EsperarMostrado("toast: Se ha cancelado el turno.");
            EsperarPagina<MisTurnos>();
            Esperar(() => Lista.TemplatedItems.Count == 1, "one appointment left");
            Assert.Contains("11:00", Filas()[0]);
            Assert.Equal(new[] { dia.AddHours(11) }, TurnosDe(4).Select(t => t.FechaTurno));
            Assert.False(Resultado(Servicio.CancelarTurnoAsync(Token, cancelado)).Cancelado);
        }

        [Fact]
        public void DomicilioMuestraLaDireccionYReservaElDiaTocado()
        {
            Entrar("38123456", "clave6");
            Menu("DOMICILIO");
            EsperarPagina<SolicitarDomicilio>();
            // The page fills in the patient's address from the server before the request.
            Esperar(() => Muestra("San Martín 2020"), "last address");

            Tocar("SOLICITAR DOMICILIO");
            EsperarPagina<TurnoDiasDisponibles>();
            var dia = Filas(2)[1];
            TocarFila(f => f[1] == dia[1]);
            EsperarPagina<GeneracionTurno>();
            Esperar(() => TurnosDe(6).Any(), "home visit on the server");
            var turno = TurnosDe(6).Single();
            Assert.Equal("DOMI", turno.TipoTurno);
            // A DOMI booking keeps the tapped date and the shown address. Only the date part of
            // its start is compared.
            Assert.Equal(Fecha(dia), turno.FechaTurno.Date);
            Assert.Equal("San Martín 2020", turno.Direccion);

            Menu("MIS TURNOS");
            EsperarPagina<MisTurnos>();
            var fila = Filas()[0];
            Assert.Contains("Visita a Domiclio solicitada el:", fila);
            Assert.DoesNotContain("Turno Laboratorio:", fila);
            Assert.Contains("San Martín 2020", fila);
        }

        [Fact]
        public void MisTurnosMarcaFranjaAgendaYDomicilio()
        {
            var dia = DateTime.Today.AddDays(1);
            // Starts tomorrow and skips weekends and the server's holidays, so the direct bookings
            // land on a working day. For example, a run on a Friday moves from Saturday to Monday.
            while (dia.DayOfWeek == DayOfWeek.Sunday || dia.DayOfWeek == DayOfWeek.Saturday || Servidor.Datos.Feriados.Contains(dia))
            {
                dia = dia.AddDays(1);
            }
            Entrar("27333444", "clave2");
            // One booking of each kind: AGEN at 06:30, FRAN at 08:00, and DOMI at 09:00 with no
            // branch.
            Reservar(2, dia.AddHours(6.5), "AGEN", "1");
            Reservar(2, dia.AddHours(8), "FRAN", "2");
            Reservar(2, dia.AddHours(9), "DOMI", "");
            Menu("MIS TURNOS");
            EsperarPagina<MisTurnos>();
            var filas = Filas(3);
            // Only the FRAN row shows a range: its start, the "a" label and an end the server
            // gives, here 09:00. The agenda row shows no "a", and the home-visit row shows no
            // hour.
            Assert.Contains("06:30", filas[0]);
            Assert.DoesNotContain("a", filas[0]);
            Assert.Equal(new[] { "08:00", "a", "09:00" }, filas[1].SkipWhile(t => t != "08:00").Take(3));
            Assert.Contains("Visita a Domiclio solicitada el:", filas[2]);
            Assert.DoesNotContain("09:00", filas[2]);
        }

        [Fact]
        public void DiasSinLugarNoSeOfrecenYRefrescarMuestraLoOcupado()
        {
            Entrar("27333444", "clave2");
            var dias = DiasDeSucursal("RÍO TURBIO");
            var lleno = Fecha(dias[0]);
            // Three patients book the first day's start, which must then disappear from the list.
            foreach (var codPac in new[] { 1, 5, 8 })
            {
                Reservar(codPac, lleno, "EXTR", "4");
            }
            // Free places are read before one more booking on the second day. After the refresh
            // that day must show one fewer; for example, 5 becomes 4.
            int libres = int.Parse(dias[1][2]);
            Reservar(8, Fecha(dias[1]), "EXTR", "4");

            Main(() => Lista.SendRefreshing());
            Esperar(() => Lista.TemplatedItems.Count > 0 && Lista.TemplatedItems.All(c => Textos(((ViewCell)c).View)[1] != dias[0][1]), "the full day left out");
            Assert.Equal((libres - 1).ToString(), Filas().Single(f => f[1] == dias[1][1])[2]);
        }

        [Fact]
        public void HorariosPasadosNoSeOfrecen()
        {
            Entrar("27333444", "clave2");
            var hoy = DiasDeSucursal("RÍO GALLEGOS")[0];
            Assert.Equal(DateTime.Today, Fecha(hoy));
            // The expected count comes from the service directly: slots starting more than a
            // minute from now that still have free places.
            var horarios = Resultado(Servicio.GetDisponibilidadHorariaAsync(Token, DateTime.Today, "AGEN")).Horarios;
            int futuros = horarios.Count(h => h.FechaHoraDesde > DateTime.Now.AddMinutes(1) && h.TurnosDisponibles > 0);

            TocarFila(f => f[1] == hoy[1]);
            EsperarPagina<TurnoDisponibilidadHoraria>();
            // Waits for at least that many rows. Filas(0) then reads whatever is shown without
            // requiring any rows.
            Esperar(() => Lista.TemplatedItems.Count >= futuros, "today's slots");
            var mostrados = Filas(0).Select(f => DateTime.Today + TimeSpan.Parse(f[0])).ToList();
            // Some of today's slots must be left out unless the run falls in the first minute of
            // the day. Every shown slot must start no earlier than a minute ago.
            Assert.True(mostrados.Count < horarios.Count || DateTime.Now.TimeOfDay < TimeSpan.FromMinutes(1));
            Assert.All(mostrados, h => Assert.True(h > DateTime.Now.AddMinutes(-1)));
        }
    }
}
