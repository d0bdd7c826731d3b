using System;

namespace ZentaRen.Tools
{
    // esta clase es para funciones utilitarias que no necesitan de dependencias de plataforma
    public class Utils
    {
        // funcion que convieren una fecha en el nombre del dia de la semana
        public static string NombreDia(DateTime fecha)
        {
            // DayOfWeek counts from Sunday as 0, so the array below must start with Domingo.
            int i = (int)fecha.DayOfWeek;
            // Names are written without accents. Example: a Wednesday gives index 3, which is
            // "Miercoles".
            string[] dia = new string[] { "Domingo", "Lunes", "Martes", "Miercoles", "Jueves", "Viernes", "Sabado" };

            return dia[i];

        }
    }
}
