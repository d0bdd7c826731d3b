/*
 * Loads the days that still have free turns for a TipoTurno into Dias. It also exposes the type's
 * mode, the prescription mode and the TipoTurno for a codSuc as notifying properties. Either
 * constructor starts CargaDias without awaiting it, using the given type or the fixed "CARDI"
 * code. GetModoTipoTurno, GetModoPideReceta and GetTipoTurno are awaitable, only update properties
 * and catch their own exceptions. Failures become ErrorCodigo and, for some methods, IsError.
 */
using ZentaRen.Models;
using ZentaRen.Services;
using ZentaRen.Services.Entities;
using ZentaRen.Tools;
using ZentaRen.Views;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZentaRen.ViewModels
{
    public class TurnoDiasDisponiblesViewModel : INotifyPropertyChanged
    {
        private bool _isLoading;
        private bool _isError;
        private string _modoTipoTurno;
        private int _errorCodigo;
        private string _modoPideReceta;
        /// <summary>
        /// Set by the one-argument constructor and by GetTipoTurno.
        /// </summary>
        string _tipoTurno;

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

        public string ModoTipoTurno
        {
            get
            {
                return _modoTipoTurno;
            }
            set
            {
                _modoTipoTurno = value;
                OnPropertyChanged("ModoTipoTurno");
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


        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { _isRefreshing = value; OnPropertyChanged("IsRefreshing"); }
        }


        public System.Collections.ObjectModel.ObservableCollection<Dia> Dias { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
        public TurnoDiasDisponiblesViewModel()
        {
            // Loads with the fixed "CARDI" code without storing it in TipoTurno, which stays null.
            string tipoTurno = "CARDI";

            CargaDias(tipoTurno, false);
        }

        public TurnoDiasDisponiblesViewModel(string argTipoTurno)
        {
            
            TipoTurno = argTipoTurno;

            CargaDias(TipoTurno, false);
        }

        /// <summary>
        /// onRefreshing true toggles IsRefreshing only; false toggles IsLoading only.
        /// </summary>
        public void ChangeSpinnerState(bool onRefreshing, bool value)
        {
            if (onRefreshing)
            {
                this.IsRefreshing = value;
                return;
            }
            this.IsLoading = value;
        }

        /// <summary>
        /// async void; errors are caught inside. Dias is replaced, not cleared, and the replacement
        /// is announced to the bindings.
        /// </summary>
        public async void CargaDias(string tipoTurno, bool onRefreshing)
        {
            try
            {
                ChangeSpinnerState(onRefreshing, true);
                // Because this happens before the await, the bound list is empty during the load,
                // and earlier days are gone even if the call then fails.
                Dias = new ObservableCollection<Dia>();
                OnPropertyChanged("Dias");


                var rtaGetDisponibilidadDias = await DependencyService.Get<ILaboratorioService>().GetDisponibilidadDiasAsync(Seguridad.ServiceToken, tipoTurno);
                // A null reply or a null Error throws here and ends in the catch with ErrorCodigo
                // -1.
                if (rtaGetDisponibilidadDias.Error.Codigo == 0)
                {
                    // Only a successful load clears IsError; no other method here resets it.
                    IsError = false;
                    foreach (var dia in rtaGetDisponibilidadDias.Dias)
                    {
                        // Days with zero free turns are skipped; a reply of three days with 2, 0
                        // and 5 free gives two entries.
                        if (dia.TurnosDisponibles > 0)
                        {
                            // Each kept day is copied into a new Dia that also carries its weekday
                            // name from Utils.NombreDia.
                            var d = new Dia();
                            d.FechaDia = dia.FechaDia;
                            d.EsFeriado = dia.EsFeriado;
                            d.TurnosDisponibles = dia.TurnosDisponibles;
                            d.TurnosOcupados = dia.TurnosOcupados;
                            d.NombreDia = Utils.NombreDia(d.FechaDia);
                            Dias.Add(d);
                        }
                    }
                   
                }
                else
                {
                    ErrorCodigo = rtaGetDisponibilidadDias.Error.Codigo;
                    IsError = true;
                }

                ChangeSpinnerState(onRefreshing, false);
            }
            catch
            {
                ErrorCodigo = -1;
                IsError = true;
                ChangeSpinnerState(onRefreshing, false);
            }

        }

        /// <summary>
        /// On success sets ModoTipoTurno; a nonzero Codigo or an exception sets ErrorCodigo (-1 for
        /// exceptions) and IsError.
        /// </summary>
        public async Task GetModoTipoTurno(string tipoTurno)
        {
            try
            {
                var rta = await DependencyService.Get<ILaboratorioService>().GetModoTipoTurnoAsync(Seguridad.ServiceToken, tipoTurno);
                if (rta.Error.Codigo == 0)
                {
                    ModoTipoTurno = rta.Modo;
                }
                else
                {
                    ErrorCodigo = rta.Error.Codigo;
                    IsError = true;
                }
            }
            catch
            {
                ErrorCodigo = -1;
                IsError = true;
            }

        }

        /// <summary>
        /// Falls back to "N" on a nonzero Codigo or an exception; only the Codigo path records
        /// ErrorCodigo, and IsError is never set.
        /// </summary>
        public async Task GetModoPideReceta()
        {
            try
            {
                var rta = await DependencyService.Get<ILaboratorioService>().GetModoPideRecetaAsync(Seguridad.ServiceToken);
                if (rta.Error.Codigo == 0)
                {
                    ModoPideReceta = rta.ModoPideReceta;
                    
                }
                else
                {
                    ModoPideReceta = "N";
                    ErrorCodigo = rta.Error.Codigo;                  
                }
            }
            catch
            {
                ModoPideReceta = "N";
            }

        }

        /// <summary>
        /// Returns the TipoTurno property rather than a local result, so the value reflects
        /// whatever this call left in it.
        /// </summary>
        public async System.Threading.Tasks.Task<string> GetTipoTurno(string codSuc)
        {
            try
            {

                var rta = await DependencyService.Get<ILaboratorioService>().GetTiposDeTurnoDeSucursalAsync(Seguridad.ServiceToken, codSuc);
                if (rta.Error.Codigo == 0)
                {
                    if (rta.TiposDeTurnos.Count > 0)
                    {
                        // Each entry overwrites TipoTurno, so the last one wins: types [X, Y]
                        // leave Y.
                        foreach (TipoDeTurno tipoDeTurno in rta.TiposDeTurnos)
                        {
                            TipoTurno = tipoDeTurno.TipoTurno;
                        }
                    }
                    else
                    {
                        // An empty list or a nonzero Codigo leaves TipoTurno unchanged, so the
                        // previous value (null if never set) is returned.
                        ErrorCodigo = -1;
                    }
                }
                else
                {
                    ErrorCodigo = rta.Error.Codigo;
                }

                return TipoTurno;
            }
            catch
            {
                // Only an exception returns an empty string, and TipoTurno is then left untouched.
                return "";
            }

        }





    }
}
