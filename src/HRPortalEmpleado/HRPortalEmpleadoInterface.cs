namespace Ralrolio.Evolution.Interoperability.HRPortalEmpleado {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ws_cod_empleados_TabularQueryResponseStructure", Namespace="http://ws_cod_empleados.ws.localhost/")]
    public partial class ws_cod_empleados_TabularQueryResponseStructure : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string COD_BASField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PRSOCIField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PRMATRField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string COD_BAS {
            get {
                return this.COD_BASField;
            }
            set {
                if ((object.ReferenceEquals(this.COD_BASField, value) != true)) {
                    this.COD_BASField = value;
                    this.RaisePropertyChanged("COD_BAS");
                    }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public string PRSOCI {
            get {
                return this.PRSOCIField;
            }
            set {
                if ((object.ReferenceEquals(this.PRSOCIField, value) != true)) {
                    this.PRSOCIField = value;
                    this.RaisePropertyChanged("PRSOCI");
                    }
            }
        }
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PRMATR {
            get {
                return this.PRMATRField;
            }
            set {
                if ((object.ReferenceEquals(this.PRMATRField, value) != true)) {
                    this.PRMATRField = value;
                    this.RaisePropertyChanged("PRMATR");
                    }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://ws_cod_empleados.ws.localhost/", ConfigurationName="HRPortalEmpleado.ws_cod_empleadosWS")]
    public interface ws_cod_empleadosWS {
        
        // CODEGEN: Generating message contract since the wrapper name (ws_cod_empleados_Query) of message ws_cod_empleados_Query does not match the default value (Query)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        ws_cod_empleados_QueryResponse ws_cod_empleados_Query(ws_cod_empleados_Query request);

        // CODEGEN: Generating message contract since the wrapper name (ws_cod_empleados_Query) of message ws_cod_empleados_Query does not match the default value (Query)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<ws_cod_empleados_QueryResponse> ws_cod_empleados_QueryAsync(ws_cod_empleados_Query request);
        
        // CODEGEN: Generating message contract since the wrapper name (ws_cod_empleados_TabularQuery) of message ws_cod_empleados_TabularQuery does not match the default value (TabularQuery)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        ws_cod_empleados_TabularQueryResponse ws_cod_empleados_TabularQuery(ws_cod_empleados_TabularQuery request);

        // CODEGEN: Generating message contract since the wrapper name (ws_cod_empleados_TabularQuery) of message ws_cod_empleados_TabularQuery does not match the default value (TabularQuery)
        [System.ServiceModel.OperationContractAttribute(Action="", ReplyAction="*")]
        System.Threading.Tasks.Task<ws_cod_empleados_TabularQueryResponse> ws_cod_empleados_TabularQueryAsync(ws_cod_empleados_TabularQuery request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ws_cod_empleadosWSClient : System.ServiceModel.ClientBase<ws_cod_empleadosWS>, ws_cod_empleadosWS {
        
        /// <remarks/>
        public ws_cod_empleadosWSClient() {
        }
        
        /// <remarks/>
        public ws_cod_empleadosWSClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ws_cod_empleadosWSClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ws_cod_empleadosWSClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ws_cod_empleadosWSClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ws_cod_empleados_QueryResponse ws_cod_empleadosWS.ws_cod_empleados_Query(ws_cod_empleados_Query request) {
            return base.Channel.ws_cod_empleados_Query(request);
        }
        
        /// <remarks/>
        public string ws_cod_empleados_Query(string m_UserName, string m_Password, string m_Company, bool m_bCount) {
            ws_cod_empleados_Query inValue = new ws_cod_empleados_Query();
            inValue.Body = new ws_cod_empleados_QueryBody();
            inValue.Body.m_UserName = m_UserName;
            inValue.Body.m_Password = m_Password;
            inValue.Body.m_Company = m_Company;
            inValue.Body.m_bCount = m_bCount;
            ws_cod_empleados_QueryResponse retVal = ((ws_cod_empleadosWS)(this)).ws_cod_empleados_Query(inValue);
            return retVal.Body.@return;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ws_cod_empleados_QueryResponse> ws_cod_empleadosWS.ws_cod_empleados_QueryAsync(ws_cod_empleados_Query request) {
            return base.Channel.ws_cod_empleados_QueryAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<ws_cod_empleados_QueryResponse> ws_cod_empleados_QueryAsync(string m_UserName, string m_Password, string m_Company, bool m_bCount) {
            ws_cod_empleados_Query inValue = new ws_cod_empleados_Query();
            inValue.Body = new ws_cod_empleados_QueryBody();
            inValue.Body.m_UserName = m_UserName;
            inValue.Body.m_Password = m_Password;
            inValue.Body.m_Company = m_Company;
            inValue.Body.m_bCount = m_bCount;
            return ((ws_cod_empleadosWS)(this)).ws_cod_empleados_QueryAsync(inValue);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ws_cod_empleados_TabularQueryResponse ws_cod_empleadosWS.ws_cod_empleados_TabularQuery(ws_cod_empleados_TabularQuery request) {
            return base.Channel.ws_cod_empleados_TabularQuery(request);
        }
        
        /// <remarks/>
        public ws_cod_empleados_TabularQueryResponseTable ws_cod_empleados_TabularQuery(string m_UserName, string m_Password, string m_Company) {
            ws_cod_empleados_TabularQuery inValue = new ws_cod_empleados_TabularQuery();
            inValue.Body = new ws_cod_empleados_TabularQueryBody();
            inValue.Body.m_UserName = m_UserName;
            inValue.Body.m_Password = m_Password;
            inValue.Body.m_Company = m_Company;
            ws_cod_empleados_TabularQueryResponse retVal = ((ws_cod_empleadosWS)(this)).ws_cod_empleados_TabularQuery(inValue);
            return retVal.Body.Records;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ws_cod_empleados_TabularQueryResponse> ws_cod_empleadosWS.ws_cod_empleados_TabularQueryAsync(ws_cod_empleados_TabularQuery request) {
            return base.Channel.ws_cod_empleados_TabularQueryAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<ws_cod_empleados_TabularQueryResponse> ws_cod_empleados_TabularQueryAsync(string m_UserName, string m_Password, string m_Company) {
            ws_cod_empleados_TabularQuery inValue = new ws_cod_empleados_TabularQuery();
            inValue.Body = new ws_cod_empleados_TabularQueryBody();
            inValue.Body.m_UserName = m_UserName;
            inValue.Body.m_Password = m_Password;
            inValue.Body.m_Company = m_Company;
            return ((ws_cod_empleadosWS)(this)).ws_cod_empleados_TabularQueryAsync(inValue);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ws_cod_empleados_Query {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ws_cod_empleados_Query", Namespace="http://ws_cod_empleados.ws.localhost/", Order=0)]
        public ws_cod_empleados_QueryBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws_cod_empleados.ws.localhost/")]
    public partial class ws_cod_empleados_QueryBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string m_UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string m_Password;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string m_Company;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool m_bCount;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ws_cod_empleados_QueryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ws_cod_empleados_QueryResponse", Namespace="http://ws_cod_empleados.ws.localhost/", Order=0)]
        public ws_cod_empleados_QueryResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws_cod_empleados.ws.localhost/")]
    public partial class ws_cod_empleados_QueryResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string @return;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ws_cod_empleados_TabularQuery {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ws_cod_empleados_TabularQuery", Namespace="http://ws_cod_empleados.ws.localhost/", Order=0)]
        public ws_cod_empleados_TabularQueryBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws_cod_empleados.ws.localhost/")]
    public partial class ws_cod_empleados_TabularQueryBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string m_UserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string m_Password;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string m_Company;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class ws_cod_empleados_TabularQueryResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ws_cod_empleados_TabularQueryResponse", Namespace="http://ws_cod_empleados.ws.localhost/", Order=0)]
        public ws_cod_empleados_TabularQueryResponseBody Body;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://ws_cod_empleados.ws.localhost/")]
    public partial class ws_cod_empleados_TabularQueryResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public ws_cod_empleados_TabularQueryResponseTable Records;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ws_cod_empleados_TabularQueryResponseTable", Namespace="http://ws_cod_empleados.ws.localhost/", ItemName="Record")]
    public class ws_cod_empleados_TabularQueryResponseTable : System.Collections.Generic.List<ws_cod_empleados_TabularQueryResponseStructure> {
    }
}
