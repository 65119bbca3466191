// Stand-in for the ValueObjectService server, which is not part of this repository: the
// synchronous form of the client's contract (Weldalor's ValueObjectService.cs), with the same
// namespace, operation names, actions and parameter names, so that the client's proxy talks to it
// unchanged.
using System.Collections.ObjectModel;
using System.ServiceModel;
using Weldalor.Core;
using Weldalor.Foundation.DataEntity.ValueObject;

namespace StandIn
{
    [ServiceContract(Namespace = "", Name = "ValueObjectService")]
    public interface IValueObjectService
    {
        [OperationContract(Action = "urn:ValueObjectService/QueryValueObjectClass", ReplyAction = "urn:ValueObjectService/QueryValueObjectClassResponse")]
        ObservableCollection<V_ValueObjectClass> QueryValueObjectClass(Request request);

        [OperationContract(Action = "urn:ValueObjectService/AddValueObjectClass", ReplyAction = "urn:ValueObjectService/AddValueObjectClassResponse")]
        void AddValueObjectClass(ObservableCollection<V_ValueObjectClass> data, string userId);

        [OperationContract(Action = "urn:ValueObjectService/SaveValueObjectClass", ReplyAction = "urn:ValueObjectService/SaveValueObjectClassResponse")]
        void SaveValueObjectClass(ObservableCollection<V_ValueObjectClass> data, string userId);

        [OperationContract(Action = "urn:ValueObjectService/PublishValueObjectClass", ReplyAction = "urn:ValueObjectService/PublishValueObjectClassResponse")]
        ObservableCollection<string> PublishValueObjectClass(ObservableCollection<string> ids, string userId);

        [OperationContract(Action = "urn:ValueObjectService/DisableValueObjectClass", ReplyAction = "urn:ValueObjectService/DisableValueObjectClassResponse")]
        ObservableCollection<string> DisableValueObjectClass(ObservableCollection<string> ids, string userId);

        [OperationContract(Action = "urn:ValueObjectService/DeleteValueObjectClass", ReplyAction = "urn:ValueObjectService/DeleteValueObjectClassResponse")]
        ObservableCollection<string> DeleteValueObjectClass(ObservableCollection<string> ids, string userId);

        [OperationContract(Action = "urn:ValueObjectService/AddValueObject", ReplyAction = "urn:ValueObjectService/AddValueObjectResponse")]
        void AddValueObject(ObservableCollection<V_ValueObject> data, string userId);

        [OperationContract(Action = "urn:ValueObjectService/SaveValueObject", ReplyAction = "urn:ValueObjectService/SaveValueObjectResponse")]
        void SaveValueObject(ObservableCollection<V_ValueObject> data, string userId);

        [OperationContract(Action = "urn:ValueObjectService/PublishValueObject", ReplyAction = "urn:ValueObjectService/PublishValueObjectResponse")]
        ObservableCollection<string> PublishValueObject(ObservableCollection<string> ids, string userId);

        [OperationContract(Action = "urn:ValueObjectService/DisableValueObject", ReplyAction = "urn:ValueObjectService/DisableValueObjectResponse")]
        ObservableCollection<string> DisableValueObject(ObservableCollection<string> ids, string userId);

        [OperationContract(Action = "urn:ValueObjectService/DeleteValueObject", ReplyAction = "urn:ValueObjectService/DeleteValueObjectResponse")]
        ObservableCollection<string> DeleteValueObject(ObservableCollection<string> ids, string userId);
    }
}
