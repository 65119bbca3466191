namespace Weldalor.Foundation.ValueObject {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="", ConfigurationName="Foundation.ValueObject.ValueObjectService")]
    public interface ValueObjectService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/QueryValueObjectClass", ReplyAction="urn:ValueObjectService/QueryValueObjectClassResponse")]
        System.IAsyncResult BeginQueryValueObjectClass(Weldalor.Core.Request request, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<Weldalor.Foundation.DataEntity.ValueObject.V_ValueObjectClass> EndQueryValueObjectClass(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/AddValueObjectClass", ReplyAction="urn:ValueObjectService/AddValueObjectClassResponse")]
        System.IAsyncResult BeginAddValueObjectClass(System.Collections.ObjectModel.ObservableCollection<Weldalor.Foundation.DataEntity.ValueObject.V_ValueObjectClass> data, string userId, System.AsyncCallback callback, object asyncState);
        
        void EndAddValueObjectClass(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/SaveValueObjectClass", ReplyAction="urn:ValueObjectService/SaveValueObjectClassResponse")]
        System.IAsyncResult BeginSaveValueObjectClass(System.Collections.ObjectModel.ObservableCollection<Weldalor.Foundation.DataEntity.ValueObject.V_ValueObjectClass> data, string userId, System.AsyncCallback callback, object asyncState);
        
        void EndSaveValueObjectClass(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/PublishValueObjectClass", ReplyAction="urn:ValueObjectService/PublishValueObjectClassResponse")]
        System.IAsyncResult BeginPublishValueObjectClass(System.Collections.ObjectModel.ObservableCollection<string> ids, string userId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<string> EndPublishValueObjectClass(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/DisableValueObjectClass", ReplyAction="urn:ValueObjectService/DisableValueObjectClassResponse")]
        System.IAsyncResult BeginDisableValueObjectClass(System.Collections.ObjectModel.ObservableCollection<string> ids, string userId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<string> EndDisableValueObjectClass(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/DeleteValueObjectClass", ReplyAction="urn:ValueObjectService/DeleteValueObjectClassResponse")]
        System.IAsyncResult BeginDeleteValueObjectClass(System.Collections.ObjectModel.ObservableCollection<string> ids, string userId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<string> EndDeleteValueObjectClass(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/AddValueObject", ReplyAction="urn:ValueObjectService/AddValueObjectResponse")]
        System.IAsyncResult BeginAddValueObject(System.Collections.ObjectModel.ObservableCollection<Weldalor.Foundation.DataEntity.ValueObject.V_ValueObject> data, string userId, System.AsyncCallback callback, object asyncState);
        
        void EndAddValueObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/SaveValueObject", ReplyAction="urn:ValueObjectService/SaveValueObjectResponse")]
        System.IAsyncResult BeginSaveValueObject(System.Collections.ObjectModel.ObservableCollection<Weldalor.Foundation.DataEntity.ValueObject.V_ValueObject> data, string userId, System.AsyncCallback callback, object asyncState);
        
        void EndSaveValueObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/PublishValueObject", ReplyAction="urn:ValueObjectService/PublishValueObjectResponse")]
        System.IAsyncResult BeginPublishValueObject(System.Collections.ObjectModel.ObservableCollection<string> ids, string userId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<string> EndPublishValueObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/DisableValueObject", ReplyAction="urn:ValueObjectService/DisableValueObjectResponse")]
        System.IAsyncResult BeginDisableValueObject(System.Collections.ObjectModel.ObservableCollection<string> ids, string userId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<string> EndDisableValueObject(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="urn:ValueObjectService/DeleteValueObject", ReplyAction="urn:ValueObjectService/DeleteValueObjectResponse")]
        System.IAsyncResult BeginDeleteValueObject(System.Collections.ObjectModel.ObservableCollection<string> ids, string userId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<string> EndDeleteValueObject(System.IAsyncResult result);
    }
}
