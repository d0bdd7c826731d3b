/*
 * Loads the free time slots for one date and TipoTurno into HorariosDisponibles, keeping only
 * slots with free turns that have not yet passed. Each kept slot is stamped with the view model's
 * ModoAgenda and ModoFranja flags. The constructor derives those flags from its modoTipoTurno
 * argument and then starts the load without awaiting it. GetModoTipoTurno and GetModoPideReceta
 * are separate awaitable lookups that only update notifying properties and catch their own
 * exceptions.
 */
using ZentaRen.Models;
using ZentaRen.Services;
using Xamarin.Forms;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;


namespace ZentaRen.ViewModels
{
    public class TurnoDisponibilidadHorariaViewModel : INotifyPropertyChanged
    {

        private bool _isLoading;
        private bool _isError;
        private int _errorCodigo;
        private string _modoPideReceta;
        /// <summary>
        /// Set only by GetModoTipoTurno; the constructor's modoTipoTurno argument is not stored
        /// here.
        /// </summary>
        string _modoTipoTurno;
        bool _modoAgenda = false;
        bool _modoFranja = false;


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

        public bool ModoAgenda
        {
            get
            {
                return _modoAgenda;
            }
            set
            {
                _modoAgenda = value;
                OnPropertyChanged("ModoAgenda");
            }
        }

        public bool ModoFranja
        {
            get
            {
                return _modoFranja;
            }
            set
            {
                _modoFranja = value;
                OnPropertyChanged("ModoFranja");
            }
        }
        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { _isRefreshing = value; OnPropertyChanged("IsRefreshing"); }
        }


        public System.Collections.ObjectModel.ObservableCollection<HorarioDisponible> HorariosDisponibles { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }



        public TurnoDisponibilidadHorariaViewModel(DateTime fecha, string tipoTurno, string modoTipoTurno)
        {

            // "F" gives ModoFranja true and ModoAgenda false, "A" the reverse, and any other value
            // leaves both false.
            if (modoTipoTurno == "F") { ModoFranja = true; } else { ModoFranja = false; }
            if (modoTipoTurno == "A") { ModoAgenda = true; } else { ModoAgenda = false; }
            
            // The flags are set before the load starts, so the slots it keeps are stamped with
            // them; ModoTipoTurno is still null at this point.
            CargaDisponibilidadHoraria(fecha, tipoTurno, false);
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
        /// async void; failures go to the catch. HorariosDisponibles is replaced and announced to
        /// the bindings.
        /// </summary>
        public async void CargaDisponibilidadHoraria(DateTime fecha, string tipoTurno, bool onRefreshing)
        {
            try
            {

                ChangeSpinnerState(onRefreshing, true);
                // Because this happens before the await, the bound list is empty during the load
                // and stays empty if the call fails.
                HorariosDisponibles = new ObservableCollection<HorarioDisponible>();
                OnPropertyChanged("HorariosDisponibles");
                var rtaGetDisponibilidadHoraria = await DependencyService.Get<ILaboratorioService>().GetDisponibilidadHorariaAsync(Seguridad.ServiceToken, fecha, tipoTurno);
                // A null reply or a null Error throws here and ends in the catch with ErrorCodigo
                // -1.
                if (rtaGetDisponibilidadHoraria.Error.Codigo == 0)
                {
                    // IsError is cleared only here, after a successful reply.
                    IsError = false;
                    

                    foreach (var horarioDisponible in rtaGetDisponibilidadHoraria.Horarios)
                    {
                        // Equal start and end marks a single instant. It is kept only with free
                        // turns and a start strictly after now, so a 10:00 slot read at 10:00 is
                        // dropped.
                        if (horarioDisponible.FechaHoraDesde == horarioDisponible.FechaHoraHasta)
                        {
                            if (horarioDisponible.TurnosDisponibles > 0 && horarioDisponible.FechaHoraDesde > DateTime.Now)
                            {
                                // Each kept slot copies the view model's flags as they stand when
                                // the reply arrives.
                                horarioDisponible.ModoAgenda = ModoAgenda;
                                horarioDisponible.ModoFranja = ModoFranja;
                                HorariosDisponibles.Add(horarioDisponible);
                            }
                        }
                        else
                        {
                            // A range with free turns is kept while now is before its start or
                            // inside [start, end): 10:00-12:00 is kept at 9:00 or 11:00 and
                            // dropped at 12:00.
                            if (horarioDisponible.TurnosDisponibles > 0)
                            {
                                if(DateTime.Now<= horarioDisponible.FechaHoraDesde || (DateTime.Now >= horarioDisponible.FechaHoraDesde && DateTime.Now < horarioDisponible.FechaHoraHasta))
                                {
                                    horarioDisponible.ModoAgenda = ModoAgenda;
                                    horarioDisponible.ModoFranja = ModoFranja;
                                    HorariosDisponibles.Add(horarioDisponible);
                                }
                               
                            }
                        }
                    }
                    // This only raises the view model's ModoFranja; slots already added keep the
                    // values copied above.
                    if (ModoTipoTurno == "F") { ModoFranja = true; }
                    
                   
                }
                else
                {
                    ErrorCodigo = rtaGetDisponibilidadHoraria.Error.Codigo;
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



    }
}
