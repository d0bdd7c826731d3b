/*
 * Holds the patient name and a flag for showing session options in the menu, both read from
 * App.Current and announced through PropertyChanged. The constructor fills them through
 * SetSesionProperties.
 */
using ZentaRen.Managers;
using ZentaRen.Models;
using System.ComponentModel;

namespace ZentaRen.ViewModels
{
    public class MenuPageViewModel : INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        private string _nombrePaciente;
        private bool _mostrarOpcionesSesion;

        #region Constructor
        public MenuPageViewModel()
        {
            this.SetSesionProperties();
        }
        #endregion

        #region Custom Properties
        public string NombrePaciente
        {
            get { return _nombrePaciente; }
            set
            {
                _nombrePaciente = value;
                this.RaisePropertyChanged("NombrePaciente");
            }
        }
        #endregion

        public bool MostrarOpcionesSesion
        {
            get { return _mostrarOpcionesSesion; }
            set
            {
                _mostrarOpcionesSesion = value;
                this.RaisePropertyChanged("MostrarOpcionesSesion");
            }
        }

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Public Methods
        /// <summary>
        /// Re-reads the session from App.Current each time it is called. The setters raise
        /// PropertyChanged, so a menu that is already bound updates after a later call.
        /// </summary>
        public void SetSesionProperties()
        {
            this.NombrePaciente = App.Current.GetNombrePaciente();
            this.MostrarOpcionesSesion = App.Current.IsLoggedIn();
        }
        #endregion


    }
}
