/*
 * Loads the list of branches from ILaboratorioService into an observable collection for a
 * selection page, with loading and refresh spinners and error properties. The constructor starts
 * CargaSucursales(false) without awaiting it, so the list fills after construction. GetTipoTurno
 * looks up the turn type of one branch and stores it in TipoTurno as well as returning it.
 */
using ZentaRen.Models;
using ZentaRen.Services;
using ZentaRen.Services.Entities;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZentaRen.ViewModels
{
    public class EligeSucursalViewModel : INotifyPropertyChanged
    {
        private bool _isLoading;
        private bool _isError;
        private int _errorCodigo;
        private string _tipoTurno;

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                OnPropertyChanged("IsLoading");
            }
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
        /// CargaSucursales raises PropertyChanged for Sucursales when it replaces the collection.
        /// </summary>
        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { _isRefreshing = value; OnPropertyChanged("IsRefreshing"); }
        }
        public ObservableCollection<Sucursal> Sucursales { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        /// <summary>
        /// CargaSucursales is async void, so the constructor cannot wait for it or see its
        /// exceptions. Any failure is recorded in IsError and ErrorCodigo instead.
        /// </summary>
        public EligeSucursalViewModel()
        {
            CargaSucursales(false);
        }

        /// <summary>
        /// Chooses which indicator to toggle. A pull-to-refresh load drives IsRefreshing, and an
        /// initial load drives IsLoading, so each spinner is turned off by the same path that
        /// turned it on.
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
        /// Each call replaces Sucursales. The spinner is turned off on both the success path and
        /// the catch path.
        /// </summary>
        public async void CargaSucursales(bool onRefreshing)
        {
            try
            {
                this.ChangeSpinnerState(onRefreshing, true);

                // A new collection is created on every load instead of clearing the old one, and
                // the bound view is told of it.
                this.Sucursales = new ObservableCollection<Sucursal>();
                OnPropertyChanged("Sucursales");

                ILaboratorioService _webApiWrapper = DependencyService.Get<ILaboratorioService>();
                var resultado = await _webApiWrapper.GetSucursalesAsync(Seguridad.ServiceToken);
                // On success IsError is reset to false, so a later refresh clears an error shown
                // by an earlier one. ErrorCodigo keeps its old value.
                if (resultado.Error.Codigo == 0)
                {
                    this.IsError = false;
                    foreach (var item in resultado.Sucursales)
                    {
                        this.Sucursales.Add(item);
                    }
                }
                else
                {
                    this.ErrorCodigo = resultado.Error.Codigo;
                    this.IsError = true;
                }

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
        /// Returns the turn type stored in TipoTurno, or "" if an exception is thrown. On an error
        /// code or an empty list it returns whatever TipoTurno held before, which is null on a new
        /// instance. These paths set ErrorCodigo but never IsError.
        /// </summary>
        public async Task<string> GetTipoTurno(string codSuc)
        {
            try
            {
                ILaboratorioService _webApiWrapper = DependencyService.Get<ILaboratorioService>();

                var resultado = await _webApiWrapper.GetTiposDeTurnoDeSucursalAsync(Seguridad.ServiceToken, codSuc);
                if (resultado.Error.Codigo == 0)
                {
                    if (resultado.TiposDeTurnos.Count > 0)
                    {
                        // Every item overwrites TipoTurno, so the value left is the trimmed type
                        // of the last item. For example, items " P1" and "P2 " leave "P2".
                        foreach (var item in resultado.TiposDeTurnos)
                        {
                            this.TipoTurno = item.TipoTurno.Trim();
                        }
                    }
                    else
                    {
                        // An empty list is recorded as -1, the same code the other methods use for
                        // exceptions.
                        this.ErrorCodigo = -1;
                    }
                }
                else
                {
                    this.ErrorCodigo = resultado.Error.Codigo;
                }

                return this.TipoTurno;
            }
            catch
            {
                return "";
            }

        }
    }
}
