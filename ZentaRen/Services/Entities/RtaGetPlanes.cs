/*
 * Reply with a Plan list and an Error, both initialized non-null.
 */
using System.Collections.Generic;

namespace ZentaRen.Services.Entities
{
    public class RtaGetPlanes
    {
        public List<Plan> Planes = new List<Plan>();
        public Error Error = new Error();
    }
}
