/*
 * Carries the details of a turn about to be confirmed (patient code, date range, turn type, branch
 * code, optional photo) as bindable properties. It also asks ILaboratorioService for values tied
 * to the turn type. The full constructor stores its arguments and then starts SeteaModoTipoTurno
 * without waiting for it. That method awaits GetModoTipoTurno and sets TipoTurnoFranja once the
 * service answers. Until the answer arrives, TipoTurnoFranja keeps its default of false.
 * GetTipoTurnoDomicilios is independent and returns its value instead of storing it.
 */
using ZentaRen.Services;
using ZentaRen.Services.Entities;
using ZentaRen.Tools;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZentaRen.ViewModels
{
    public class ConfirmacionTurnoViewModel : INotifyPropertyChanged
    {

        private DateTime _fechaTurno;
        private DateTime _fechaTurnoHasta;
        private int _codPac;
        private string _tipoTurno;
        private byte[] _fotoReceta;
        private string _codSuc;
        private bool _esDomicilio;
        private bool _esTurnoNormal;
        private bool _tieneReceta;
        private bool _tipoTurnoFranja;

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public DateTime FechaTurno
        {
            get
            {
                return _fechaTurno;
            }
            set
            {
                _fechaTurno = value;
                OnPropertyChanged("FechaTurno");
            }
        }
        public DateTime FechaTurnoHasta
        {
            get
            {
                return _fechaTurnoHasta;
            }
            set
            {
                _fechaTurnoHasta = value;
                OnPropertyChanged("FechaTurnoHasta");
            }
        }
        /// <summary>
        /// Recomputed from FechaTurno through Utils.NombreDia on each read. No notification is
        /// raised under this name.
        /// </summary>
        public string NombreDia
        {
            get
            {
                return Utils.NombreDia(this.FechaTurno);
            }
        }
        public int CodPac
        {
            get
            {
                return _codPac;
            }
            set
            {
                _codPac = value;
                OnPropertyChanged("CodPac");
            }
        }
        public string TipoTurno
        {
            get
            {
                return _tipoTurno;
            }
            set
            {
                _tipoTurno = value;
                OnPropertyChanged("TipoTurno");
            }
        }
        /// <summary>
        /// Holds the raw image bytes. The setter stores the array reference it is given and raises
        /// FotoReceta.
        /// </summary>
        public byte[] FotoReceta
        {
            get
            {
                return _fotoReceta;
            }
            set
            {
                _fotoReceta = value;
                OnPropertyChanged("FotoReceta");
            }
        }
        public string CodSuc
        {
            get
            {
                return _codSuc;
            }
            set
            {
                _codSuc = value;
                OnPropertyChanged("CodSuc");
            }
        }
        public bool EsDomicilio
        {
            get
            {
                return _esDomicilio;
            }
            set
            {
                _esDomicilio = value;
                OnPropertyChanged("EsDomicilio");
            }
        }
        public bool EsTurnoNormal
        {
            get
            {
                return _esTurnoNormal;
            }
            set
            {
                _esTurnoNormal = value;
                OnPropertyChanged("EsTurnoNormal");
            }
        }
        public bool TieneReceta
        {
            get
            {
                return _tieneReceta;
            }
            set
            {
                _tieneReceta = value;
                OnPropertyChanged("TieneReceta");
            }
        }
        public bool TipoTurnoFranja
        {
            get
            {
                return _tipoTurnoFranja;
            }
            set
            {
                _tipoTurnoFranja = value;
                OnPropertyChanged("TipoTurnoFranja");
            }
        }

        #region Constructores
        public ConfirmacionTurnoViewModel()
        {

        }

        /// <summary>
        /// Properties are assigned through their setters, so each raises PropertyChanged. No
        /// handler can be attached yet during construction, so these events reach no one.
        /// </summary>
        public ConfirmacionTurnoViewModel(int codPac, DateTime fechaTurno, DateTime fechaTurnoHasta, string tipoTurno, string codSuc)
        {
            CodPac = codPac;
            FechaTurno = fechaTurno;
            FechaTurnoHasta = fechaTurnoHasta;
            TipoTurno = tipoTurno;
            CodSuc = codSuc;
            // The call is not awaited, so the constructor returns before TipoTurnoFranja reflects
            // the service's answer. The property's change notification tells bindings when it
            // does.
            SeteaModoTipoTurno(tipoTurno);
        }
        #endregion

        #region Métodos

        /// <summary>
        /// Being async void, any exception that escaped here could not be observed by the caller.
        /// GetModoTipoTurno(tipoTurno) catches its own exceptions and returns "" instead.
        /// </summary>
        private async void SeteaModoTipoTurno(string tipoTurno)
        {
            string modoTipoTurno = await GetModoTipoTurno(tipoTurno);

            // Only an exact "F" gives true. null, "" from a failure, or any other value gives
            // false.
            if (modoTipoTurno == "F")
            {
                TipoTurnoFranja = true;
            }
            else
            {
                TipoTurnoFranja = false;
            }
        }

        /// <summary>
        /// Returns "" when the service value is null or empty, or when the call throws, so callers
        /// never receive null from this method.
        /// </summary>
        public async Task<string> GetTipoTurnoDomicilios()
        {
            try
            {
                string salida = "";
                ILaboratorioService _webApiWrapper = DependencyService.Get<ILaboratorioService>();
                var resultado = await _webApiWrapper.GetTipoTurnoDomiciliosAsync(Seguridad.ServiceToken);
                // A null or empty Valor leaves salida as "". For example, null returns "" and "X"
                // returns "X".
                if (!string.IsNullOrEmpty(resultado.Valor))
                {
                    salida = resultado.Valor;
                }
                return salida;
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Unlike GetTipoTurnoDomicilios, this returns resultado.Modo as is, without checking
        /// the error code, so the result can be null.
        /// </summary>
        public async Task<string> GetModoTipoTurno(string tipoTurno)
        {
            try
            {

                ILaboratorioService _webApiWrapper = DependencyService.Get<ILaboratorioService>();
                var resultado = await _webApiWrapper.GetModoTipoTurnoAsync(Seguridad.ServiceToken, tipoTurno);
                return resultado.Modo;
            }
            catch
            {
                return "";
            }

        }


        #endregion
    }


}
