/*
 * Loads the turns of the patient whose code App.Current.GetCodPac() returns into the MisTurnos
 * collection, and cancels a turn by order number, through the ILaboratorioService resolved from
 * DependencyService. Loading, refreshing, error and empty-list state reach the bindings through
 * property-change events. The constructor starts the first load without awaiting it; later loads
 * call the same method with onRefreshing true, so only IsRefreshing toggles. Each loaded MiTurno
 * gets its weekday name and mode flags, derived from ModoTipoTurno, before it is added.
 * CancelarTurno reports its outcome with a toast and hands the reply back to the caller.
 */
using ZentaRen.Models;
using ZentaRen.Services;
using ZentaRen.Tools;
using ZentaRen.Views;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace ZentaRen.ViewModels
{
    public class MisTurnosViewModel : INotifyPropertyChanged
    {
        private bool _isLoading;
        private bool _isError;
        private bool _sinTurnos;
        /// <summary>
        /// Last failure code: the service's nonzero Codigo, or -1 when the reply, its Error or the
        /// call itself fails, or when a cancel returns Cancelado false.
        /// </summary>
        private int _errorCodigo;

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

        public bool SinTurnos
        {
            get
            {
                return _sinTurnos;
            }
            set
            {
                _sinTurnos = value;
                OnPropertyChanged("SinTurnos");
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

        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { _isRefreshing = value; OnPropertyChanged("IsRefreshing"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached; each setter above calls it with
        /// its own property name.
        /// </summary>
        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }
        /// <summary>
        /// Created once in the constructor and then cleared and refilled in place by this class, so
        /// bindings keep the same collection instance.
        /// </summary>
        public ObservableCollection<MiTurno> MisTurnos { get; set; }

        public MisTurnosViewModel()
        {
            // The collection must exist before CargaMisTurnos runs, because the load adds to it.
            MisTurnos = new ObservableCollection<MiTurno>();
            // async void call: the constructor returns before the turns arrive, and any exception
            // is handled inside CargaMisTurnos.
            CargaMisTurnos(false);
        }

        /// <summary>
        /// onRefreshing true drives IsRefreshing only; false drives IsLoading only.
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
        /// async void, so callers cannot await it; each failure is caught and turned into IsError
        /// with ErrorCodigo.
        /// </summary>
        public async void CargaMisTurnos(bool onRefreshing)
        {
            try
            {
                // Read inside the try, so a failure here also ends in the catch with ErrorCodigo
                // -1.
                int codPac = App.Current.GetCodPac();

                ChangeSpinnerState(onRefreshing, true);

                var rtaGetMisTurnos = await DependencyService.Get<ILaboratorioService>().GetMisTurnosAsync(Seguridad.ServiceToken, codPac);


                // Three failure layers: a null reply and a null Error both set -1, and a nonzero
                // Codigo is copied as is.
                if (rtaGetMisTurnos != null)
                {
                    if (rtaGetMisTurnos.Error != null)
                    {
                        if (rtaGetMisTurnos.Error.Codigo == 0)
                        {
                            IsError = false;

                            // Clearing only on success keeps the previous list visible when a
                            // reload fails.
                            if (MisTurnos != null && MisTurnos.Count > 0)
                            {
                                MisTurnos.Clear();
                            }

                            foreach (MiTurno miTurno in rtaGetMisTurnos.MisTurnos)
                            {
                                // Utils.NombreDia indexes by DayOfWeek from Sunday as 0, so a
                                // Sunday date gives "Domingo".
                                miTurno.NombreDia = Utils.NombreDia(miTurno.FechaTurno);

                                // "F" sets ModoFranja and "A" sets ModoAgenda; "D" marks
                                // EsDomicilio, and any other value, "F" and "A" included, leaves
                                // EsTurnoNormal true.
                                if (miTurno.ModoTipoTurno == "F") { miTurno.ModoFranja = true; } else { miTurno.ModoFranja = false; }
                                if (miTurno.ModoTipoTurno == "A") { miTurno.ModoAgenda = true; } else { miTurno.ModoAgenda = false; }
                                if (miTurno.ModoTipoTurno == "D")
                                {
                                    miTurno.EsDomicilio = true; miTurno.EsTurnoNormal = false;
                                }
                                else
                                {
                                    miTurno.EsDomicilio = false; miTurno.EsTurnoNormal = true;
                                }
                                MisTurnos.Add(miTurno);
                            }

                            // SinTurnos is only updated on a successful reply, so an error keeps
                            // its previous value.
                            if (MisTurnos.Count == 0)
                            {
                                SinTurnos = true;
                            }
                            else
                            {
                                SinTurnos = false;
                            }

                        }
                        else
                        {
                            ErrorCodigo = rtaGetMisTurnos.Error.Codigo;
                            IsError = true;
                        }
                    }
                    else
                    {
                        ErrorCodigo = -1;
                        IsError = true;
                    }
                }
                else
                {
                    ErrorCodigo = -1;
                    IsError = true;
                }
                // Both spinners end off: this clears the active one, and IsLoading is cleared
                // again in either mode.
                ChangeSpinnerState(onRefreshing, false);
                IsLoading = false;

            }
            catch
            {
                ErrorCodigo = -1;
                IsError = true;
                ChangeSpinnerState(onRefreshing, false);
                IsLoading = false;
            }

        }


        /// <summary>
        /// Returns the service reply as is, which is null when the service returns null; an
        /// exception instead yields a new reply with Cancelado false and an Error of -1 carrying
        /// the exception message. IsError is never set here.
        /// </summary>
        public async System.Threading.Tasks.Task<Services.Entities.RtaCancelarTurno> CancelarTurno(bool onRefreshing, int nroOrden)
        {
            Services.Entities.RtaCancelarTurno rta = null;
            try
            {

                ChangeSpinnerState(onRefreshing, true);
                rta = await DependencyService.Get<ILaboratorioService>().CancelarTurnoAsync(Seguridad.ServiceToken, nroOrden);
                if (rta != null)
                {
                    // A null Error throws on this read and ends in the catch, which returns the -1
                    // reply.
                    if (rta.Error.Codigo == 0)
                    {
                        if (rta.Cancelado)
                        {
                            DependencyService.Get<IToast>().Show("Se ha cancelado el turno");
                        }
                        else
                        {
                            // Records -1 in ErrorCodigo even though Codigo was 0.
                            ErrorCodigo = -1;
                            DependencyService.Get<IToast>().Show("El turno no se pudo cancelar");
                        }

                    }
                    else
                    {
                        ErrorCodigo = rta.Error.Codigo;
                        DependencyService.Get<IToast>().Show("Ha ocurrido un error al cancelar el turno");
                    }


                }
                else
                {
                    DependencyService.Get<IToast>().Show("Ha ocurrido un error al cancelar el turno.");
                }

                ChangeSpinnerState(onRefreshing, false);
              
                return rta;
            }
            catch (Exception ex)
            {
                ErrorCodigo = -1;
                ChangeSpinnerState(onRefreshing, false);
                rta = new Services.Entities.RtaCancelarTurno();
                rta.Error = new Services.Entities.Error();
                rta.Error.Codigo = -1;
                rta.Error.Descripcion = ex.Message;

                return rta;
            }

        }
    }
}
