/*
 * Backs the start page. It shows the session held by App.Current and performs login through
 * ILaboratorioService. The constructor copies the current session into CodPac, NombrePaciente,
 * Usuario and Logueado. IniciarSesion stores a successful login both in App.Current and in these
 * properties. Logueado and Procesando each keep a negated twin, NoLogueado and NoProcesando, in
 * step from their setters. TieneSucursales and GetTipoTurnoPorDefecto return service values
 * directly, falling back to false and "" on exceptions.
 */
using ZentaRen.Services;
using ZentaRen.Tools;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZentaRen.ViewModels
{
    public class InicioViewModel : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The CallerMemberName default fills in the caller's name only when no argument is given.
        /// The setters here all pass an explicit name.
        /// </summary>
        private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        #region Constructor
        /// <summary>
        /// The session is read from App.Current at construction only, so a later change in
        /// App.Current reaches these properties only through IniciarSesion or direct sets.
        /// </summary>
        public InicioViewModel()
        {
            this.Logueado = App.Current.IsLoggedIn();
            this.CodPac = App.Current.GetCodPac();
            this.NombrePaciente = App.Current.GetNombrePaciente();
            this.Usuario = App.Current.GetUsuario();
            this.Procesando = false;
            this.NoProcesando = true;
        }
        #endregion

        #region Propiedades
        private int _codPac;
        public int CodPac
        {
            get { return _codPac; }
            set
            {
                _codPac = value;
                this.RaisePropertyChanged("CodPac");
            }
        }
        private string _nombrePaciente;
        public string NombrePaciente
        {
            get { return _nombrePaciente; }
            set
            {
                _nombrePaciente = value;
                this.RaisePropertyChanged("NombrePaciente");
            }
        }
        private string _usuario;
        public string Usuario
        {
            get { return _usuario; }
            set
            {
                _usuario = value;
                this.RaisePropertyChanged("Usuario");
            }
        }
        private bool _logueado;
        public bool Logueado
        {
            get { return _logueado; }
            set
            {
                _logueado = value;
                // NoLogueado is always set here as the negation, so bindings can show opposite
                // controls without a converter.
                this.NoLogueado = !this.Logueado;
                this.RaisePropertyChanged("Logueado");
            }
        }
        private bool _noLogueado;
        public bool NoLogueado
        {
            get { return _noLogueado; }
            set
            {
                _noLogueado = value;
                this.RaisePropertyChanged("NoLogueado");
            }
        }

        private bool _procesando;
        public bool Procesando
        {
            get { return _procesando; }
            set
            {
                _procesando = value;
                // Same pattern as Logueado: NoProcesando is derived and announced before
                // Procesando.
                this.NoProcesando = !this.Procesando;
                this.RaisePropertyChanged("Procesando");
            }
        }

        private bool _noProcesando;
        public bool NoProcesando
        {
            get { return _noProcesando; }
            set
            {
                _noProcesando = value;
                this.RaisePropertyChanged("NoProcesando");
            }
        }
        #endregion

        #region public Void
        /// <summary>
        /// async void: the caller cannot await the login. Processing state is reported through
        /// Procesando, which every path sets to false, and a successful login through Logueado.
        /// </summary>
        public async void IniciarSesion(string usuario, string password)
        {
            try
            {
                var serviceToken = Seguridad.ServiceToken;
                var user = await DependencyService.Get<ILaboratorioService>().LoginAsync(serviceToken, usuario, password);

                // A Cod_Pac greater than 0 marks a successful login. Zero or a negative value is
                // treated as a rejected user and password.
                if (user.Cod_Pac > 0)
                {
                    // The display name is built as last name, comma, first name. For example,
                    // "Perez" and "Ana" give "Perez, Ana". The same string goes to App.Current and
                    // to NombrePaciente.
                    var nombrePaciente = user.ApellidoPaciente + ", " + user.NombrePaciente;
                    App.Current.Login(user.Cod_Pac, nombrePaciente, usuario);
                    this.Logueado = true;
                    this.CodPac = user.Cod_Pac;
                    this.NombrePaciente = nombrePaciente;
                    this.Usuario = usuario;
                }
                else
                {
                    DependencyService.Get<IToast>().Show("Usuario y/o contraseña inválidos.");
                }

                // Procesando is cleared whether the login succeeded or was rejected. The catch
                // block clears it too when the call throws.
                this.Procesando = false;
            }
            catch (Exception)
            {
                this.Procesando = false;
            }

        }

        /// <summary>
        /// Returns the service's Valor flag, and false when the call throws.
        /// </summary>
        public async Task<bool> TieneSucursales()
        {

            try
            {
                bool salida = false;

                var serviceToken = Seguridad.ServiceToken;
                var resultado = await DependencyService.Get<ILaboratorioService>().TieneSucursalesAsync(serviceToken);

                if (resultado.Valor)
                {
                    salida = true;
                }

                return salida;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns Valor as received, with no check of an error code. "" is returned only when an
        /// exception is thrown.
        /// </summary>
        public async Task<string> GetTipoTurnoPorDefecto()
        {
            try
            {
                var serviceToken = Seguridad.ServiceToken;
                var resultado = await DependencyService.Get<ILaboratorioService>().GetTipoTurnoPorDefectoAsync(serviceToken);

                return resultado.Valor;
            }
            catch
            {
                return "";
            }
        }

        #endregion
    }
}
