/*
 * Loads the patient's orders into Ordenes and passes PDF requests for an order number straight to
 * the service. The constructor starts the first load with the code from App.Current.GetCodPac()
 * without awaiting it. Reloads pass onRefreshing true to drive IsRefreshing instead of IsLoading.
 */
using ZentaRen.Models;
using ZentaRen.Services;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace ZentaRen.ViewModels
{
    public class ResultadosViewModel : INotifyPropertyChanged
    {
        private bool _isLoading;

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

        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { _isRefreshing = value; OnPropertyChanged("IsRefreshing"); }
        }

        /// <summary>
        /// Ordenes is replaced on every load, with a change notification for the bindings.
        /// </summary>
        public ObservableCollection<Orden> Ordenes { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public ResultadosViewModel()
        {

            int codigoPaciente = App.Current.GetCodPac();
            CargarOrdenes(codigoPaciente, false);

        }


        /// <summary>
        /// async void; a failed service call leaves Ordenes empty and turns the spinner off.
        /// </summary>
        public async void CargarOrdenes(int codigoPaciente, bool onRefreshing)
        {
            try
            {
                ChangeSpinnerState(onRefreshing, true);
                // Doing this before the await empties the bound list for the whole load; a null
                // result from the service leaves it empty.
                Ordenes = new ObservableCollection<Orden>();
                OnPropertyChanged("Ordenes");
                // Unlike the other calls here, GetOrdenesAsync takes no service token.
                var ordenes = await DependencyService.Get<ILaboratorioService>().GetOrdenesAsync(codigoPaciente);
                if (ordenes != null)
                {
                    foreach (var orden in ordenes)
                    {
                        Ordenes.Add(orden);
                    }
                }
                ChangeSpinnerState(onRefreshing, false);
            }
            catch
            {
                ChangeSpinnerState(onRefreshing, false);
            }
        }

        /// <summary>
        /// Returns the service task without awaiting, so any failure surfaces to the caller when it
        /// awaits.
        /// </summary>
        public  Task<string> GetPdfUrlAsync(int nroOrden)
        {
           return DependencyService.Get<ILaboratorioService>().GetPdfUrlAsync(nroOrden);
           
        }

       public Task<Services.Entities.RtaGetPDF> GetPdfAsync(int nroOrden)
        {
            return DependencyService.Get<ILaboratorioService>().GetPDFAsync(Seguridad.ServiceToken, nroOrden);
        }

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached.
        /// </summary>
        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }


        /// <summary>
        /// value defaults to false, so a call with only onRefreshing turns that spinner off.
        /// </summary>
        public void ChangeSpinnerState(bool onRefreshing, bool value = false)
        {
            if (onRefreshing)
            {
                this.IsRefreshing = value;
                return;
            }
            this.IsLoading = value;
        }
    }
}
