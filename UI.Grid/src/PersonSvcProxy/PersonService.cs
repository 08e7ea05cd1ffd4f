namespace UI.Grid.PersonSvcProxy
{
    using UI.Grid.PersonSvcProxy;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System;

    [DataContractAttribute(Name="SearchKey", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObject" +
        "s.Entities")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SearchKey : object, System.ComponentModel.INotifyPropertyChanged {
        
        private EntityType EntityTypeField;
        
        private string FieldNameField;
        
        private string QueryField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;


        [DataMemberAttribute()]
        public EntityType EntityType {
            get {
                return this.EntityTypeField;
            }
            set {
                if ((this.EntityTypeField.Equals(value) != true)) {
                    this.EntityTypeField = value;
                    this.RaisePropertyChanged("EntityType");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string FieldName {
            get {
                return this.FieldNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FieldNameField, value) != true)) {
                    this.FieldNameField = value;
                    this.RaisePropertyChanged("FieldName");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Query {
            get {
                return this.QueryField;
            }
            set {
                if ((object.ReferenceEquals(this.QueryField, value) != true)) {
                    this.QueryField = value;
                    this.RaisePropertyChanged("Query");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedField = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedField, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedField = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedField, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="Entity", Namespace="MiroVex.DataServices.DataObjects")]
    [KnownTypeAttribute(typeof(UI.Grid.PersonSvcProxy.Person))]
    public class Entity : object, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Collections.Generic.List<UI.Grid.PersonSvcProxy.Association> AssociationsField;

        private string DomainField;
        
        private System.Guid EntityIDField;
        
        private EntityType EntityTypeField;

        private System.Collections.Generic.List<UI.Grid.PersonSvcProxy.Navigation> NavigationsField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;


        [DataMemberAttribute()]
        public System.Collections.Generic.List<UI.Grid.PersonSvcProxy.Association> Associations {
            get {
                return this.AssociationsField;
            }
            set {
                if ((object.ReferenceEquals(this.AssociationsField, value) != true)) {
                    this.AssociationsField = value;
                    this.RaisePropertyChanged("Associations");
                }
            }
        }

        [DataMemberAttribute()]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                if ((object.ReferenceEquals(this.DomainField, value) != true)) {
                    this.DomainField = value;
                    this.RaisePropertyChanged("Domain");
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Guid EntityID {
            get {
                return this.EntityIDField;
            }
            set {
                if ((this.EntityIDField.Equals(value) != true)) {
                    this.EntityIDField = value;
                    this.RaisePropertyChanged("EntityID");
                }
            }
        }
        
        [DataMemberAttribute()]
        public EntityType EntityType {
            get {
                return this.EntityTypeField;
            }
            set {
                if ((this.EntityTypeField.Equals(value) != true)) {
                    this.EntityTypeField = value;
                    this.RaisePropertyChanged("EntityType");
                }
            }
        }
        
        [DataMemberAttribute()]
        public System.Collections.Generic.List<UI.Grid.PersonSvcProxy.Navigation> Navigations {
            get {
                return this.NavigationsField;
            }
            set {
                if ((object.ReferenceEquals(this.NavigationsField, value) != true)) {
                    this.NavigationsField = value;
                    this.RaisePropertyChanged("Navigations");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedField = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedField, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedField = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedField, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="Person", Namespace="MiroVex.DataServices")]
    public class Person : UI.Grid.PersonSvcProxy.Entity {

        private System.DateTime BirthDateField;

        private string EmailField;
        
        private UI.Grid.PersonSvcProxy.FaultDetail FaultDetailField;
        
        private string FirstNameField;
        
        private UI.Grid.PersonSvcProxy.Gender GenderField;
        
        private string LastNameField;
        
        private string MidNameField;
        
        private UI.Grid.PersonSvcProxy.Race RaceField;
        
        private string SuffixField;
        
        private string TitlePrefixField;

        [DataMemberAttribute()]
        public System.DateTime BirthDate {
            get {
                return this.BirthDateField;
            }
            set {
                if ((this.BirthDateField.Equals(value) != true)) {
                    this.BirthDateField = value;
                    this.RaisePropertyChanged("BirthDate");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [DataMemberAttribute()]
        public UI.Grid.PersonSvcProxy.FaultDetail FaultDetail {
            get {
                return this.FaultDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.FaultDetailField, value) != true)) {
                    this.FaultDetailField = value;
                    this.RaisePropertyChanged("FaultDetail");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true)) {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [DataMemberAttribute()]
        public UI.Grid.PersonSvcProxy.Gender Gender {
            get {
                return this.GenderField;
            }
            set {
                if ((this.GenderField.Equals(value) != true)) {
                    this.GenderField = value;
                    this.RaisePropertyChanged("Gender");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LastNameField, value) != true)) {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string MidName {
            get {
                return this.MidNameField;
            }
            set {
                if ((object.ReferenceEquals(this.MidNameField, value) != true)) {
                    this.MidNameField = value;
                    this.RaisePropertyChanged("MidName");
                }
            }
        }
        
        [DataMemberAttribute()]
        public UI.Grid.PersonSvcProxy.Race Race {
            get {
                return this.RaceField;
            }
            set {
                if ((this.RaceField.Equals(value) != true)) {
                    this.RaceField = value;
                    this.RaisePropertyChanged("Race");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Suffix {
            get {
                return this.SuffixField;
            }
            set {
                if ((object.ReferenceEquals(this.SuffixField, value) != true)) {
                    this.SuffixField = value;
                    this.RaisePropertyChanged("Suffix");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string TitlePrefix {
            get {
                return this.TitlePrefixField;
            }
            set {
                if ((object.ReferenceEquals(this.TitlePrefixField, value) != true)) {
                    this.TitlePrefixField = value;
                    this.RaisePropertyChanged("TitlePrefix");
                }
            }
        }
    }

    [DataContractAttribute(Name="Association", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObject" +
        "s.Entities")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Association : object, System.ComponentModel.INotifyPropertyChanged {
        
        private UI.Grid.PersonSvcProxy.Entity Role1EntityField;
        
        private string Role1FieldField;
        
        private UI.Grid.PersonSvcProxy.Entity Role2EntityField;
        
        private string Role2FieldField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;


        [DataMemberAttribute()]
        public UI.Grid.PersonSvcProxy.Entity Role1Entity {
            get {
                return this.Role1EntityField;
            }
            set {
                if ((object.ReferenceEquals(this.Role1EntityField, value) != true)) {
                    this.Role1EntityField = value;
                    this.RaisePropertyChanged("Role1Entity");
                }
            }
        }
        
        [DataMemberAttribute()]
        public string Role1Field {
            get {
                return this.Role1FieldField;
            }
            set {
                if ((object.ReferenceEquals(this.Role1FieldField, value) != true)) {
                    this.Role1FieldField = value;
                    this.RaisePropertyChanged("Role1Field");
                }
            }
        }

        [DataMemberAttribute()]
        public UI.Grid.PersonSvcProxy.Entity Role2Entity {
            get {
                return this.Role2EntityField;
            }
            set {
                if ((object.ReferenceEquals(this.Role2EntityField, value) != true)) {
                    this.Role2EntityField = value;
                    this.RaisePropertyChanged("Role2Entity");
                }
            }
        }

        [DataMemberAttribute()]
        public string Role2Field {
            get {
                return this.Role2FieldField;
            }
            set {
                if ((object.ReferenceEquals(this.Role2FieldField, value) != true)) {
                    this.Role2FieldField = value;
                    this.RaisePropertyChanged("Role2Field");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedField = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedField, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedField = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedField, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DataContractAttribute(Name="Navigation", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObject" +
        "s.Entities")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Navigation : object, System.ComponentModel.INotifyPropertyChanged {
        
        private UI.Grid.PersonSvcProxy.Entity FromEntityField;

        private UI.Grid.PersonSvcProxy.NavigationMultiplicity MultiplicityField;

        private UI.Grid.PersonSvcProxy.Entity ToEntityField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;


        [DataMemberAttribute()]
        public UI.Grid.PersonSvcProxy.Entity FromEntity {
            get {
                return this.FromEntityField;
            }
            set {
                if ((object.ReferenceEquals(this.FromEntityField, value) != true)) {
                    this.FromEntityField = value;
                    this.RaisePropertyChanged("FromEntity");
                }
            }
        }

        [DataMemberAttribute()]
        public UI.Grid.PersonSvcProxy.NavigationMultiplicity Multiplicity {
            get {
                return this.MultiplicityField;
            }
            set {
                if ((this.MultiplicityField.Equals(value) != true)) {
                    this.MultiplicityField = value;
                    this.RaisePropertyChanged("Multiplicity");
                }
            }
        }
        
        [DataMemberAttribute()]
        public UI.Grid.PersonSvcProxy.Entity ToEntity {
            get {
                return this.ToEntityField;
            }
            set {
                if ((object.ReferenceEquals(this.ToEntityField, value) != true)) {
                    this.ToEntityField = value;
                    this.RaisePropertyChanged("ToEntity");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedField = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedField, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedField = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedField, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DataContractAttribute(Name="FaultDetail", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObject" +
        "s.Entities")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FaultDetail : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string MessageField;
        
        private System.ComponentModel.PropertyChangedEventHandler PropertyChangedField;

        [DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.PropertyChangedField = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(this.PropertyChangedField, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.PropertyChangedField = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(this.PropertyChangedField, value)));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChangedField;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetPersonsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;

        public GetPersonsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Collections.Generic.List<Person> Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Collections.Generic.List<Person>)(this.results[0]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="EntityType", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObject" +
        "s.Entities")]
    public enum EntityType : int {
        
        [EnumMemberAttribute()]
        Person = 0,
        
        [EnumMemberAttribute()]
        Organization = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="Gender", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObject" +
        "s.Entities")]
    public enum Gender : int {
        
        [EnumMemberAttribute()]
        Male = 0,
        
        [EnumMemberAttribute()]
        Female = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="Race", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObject" +
        "s.Entities")]
    public enum Race : int {
        
        [EnumMemberAttribute()]
        Asian = 0,
        
        [EnumMemberAttribute()]
        Black = 1,
        
        [EnumMemberAttribute()]
        Hispanic = 2,
        
        [EnumMemberAttribute()]
        White = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [DataContractAttribute(Name="NavigationMultiplicity", Namespace="http://schemas.datacontract.org/2004/07/MiroVex.DataServices.DataObject" +
        "s.Entities")]
    public enum NavigationMultiplicity : int {
        
        [EnumMemberAttribute()]
        One = 0,
        
        [EnumMemberAttribute()]
        Many = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PersonSvcProxy.IPersonService")]
    public interface IPersonService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPersonService/GetPersons", ReplyAction="http://tempuri.org/IPersonService/GetPersonsResponse")]
        System.IAsyncResult BeginGetPersons(UI.Grid.PersonSvcProxy.SearchKey key, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<UI.Grid.PersonSvcProxy.Person> EndGetPersons(System.IAsyncResult result);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class PersonServiceClient : System.ServiceModel.ClientBase<UI.Grid.PersonSvcProxy.IPersonService>, UI.Grid.PersonSvcProxy.IPersonService {
        
        private BeginOperationDelegate onBeginGetPersonsDelegate;
        
        private EndOperationDelegate onEndGetPersonsDelegate;
        
        private System.Threading.SendOrPostCallback onGetPersonsCompletedDelegate;
        
        private int pendingCalls;
        
        private int closeState;
        
        /// <summary>
        /// The service's endpoint on this machine, where its stand-in listens.
        /// </summary>
        public PersonServiceClient() : 
                base(new System.ServiceModel.BasicHttpBinding(), new System.ServiceModel.EndpointAddress("http://localhost:8731/PersonService.svc")) {
        }
        
        public event System.EventHandler<GetPersonsCompletedEventArgs> GetPersonsCompleted;
        
        System.IAsyncResult UI.Grid.PersonSvcProxy.IPersonService.BeginGetPersons(UI.Grid.PersonSvcProxy.SearchKey key, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPersons(key, callback, asyncState);
        }
        
        System.Collections.Generic.List<UI.Grid.PersonSvcProxy.Person> UI.Grid.PersonSvcProxy.IPersonService.EndGetPersons(System.IAsyncResult result) {
            return base.Channel.EndGetPersons(result);
        }
        
        private System.IAsyncResult OnBeginGetPersons(object[] inValues, System.AsyncCallback callback, object asyncState) {
            UI.Grid.PersonSvcProxy.SearchKey key = ((UI.Grid.PersonSvcProxy.SearchKey)(inValues[0]));
            return ((UI.Grid.PersonSvcProxy.IPersonService)(this)).BeginGetPersons(key, callback, asyncState);
        }
        
        private object[] OnEndGetPersons(System.IAsyncResult result) {
            System.Collections.Generic.List<UI.Grid.PersonSvcProxy.Person> retVal = ((UI.Grid.PersonSvcProxy.IPersonService)(this)).EndGetPersons(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPersonsCompleted(object state) {
            try {
                if ((this.GetPersonsCompleted != null)) {
                    InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                    this.GetPersonsCompleted(this, new GetPersonsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
                }
            }
            finally {
                if (((System.Threading.Interlocked.Decrement(ref this.pendingCalls) == 0) && (this.closeState == 1))) {
                    this.CloseNow();
                }
            }
        }
        
        /// <summary>
        /// Closes the client once the calls already made have their replies; the base's CloseAsync would
        /// drop a call still on its way.
        /// </summary>
        public new void CloseAsync() {
            this.closeState = 1;
            if ((this.pendingCalls == 0)) {
                this.CloseNow();
            }
        }
        
        private void CloseNow() {
            if ((System.Threading.Interlocked.CompareExchange(ref this.closeState, 2, 1) == 1)) {
                base.CloseAsync();
            }
        }
        
        public void GetPersonsAsync(UI.Grid.PersonSvcProxy.SearchKey key) {
            this.GetPersonsAsync(key, null);
        }
        
        public void GetPersonsAsync(UI.Grid.PersonSvcProxy.SearchKey key, object userState) {
            if ((this.onBeginGetPersonsDelegate == null)) {
                this.onBeginGetPersonsDelegate = new BeginOperationDelegate(this.OnBeginGetPersons);
            }
            if ((this.onEndGetPersonsDelegate == null)) {
                this.onEndGetPersonsDelegate = new EndOperationDelegate(this.OnEndGetPersons);
            }
            if ((this.onGetPersonsCompletedDelegate == null)) {
                this.onGetPersonsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPersonsCompleted);
            }
            System.Threading.Interlocked.Increment(ref this.pendingCalls);
            base.InvokeAsync(this.onBeginGetPersonsDelegate, new object[] {
                        key}, this.onEndGetPersonsDelegate, this.onGetPersonsCompletedDelegate, userState);
        }
    }
}
