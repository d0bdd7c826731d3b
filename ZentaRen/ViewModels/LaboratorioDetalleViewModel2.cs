/*
 * Exposes one laboratory, loaded by id through LaboratorioManager, and a map visibility flag for a
 * detail page. It has no Sucursal constructor, unlike LaboratorioDetalleViewModel.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ZentaRen.Managers;
using ZentaRen.Models;


namespace ZentaRen.ViewModels
{
    public class LaboratorioDetalleViewModel2 : INotifyPropertyChanged
    {

        #region Constructores
        /// <summary>
        /// Loads the record with id 1 and starts with the map hidden. The id constructor shows the
        /// map instead.
        /// </summary>
        public LaboratorioDetalleViewModel2()
        {
            LaboratorioManager laboratorioManager = new LaboratorioManager();
            this.Laboratorio = laboratorioManager.GetById(1);
            this.MapaVisible = false;
        }

        public LaboratorioDetalleViewModel2(int id)
        {
            LaboratorioManager laboratorioManager = new LaboratorioManager();
            this.Laboratorio = laboratorioManager.GetById(id);
            this.MapaVisible = true;

        }
        #endregion

        #region Properties
        public Laboratorio Laboratorio { get; set; }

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
        /// Flips MapaVisible. Laboratorio is an auto-property, so only the map flag raises
        /// PropertyChanged.
        /// </summary>
        public void OcultarMapaOnClicked()
        {
            this.MapaVisible = !this.MapaVisible;
        }
        #endregion
    }
}
