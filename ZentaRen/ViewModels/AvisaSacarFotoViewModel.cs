/*
 * Holds the settings a page reads before asking the user to photograph a prescription, and exposes
 * them as bindable properties that raise PropertyChanged when set. GetModoPideReceta and
 * GetModoTipoTurno each get the ILaboratorioService implementation from DependencyService and call
 * it with Seguridad.ServiceToken. Each copies the returned values into properties, or records a
 * failure in ErrorCodigo and IsError. A nonzero code from the service is copied into ErrorCodigo,
 * while a thrown exception is stored as -1. The two methods share only the error properties, so
 * they can be awaited in either order.
 */
using ZentaRen.Services;
using ZentaRen.Tools;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ZentaRen.ViewModels
{
    public class AvisaSacarFotoViewModel : INotifyPropertyChanged
    {
        private bool _fotoRecetaObligatoria;
        private bool _isError;
        private int _errorCodigo;
        private string _modoPideReceta;
        private bool _fotoRecetaOpcional;
        private DateTime _fecha;
        private string _modoTipoTurno;
        private bool _tipoTurnoLimite;
        private bool _tipoTurnoAgenda;
        private bool _tipoTurnoFranja;
        private bool _tipoTurnoFrecuencia;

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every setter in this class passes its own name as a literal string, so renaming a
        /// property means changing that string too or its bindings stop updating.
        /// </summary>
        public void OnPropertyChanged(string prop)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(prop));
        }

        public bool FotoRecetaObligatoria
        {
            get
            {
                return _fotoRecetaObligatoria;
            }
            set
            {
                _fotoRecetaObligatoria = value;
                OnPropertyChanged("FotoRecetaObligatoria");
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
        public bool FotoRecetaOpcional
        {
            get
            {
                return _fotoRecetaOpcional;
            }
            set
            {
                _fotoRecetaOpcional = value;
                OnPropertyChanged("FotoRecetaOpcional");
            }
        }
        public DateTime Fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
                _fecha = value;
                OnPropertyChanged("Fecha");
            }
        }
        /// <summary>
        /// Computed on every read from Fecha through Utils.NombreDia. It has no setter and raises
        /// no notification of its own, so setting Fecha does not announce a new NombreDia.
        /// </summary>
        public string NombreDia
        {
            get
            {
                return Utils.NombreDia(Fecha);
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
        public bool TipoTurnoLimite
        {
            get
            {
                return _tipoTurnoLimite;
            }
            set
            {
                _tipoTurnoLimite = value;
                OnPropertyChanged("TipoTurnoLimite");
            }
        }
        public bool TipoTurnoAgenda
        {
            get
            {
                return _tipoTurnoAgenda;
            }
            set
            {
                _tipoTurnoAgenda = value;
                OnPropertyChanged("TipoTurnoAgenda");
            }
        }
        public bool TipoTurnoFranja
        {
            get
            {
                return _tipoTurnoFranja;
            }
            set
            {
                _tipoTurnoFranja = value;
                OnPropertyChanged("TipoTurnoFranja");
            }
        }
        public bool TipoTurnoFrecuencia
        {
            get
            {
                return _tipoTurnoFrecuencia;
            }
            set
            {
                _tipoTurnoFrecuencia = value;
                OnPropertyChanged("TipoTurnoFrecuencia");
            }
        }

        /// <summary>
        /// Sets ModoPideReceta from the service result and returns nothing. Callers read the
        /// outcome from ModoPideReceta, IsError and ErrorCodigo after awaiting.
        /// </summary>
        public async Task GetModoPideReceta()
        {
            try
            {
                ILaboratorioService _webApiWrapper = DependencyService.Get<ILaboratorioService>();

                var resultado = await _webApiWrapper.GetModoPideRecetaAsync(Seguridad.ServiceToken);

                // An error code of 0 means success. Any other code goes to the else branch.
                if (resultado.Error.Codigo == 0)
                {
                    this.ModoPideReceta = resultado.ModoPideReceta;
                }
                else
                {
                    // Both failure paths leave ModoPideReceta set to "N" rather than null, so a
                    // binding or comparison on it always sees a string afterwards.
                    this.ModoPideReceta = "N";
                    this.ErrorCodigo = resultado.Error.Codigo;
                    this.IsError = true;
                }
            }
            catch
            {
                // A thrown exception has no service code, so ErrorCodigo is set to -1 to tell it
                // apart from an error reported by the service.
                this.ModoPideReceta = "N";
                this.ErrorCodigo = -1;
                this.IsError = true;
            }
        }

        /// <summary>
        /// Sets ModoTipoTurno from the service and raises one of the TipoTurno flags to match it.
        /// In this method the flags are only ever set to true, so a flag raised by an earlier call
        /// stays raised.
        /// </summary>
        public async Task GetModoTipoTurno(string tipoTurno)
        {
            try
            {
                ILaboratorioService _webApiWrapper = DependencyService.Get<ILaboratorioService>();
                var resultado = await _webApiWrapper.GetModoTipoTurnoAsync(Seguridad.ServiceToken, tipoTurno);

                if (resultado.Error.Codigo == 0)
                {
                    this.ModoTipoTurno = resultado.Modo;
                    // Only the values "L", "A" and "F" raise a flag in this chain. Any other
                    // value, or null, leaves all three flags as they were.
                    if (this.ModoTipoTurno == "L")
                    {
                        this.TipoTurnoLimite = true;
                    }
                    else if (this.ModoTipoTurno == "A")
                    {
                        this.TipoTurnoAgenda = true;
                    }
                    else if (this.ModoTipoTurno == "F")
                    {
                        this.TipoTurnoFranja = true;
                    }
                    // TipoTurnoFrecuencia is raised together with another flag. For example, "A"
                    // sets both TipoTurnoAgenda and TipoTurnoFrecuencia, while "L" sets
                    // TipoTurnoLimite alone.
                    if (this.ModoTipoTurno == "A" || this.ModoTipoTurno == "F")
                    {
                        this.TipoTurnoFrecuencia = true;
                    }
                }
                else
                {
                    // On an error code, ModoTipoTurno and the flags keep their previous values.
                    // Only the error properties change.
                    this.ErrorCodigo = resultado.Error.Codigo;
                    this.IsError = true;
                }
            }
            catch
            {
                this.ErrorCodigo = -1;
                this.IsError = true;
            }

        }
    }
}
