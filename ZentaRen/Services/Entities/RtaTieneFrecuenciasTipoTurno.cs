/*
 * Answer to whether an appointment type has frequencies; its Error field starts non-null.
 */
namespace ZentaRen.Services.Entities
{
    public class RtaTieneFrecuenciasTipoTurno
    {
        public bool TieneFrecuencias { get; set; }
        public Error Error = new Error();
    }
}
