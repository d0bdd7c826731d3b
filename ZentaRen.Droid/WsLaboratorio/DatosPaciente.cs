namespace ZentaRen.Droid.WsLaboratorio {
    /// <comentarios/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DatosPaciente {
        
        private int codPacField;
        
        private string documentoField;
        
        private string nombreField;

        private string segundoNombreField;

        private string apellidoField;

        private string segundoApellidoField;

        private System.DateTime fechaNacimientoField;
        
        private string sexoField;

        private string grupoPoblacionalField;
        
        private string emailField;
        
        private string telefonoField;
        
        private string tituloField;
        
        private string tipoDocumentoField;
        
        private string usuarioWebField;

        private string passwordWebField;
        
        private string codCiuField;
        
        private string codProvinciaField;
        
        private string direccionField;

        private string codigoPostalField;

        private string codSeguroField;

        private string codPlanField;

        private string numeroCarnetField;
        
        /// <comentarios/>
        public int CodPac {
            get {
                return this.codPacField;
            }
            set {
                this.codPacField = value;
            }
        }
        
        /// <comentarios/>
        public string Documento {
            get {
                return this.documentoField;
            }
            set {
                this.documentoField = value;
            }
        }
        
        /// <comentarios/>
        public string Nombre {
            get {
                return this.nombreField;
            }
            set {
                this.nombreField = value;
            }
        }
        
        /// <comentarios/>
        public string SegundoNombre {
            get {
                return this.segundoNombreField;
            }
            set {
                this.segundoNombreField = value;
            }
        }
        
        /// <comentarios/>
        public string Apellido {
            get {
                return this.apellidoField;
            }
            set {
                this.apellidoField = value;
            }
        }
        
        /// <comentarios/>
        public string SegundoApellido {
            get {
                return this.segundoApellidoField;
            }
            set {
                this.segundoApellidoField = value;
            }
        }
        
        /// <comentarios/>
        public System.DateTime FechaNacimiento {
            get {
                return this.fechaNacimientoField;
            }
            set {
                this.fechaNacimientoField = value;
            }
        }
        
        /// <comentarios/>
        public string Sexo {
            get {
                return this.sexoField;
            }
            set {
                this.sexoField = value;
            }
        }

        /// <comentarios/>
        public string GrupoPoblacional {
            get {
                return this.grupoPoblacionalField;
            }
            set {
                this.grupoPoblacionalField = value;
            }
        }
        
        /// <comentarios/>
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <comentarios/>
        public string Telefono {
            get {
                return this.telefonoField;
            }
            set {
                this.telefonoField = value;
            }
        }

        /// <comentarios/>
        public string Titulo {
            get {
                return this.tituloField;
            }
            set {
                this.tituloField = value;
            }
        }
        
        /// <comentarios/>
        public string TipoDocumento {
            get {
                return this.tipoDocumentoField;
            }
            set {
                this.tipoDocumentoField = value;
            }
        }
        
        /// <comentarios/>
        public string UsuarioWeb {
            get {
                return this.usuarioWebField;
            }
            set {
                this.usuarioWebField = value;
            }
        }

        /// <comentarios/>
        public string PasswordWeb {
            get {
                return this.passwordWebField;
            }
            set {
                this.passwordWebField = value;
            }
        }
        
        /// <comentarios/>
        public string CodCiu {
            get {
                return this.codCiuField;
            }
            set {
                this.codCiuField = value;
            }
        }
        
        /// <comentarios/>
        public string CodProvincia {
            get {
                return this.codProvinciaField;
            }
            set {
                this.codProvinciaField = value;
            }
        }
        
        /// <comentarios/>
        public string Direccion {
            get {
                return this.direccionField;
            }
            set {
                this.direccionField = value;
            }
        }

        /// <comentarios/>
        public string CodigoPostal {
            get {
                return this.codigoPostalField;
            }
            set {
                this.codigoPostalField = value;
            }
        }

        /// <comentarios/>
        public string CodSeguro {
            get {
                return this.codSeguroField;
            }
            set {
                this.codSeguroField = value;
            }
        }

        /// <comentarios/>
        public string CodPlan {
            get {
                return this.codPlanField;
            }
            set {
                this.codPlanField = value;
            }
        }

        /// <comentarios/>
        public string NumeroCarnet {
            get {
                return this.numeroCarnetField;
            }
            set {
                this.numeroCarnetField = value;
            }
        }
    }
}
