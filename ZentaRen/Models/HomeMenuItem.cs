/*
 * Defines the main menu's navigation destinations and a menu entry that pairs one destination with
 * its displayed title.
 */
namespace ZentaRen.Models
{
    public enum MenuItemType
    {
        Inicio,
        Resultados,
        Laboratorios,
        PreguntasFrecuentes,
        TurnosConsultas,
        CambiarPassword,
        MisTurnos,
        Domicilio,
    }
    public class HomeMenuItem
    {
        public MenuItemType Id { get; set; }

        public string Title { get; set; }
    }
}
