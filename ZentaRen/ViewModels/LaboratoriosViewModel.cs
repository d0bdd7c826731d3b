/*
 * Fills an observable list of branches from ILaboratorioService for a list page, with loading and
 * pull-to-refresh spinners. The constructor starts CargarSucursales(false) without awaiting it.
 * Each load replaces the Laboratorios collection and then adds the items returned by the service.
 */
using ZentaRen.Managers;
using ZentaRen.Models;
using ZentaRen.Services;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;

namespace ZentaRen.ViewModels
{
    public class LaboratoriosViewModel : INotifyPropertyChanged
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

        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        private bool _isRefreshing;
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { _isRefreshing = value; OnPropertyChanged("IsRefreshing"); }
        }

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Properties
        public ObservableCollection<Sucursal> Laboratorios { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// CargarSucursales is async void, so construction finishes before the list is filled.
        /// </summary>
        public LaboratoriosViewModel()
        {
            CargarSucursales(false);
        }
        #endregion

        /// <summary>
        /// An exception from the service, or a null Sucursales, leaves the list empty and turns the
        /// spinner off.
        /// </summary>
        public async void CargarSucursales(bool onRefreshing)
        {
            try
            {
                this.ChangeSpinnerState(onRefreshing, true);

                // A new collection is assigned before the await and announced, so the bindings
                // follow the collection that is then filled.
                this.Laboratorios = new ObservableCollection<Sucursal>();
                OnPropertyChanged("Laboratorios");

                var serviceToken = Seguridad.ServiceToken;
                // The result's error code is not examined. Whatever Sucursales the result holds is
                // added.
                var resultado = await DependencyService.Get<ILaboratorioService>().GetSucursalesAsync(serviceToken);

                // Items are added one at a time to the collection already announced, so a bound
                // list view shows each item as it arrives.
                foreach (var item in resultado.Sucursales)
                {
                    this.Laboratorios.Add(item);
                }

                this.ChangeSpinnerState(onRefreshing, false);
            }
            catch
            {
                this.ChangeSpinnerState(onRefreshing, false);
            }

        }

        /// <summary>
        /// A refresh load toggles IsRefreshing and an initial load toggles IsLoading, matching the
        /// value passed to CargarSucursales.
        /// </summary>
        public void ChangeSpinnerState(bool onRefreshing, bool value)
        {
            if (onRefreshing)
            {
                this.IsRefreshing = value;
            }
            else
            {
                this.IsLoading = value;
            }
        }

    }
}
