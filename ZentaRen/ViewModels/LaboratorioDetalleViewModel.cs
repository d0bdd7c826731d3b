/*
 * Exposes the details of one laboratory or one branch for a detail page, plus a map visibility
 * flag that raises PropertyChanged. Each constructor fills either Laboratorio, through
 * LaboratorioManager, or Sucursal from its argument, and sets the initial map state.
 * OcultarMapaOnClicked flips the map's visibility.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZentaRen.Managers;
using ZentaRen.Models;


namespace ZentaRen.ViewModels
{
    public class LaboratorioDetalleViewModel : INotifyPropertyChanged
    {

        #region Constructores
        /// <summary>
        /// With no id, the record with id 1 is loaded and the map starts hidden.
        /// </summary>
        public LaboratorioDetalleViewModel()
        {
            LaboratorioManager laboratorioManager = new LaboratorioManager();
            this.Laboratorio = laboratorioManager.GetById(1);
            this.MapaVisible = false;
        }

        public LaboratorioDetalleViewModel(int id)
        {
            LaboratorioManager laboratorioManager = new LaboratorioManager();
            this.Laboratorio = laboratorioManager.GetById(id);
            this.MapaVisible = true;
        }

        /// <summary>
        /// Only Sucursal is set here. Laboratorio stays null for view models built this way.
        /// </summary>
        public LaboratorioDetalleViewModel(Sucursal sucItem)
        {
            this.Sucursal = sucItem;
            this.MapaVisible = true;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Laboratorio and Sucursal are auto-properties, so reassigning them raises no
        /// PropertyChanged. Only MapaVisible notifies.
        /// </summary>
        public Laboratorio Laboratorio { get; set; }

        public Sucursal Sucursal { get; set; }

        public bool _mapaVisible;
        public bool MapaVisible
        {
            get
            {
                return _mapaVisible;
            }
            set
            {
                _mapaVisible = value;
                RaisePropertyChanged("MapaVisible");
            }
        }

        public string _textoEstadoMapa;
        #endregion

        #region Methods
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Custom events
        /// <summary>
        /// Each call inverts MapaVisible, and the setter raises the notification.
        /// </summary>
        public void OcultarMapaOnClicked()
        {
            this.MapaVisible = !this.MapaVisible;
        }
        #endregion
    }
}
