/*
 * Builds the full list of laboratories once, in the constructor, from LaboratorioManager.GetAll.
 * It does not implement INotifyPropertyChanged, so reassigning Laboratorios does not update
 * bindings.
 */
using ZentaRen.Managers;
using ZentaRen.Models;
using System.Collections.ObjectModel;

namespace ZentaRen.ViewModels
{
    public class LaboratoriosViewModel2
    {

        #region Properties
        public ObservableCollection<Laboratorio> Laboratorios { get; set; }
        #endregion

        #region Constructor
        public LaboratoriosViewModel2()
        {
            LaboratorioManager laboratorioManager = new LaboratorioManager();
            this.Laboratorios = new ObservableCollection<Laboratorio>(laboratorioManager.GetAll());
        }

        #endregion


    }
}
