namespace ZentaRen.Services
{
    // esta clase no hay que tocarla, es para hacer autenticacion, por ahora es nada mas que un string hardcodeado
    public static class Seguridad
    {
        /// <summary>
        /// Token passed as the first argument of every authenticated service call.
        /// </summary>
        public static string ServiceToken
        {
            get { return "YOUR_SERVICE_TOKEN"; }
        }

    }
}
