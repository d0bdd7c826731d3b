/*
 * Holds a fixed, in-memory catalogue of six laboratory locations built in the constructor, each
 * with address, phone, coordinates, opening hours, two images and a hex colour. Nothing is loaded
 * from storage or the network, so the data changes only by editing this code or by a caller
 * altering the list. GetById and GetAll both read the Laboratorios property, so they see whatever
 * list is assigned there at the time of the call.
 */
using ZentaRen.Models;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace ZentaRen.Managers
{
    public class LaboratorioManager
    {

        /// <summary>
        /// The setter is public, so assigning a new list here replaces what GetById and GetAll work
        /// on. Assigning null makes GetById throw and GetAll return null.
        /// </summary>
        public List<Laboratorio> Laboratorios { get; set; }

        /// <summary>
        /// Each instance builds its own list and its own ImageSource objects, so two managers never
        /// share entries.
        /// </summary>
        public LaboratorioManager()
        {
            // Ids are 1, 2, 4, 5, 6 and 7, so list position and Id differ from the third entry on:
            // Laboratorios[2] has Id 4. Latitudes and longitudes are signed decimal degrees,
            // negative for south and west.
            Laboratorios = new List<Laboratorio>()
            {
                new Laboratorio {Id = 1, Nombre  = "RÍO GALLEGOS", 
                    Direccion = "Calle Ejemplo n° 101", 
                    Provincia = "RÍO GALLEGOS, SANTA CRUZ", 
                    Telefono = "(2966) 555-0101 / 555-0102", 
                    Latitud = -51.6272976, Longitud = -69.2124188,
                    HorarioSemana = "7:30hs. a 19:30hs.",
                    HorarioSabado = "9:00hs. a 12:30hs.",
                    Imagen = ImageSource.FromFile("lab_rio_gallegos.png"),
                    ImagenGrande = ImageSource.FromFile("lab_rio_gallegos_grande.png"),
                    Tipo = "LABORATORIO",
                    Color = "#fa7523"
                },
                new Laboratorio {Id = 2, Nombre  = "SAN JUAN BOSCO",
                    Direccion = "Calle Ejemplo n° 202", 
                    Provincia = "RÍO GALLEGOS, SANTA CRUZ", 
                    Telefono = "(2966) 555-0103 / 555-0104", 
                    Latitud = -51.6192995, Longitud = -69.2141929,
                    HorarioSemana = "7:30hs. a 19:30hs.",
                    HorarioSabado = "9:00hs. a 12:30hs.",
                    Imagen = ImageSource.FromFile("lab_san_juan_bosco.png"),
                    ImagenGrande = ImageSource.FromFile("lab_san_juan_bosco_grande.png"),
                    Tipo = "LABORATORIO",
                    Color = "#1b464f"
                },
                new Laboratorio {Id = 4, Nombre  = "RÍO TURBIO", 
                    Direccion = "Calle Ejemplo n° 303", 
                    Provincia = "RÍO TURBIO, SANTA CRUZ", 
                    Telefono = "(2902) 555-0105", 
                    Latitud = -51.5368962, Longitud = -72.3426063,
                    HorarioSemana = "8:00hs. a 12:30hs.",
                    HorarioSabado = "15:30hs. a 19:00hs.",
                    Imagen = ImageSource.FromFile("lab_rio_turbio.png"),
                    ImagenGrande = ImageSource.FromFile("lab_rio_turbio_grande.png"),
                    Tipo = "LABORATORIO",
                    Color = "#5c3846"
                },
                new Laboratorio {Id = 5, Nombre  = "GOB. GREGORES", 
                    Direccion = "Calle Ejemplo n° 404", 
                    Provincia = "GOB. GREGORES, SANTA CRUZ", 
                    Telefono = "(2962) 555-0106", 
                    Latitud = -48.7444818, Longitud = -70.2593378,
                    HorarioSemana = "7:30hs. a 12:30hs.",
                    HorarioSabado = "9:00hs. a 12:00hs.",
                    Imagen = ImageSource.FromFile("lab_gregores.png"),
                    ImagenGrande = ImageSource.FromFile("lab_gregores_grande.png"),
                    Tipo = "LABORATORIO",
                    Color = "#0a276f"
                },
                new Laboratorio {Id = 6, Nombre  = "PICO TRUNCADO", 
                    Direccion = "Calle Ejemplo 505", 
                    Provincia = "PICO TRUNCADO, SANTA CRUZ", 
                    Telefono = "(297) 555-0107", 
                    Latitud = -46.7955963, Longitud = -67.9624822,
                    HorarioSemana = "7:30hs. a 18:30hs.",
                    HorarioSabado = "9:00hs. a 12:30hs.",
                    Imagen = ImageSource.FromFile("lab_pico_truncado_grande.png"),
                    ImagenGrande = ImageSource.FromFile("lab_pico_truncado_grande.png"),
                    Tipo = "LABORATORIO",
                    Color = "#0a276f"
                },
                new Laboratorio {Id = 7, Nombre  = "SAN JULIAN", 
                    Direccion = "Calle Ejemplo 606", 
                    Provincia = "SAN JULIAN, SANTA CRUZ", 
                    Telefono = "(2962) 555-0108", 
                    Latitud = -49.3038826, Longitud = -67.7260698,
                    HorarioSemana = "7:30hs. a 12:30hs. y 15:30hs. a 19:30hs.",
                    HorarioSabado = "9:00hs. a 12:00hs.",
                    Imagen = ImageSource.FromFile("lab_san_julian_grande.png"),
                    ImagenGrande = ImageSource.FromFile("lab_san_julian_grande.png"),
                    Tipo = "LABORATORIO",
                    Color = "#0a276f"
                }
            };
        }
        /// <summary>
        /// Scans the list in order and returns the first entry whose Id matches, or null when none
        /// does. GetById(3) and GetById(0) both return null, so callers must check the result
        /// before using it.
        /// </summary>
        public Laboratorio GetById(int id)
        {
            return Laboratorios.FirstOrDefault(x => x.Id == id);
        }

        /// <summary>
        /// Returns the live list, not a copy: items added, removed or edited through the result are
        /// seen by later GetById calls on this instance.
        /// </summary>
        public List<Laboratorio> GetAll()
        {
            return Laboratorios;
        }
    }
}
