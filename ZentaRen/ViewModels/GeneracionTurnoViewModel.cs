/*
 * Drives the page that creates a turn. It keeps the chosen date range, loading and refresh state,
 * and the result or error of the request as bindable properties. The constructor derives
 * TipoTurnoFranja from the date range. GeneraTurno sends the request through ILaboratorioService
 * and sets TurnoGenerado on success, or IsError and ErrorCodigo on failure. GetModoPideReceta
 * stores its result in ModoPideReceta with the same error handling, and GetTipoTurnoDomicilios
 * returns a value without storing it. The spinner is switched by ChangeSpinnerState on entry and
 * exit of GeneraTurno.
 */
using ZentaRen.Services;
using ZentaRen.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZentaRen.ViewModels
{
    public class GeneracionTurnoViewModel : INotifyPropertyChanged
    {
        private bool _isError;
        private int _errorCodigo;
        private bool _turnoGenerado;
        private DateTime _fechaTurno;
        private DateTime _fechaTurnoHasta;
        private string _modoPideReceta;
        private bool _isLoading;
        private bool _isNotLoading;
        private bool _esTurnoNormal;
        private bool _tipoTurnoFranja;

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public bool IsError
        {
            get
            {
                return _isError;
            }
            set
            {
                _isError = value;
                OnPropertyChanged("IsError");
            }
        }
        public int ErrorCodigo
        {
            get
            {
                return _errorCodigo;
            }
            set
            {
                _errorCodigo = value;
                OnPropertyChanged("ErrorCodigo");
            }
        }
        public bool TurnoGenerado
        {
            get
            {
                return _turnoGenerado;
            }
            set
            {
                _turnoGenerado = value;
                OnPropertyChanged("TurnoGenerado");
            }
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
        public string ModoPideReceta
        {
            get
            {
                return _modoPideReceta;
            }
            set
            {
                _modoPideReceta = value;
                OnPropertyChanged("ModoPideReceta");
            }
        }
        public string NombreDia
        {
            get
            {
                return Utils.NombreDia(this.FechaTurno);
            }
        }
        /// <summary>
        /// IsLoading and IsNotLoading are kept opposite through this setter only. Setting
        /// IsNotLoading directly does not update IsLoading.
        /// </summary>
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                // IsNotLoading is updated and announced before IsLoading itself is announced.
                IsNotLoading = !IsLoading;
                OnPropertyChanged("IsLoading");
            }
        }
        public bool IsNotLoading
        {
            get
            {
                return _isNotLoading;
            }
            set
            {
                _isNotLoading = value;
                OnPropertyChanged("IsNotLoading");
            }
        }
        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { _isRefreshing = value; OnPropertyChanged("IsRefreshing"); }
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

        /// <summary>
        /// An onRefreshing of true toggles IsRefreshing. Otherwise IsLoading is toggled, which also
        /// flips IsNotLoading.
        /// </summary>
        public void ChangeSpinnerState(bool onRefreshing, bool value)
        {
            if (onRefreshing)
            {
                IsRefreshing = value;
            }
            else
            {
                IsLoading = value;
            }
        }

        /// <summary>
        /// The constructor stores both dates and decides TipoTurnoFranja from them.
        /// </summary>
        public GeneracionTurnoViewModel(DateTime argFechaTurno, DateTime argFechaTurnoHasta)
        {
            this.FechaTurno = argFechaTurno;
            this.FechaTurnoHasta = argFechaTurnoHasta;


            // Only a strictly later end gives true. For example, 10:00 to 12:00 on the same day
            // gives true, while equal dates, or an end earlier than the start, give false.
            if(argFechaTurnoHasta > argFechaTurno ) 
            {
                this.TipoTurnoFranja = true;
            }
            else
            {
                this.TipoTurnoFranja = false;
            } 
        }

        /// <summary>
        /// async void, so callers cannot await it. They learn the outcome from TurnoGenerado,
        /// IsError and ErrorCodigo through binding. The fecha argument is separate from FechaTurno,
        /// and FechaTurno is overwritten with it only on success.
        /// </summary>
        public async void GeneraTurno(int codPac, DateTime fecha, string tipoTurno, List<Services.Entities.Adjunto> adjuntos, string codSuc, bool onRefreshing)
        {
            try
            {
                this.ChangeSpinnerState(onRefreshing, true);

                ILaboratorioService _webApiWrapper = DependencyService.Get<ILaboratorioService>();

                // Apart from the token, codPac, fecha, tipoTurno, adjuntos and codSuc, every
                // argument is passed as an empty string.
                var resultado = await _webApiWrapper.GenerarTurnoAsync(Services.Seguridad.ServiceToken, codPac, fecha, tipoTurno, adjuntos, "", "", "", "", "", "", "", "", codSuc, "", "");

                if (resultado.Error.Codigo == 0)
                {
                    // Success needs both an error code of 0 and TurnoGenerado set in the result.
                    if (resultado.TurnoGenerado == true)
                    {
                        this.FechaTurno = fecha;
                        this.TurnoGenerado = true;
                    }
                    else
                    {
                        // This branch runs when the code is 0, so ErrorCodigo is set to 0 while
                        // IsError becomes true.
                        this.ErrorCodigo = resultado.Error.Codigo;
                        this.IsError = true;
                    }
                }
                else
                {
                    this.ErrorCodigo = resultado.Error.Codigo;
                    this.IsError = true;
                }

                // The spinner is turned off on every path that does not throw, and again in catch
                // for the path that does.
                this.ChangeSpinnerState(onRefreshing, false);

            }
            catch
            {
                this.ErrorCodigo = -1;
                this.IsError = true;
                this.ChangeSpinnerState(onRefreshing, false);
            }

        }

        /// <summary>
        /// Returns Valor when it is non-empty. A null or empty Valor, or an exception, returns "",
        /// so the result is never null.
        /// </summary>
        public async Task<string> GetTipoTurnoDomicilios()
        {
            try
            {
                string salida = "";
                ILaboratorioService _webApiWrapper = DependencyService.Get<ILaboratorioService>();
                var resultado = await _webApiWrapper.GetTipoTurnoDomiciliosAsync(Services.Seguridad.ServiceToken);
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
        /// Same logic as in the other view models: on an error code or an exception, ModoPideReceta
        /// becomes "N", and ErrorCodigo gets the service code or -1.
        /// </summary>
        public async Task GetModoPideReceta()
        {
            try
            {
                ILaboratorioService _webApiWrapper = DependencyService.Get<ILaboratorioService>();

                var resultado = await _webApiWrapper.GetModoPideRecetaAsync(Services.Seguridad.ServiceToken);

                if (resultado.Error.Codigo == 0)
                {
                    this.ModoPideReceta = resultado.ModoPideReceta;
                }
                else
                {
                    this.ModoPideReceta = "N";
                    this.ErrorCodigo = resultado.Error.Codigo;
                    this.IsError = true;
                }
            }
            catch
            {
                this.ModoPideReceta = "N";
                this.ErrorCodigo = -1;
                this.IsError = true;
            }
        }
    }
}
