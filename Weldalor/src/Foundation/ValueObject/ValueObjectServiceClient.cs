/*
 * Gives callers event-based asynchronous access to a remote value-object service: each public
 * ...Async method queues one remote operation, and a matching ...Completed event later reports its
 * outcome. A call runs through three delegates that the client creates on first use and keeps in
 * fields. The begin delegate unpacks a positional argument array and starts the call on the
 * channel. The end delegate finishes the call and wraps any returned value in an array, and the
 * completion callback turns the base class's completion state into event arguments and raises the
 * event. CreateChannel supplies a nested channel that repacks the arguments and invokes each
 * remote operation by its string name, while open, close and an HTTP cookie container property
 * work on the communication object itself.
 */
namespace Weldalor.Foundation.ValueObject
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Net;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using Weldalor.Core;
    using Weldalor.Foundation.DataEntity.ValueObject;

    /// <summary>
    /// The client is both a ClientBase proxy and an implementer of the ValueObjectService contract,
    /// so the explicit interface members below can forward to base.Channel while the begin and end
    /// delegates reach them by casting this. DebuggerStepThrough makes the debugger step over this
    /// code instead of into it.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class ValueObjectServiceClient : ClientBase<ValueObjectService>, ValueObjectService
    {
        /// <summary>
        /// Begin delegates, one per service operation plus open and close. Each stays null until
        /// its ...Async method first runs and is then reused. InvokeAsync calls it with the packed
        /// argument array to start the remote call.
        /// </summary>
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginAddValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginAddValueObjectDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginCloseDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginDeleteValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginDeleteValueObjectDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginDisableValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginDisableValueObjectDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginOpenDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginPublishValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginPublishValueObjectDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginQueryValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginSaveValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.BeginOperationDelegate onBeginSaveValueObjectDelegate;
        /// <summary>
        /// Completion callbacks that the base class posts back once an operation has ended. Each
        /// one reads the base class's completion state and raises the matching public event. Like
        /// the begin delegates, each is null until its operation is first called.
        /// </summary>
        private SendOrPostCallback onAddValueObjectClassCompletedDelegate;
        private SendOrPostCallback onAddValueObjectCompletedDelegate;
        private SendOrPostCallback onCloseCompletedDelegate;
        private SendOrPostCallback onDeleteValueObjectClassCompletedDelegate;
        private SendOrPostCallback onDeleteValueObjectCompletedDelegate;
        private SendOrPostCallback onDisableValueObjectClassCompletedDelegate;
        private SendOrPostCallback onDisableValueObjectCompletedDelegate;
        /// <summary>
        /// End delegates that finish an operation from its IAsyncResult and return its values as an
        /// object array, or null for operations that return nothing. InvokeAsync keeps that array
        /// as Results in the completion state it hands to the completion callback.
        /// </summary>
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndAddValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndAddValueObjectDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndCloseDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndDeleteValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndDeleteValueObjectDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndDisableValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndDisableValueObjectDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndOpenDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndPublishValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndPublishValueObjectDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndQueryValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndSaveValueObjectClassDelegate;
        private ClientBase<ValueObjectService>.EndOperationDelegate onEndSaveValueObjectDelegate;
        /// <summary>
        /// Remaining completion callbacks, for open, publish, query and save. The fields are
        /// grouped by kind and not by operation, so one operation's three delegates sit in separate
        /// blocks.
        /// </summary>
        private SendOrPostCallback onOpenCompletedDelegate;
        private SendOrPostCallback onPublishValueObjectClassCompletedDelegate;
        private SendOrPostCallback onPublishValueObjectCompletedDelegate;
        private SendOrPostCallback onQueryValueObjectClassCompletedDelegate;
        private SendOrPostCallback onSaveValueObjectClassCompletedDelegate;
        private SendOrPostCallback onSaveValueObjectCompletedDelegate;

        /// <summary>
        /// Raised when an add of V_ValueObjectClass records finishes. The operation returns
        /// nothing, so only Error, Cancelled and UserState are reported, and a handler has to check
        /// Error to learn whether the add went through.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> AddValueObjectClassCompleted;

        /// <summary>
        /// Raised when an add of V_ValueObject records finishes, with the same three fields as the
        /// class add.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> AddValueObjectCompleted;

        /// <summary>
        /// Raised once CloseAsync has finished closing the client. A failure during close arrives
        /// in Error rather than as a thrown exception.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> CloseCompleted;

        /// <summary>
        /// Delete, disable, publish and query events use their own argument types, built from the
        /// Results array that the end delegate returns, so handlers can read what the service sends
        /// back.
        /// </summary>
        public event EventHandler<DeleteValueObjectClassCompletedEventArgs> DeleteValueObjectClassCompleted;

        public event EventHandler<DeleteValueObjectCompletedEventArgs> DeleteValueObjectCompleted;

        public event EventHandler<DisableValueObjectClassCompletedEventArgs> DisableValueObjectClassCompleted;

        public event EventHandler<DisableValueObjectCompletedEventArgs> DisableValueObjectCompleted;

        /// <summary>
        /// Raised once OpenAsync has finished opening the client, reporting only Error, Cancelled
        /// and UserState.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> OpenCompleted;

        public event EventHandler<PublishValueObjectClassCompletedEventArgs> PublishValueObjectClassCompleted;

        public event EventHandler<PublishValueObjectCompletedEventArgs> PublishValueObjectCompleted;

        /// <summary>
        /// Carries the V_ValueObjectClass collection returned for a Request, wrapped in
        /// QueryValueObjectClassCompletedEventArgs.
        /// </summary>
        public event EventHandler<QueryValueObjectClassCompletedEventArgs> QueryValueObjectClassCompleted;

        /// <summary>
        /// Save operations return nothing, so, like the add events, this event and
        /// SaveValueObjectCompleted use plain AsyncCompletedEventArgs.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> SaveValueObjectClassCompleted;

        public event EventHandler<AsyncCompletedEventArgs> SaveValueObjectCompleted;

        /// <summary>
        /// Leaves the endpoint choice to the base class, which looks in application configuration
        /// for an endpoint for this contract. All setup lives in ClientBase, so every constructor
        /// body here is empty.
        /// </summary>
        public ValueObjectServiceClient()
        {
        }

        /// <summary>
        /// Picks a named endpoint entry from configuration and keeps the address configured there.
        /// </summary>
        public ValueObjectServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        /// <summary>
        /// Picks a named endpoint entry but replaces its address with the given string.
        /// </summary>
        public ValueObjectServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Same as the string overload, but the address comes as an EndpointAddress object.
        /// </summary>
        public ValueObjectServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        /// <summary>
        /// Builds the client without configuration, from an explicit binding and address. The
        /// CookieContainer property below works only if this binding provides an HTTP cookie
        /// container manager.
        /// </summary>
        public ValueObjectServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        /// <summary>
        /// Overload with a null user state. Handlers then cannot tell overlapping adds apart
        /// through UserState.
        /// </summary>
        public void AddValueObjectAsync(ObservableCollection<V_ValueObject> data, string userId)
        {
            this.AddValueObjectAsync(data, userId, null);
        }

        /// <summary>
        /// Queues an add of V_ValueObject records on behalf of userId. The argument array holds
        /// data at index 0 and userId at index 1, which is the order OnBeginAddValueObject reads
        /// them back in.
        /// </summary>
        public void AddValueObjectAsync(ObservableCollection<V_ValueObject> data, string userId, object userState)
        {
            // The null checks create each delegate once per client instance, so repeated calls
            // reuse the same three instances instead of allocating new ones.
            if (this.onBeginAddValueObjectDelegate == null)
            {
                this.onBeginAddValueObjectDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginAddValueObject);
            }
            if (this.onEndAddValueObjectDelegate == null)
            {
                this.onEndAddValueObjectDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndAddValueObject);
            }
            if (this.onAddValueObjectCompletedDelegate == null)
            {
                this.onAddValueObjectCompletedDelegate = new SendOrPostCallback(this.OnAddValueObjectCompleted);
            }
            // InvokeAsync returns at once. The outcome arrives through AddValueObjectCompleted,
            // posted to the synchronization context that was current when this method was called,
            // and userState comes back unchanged as UserState.
            base.InvokeAsync(this.onBeginAddValueObjectDelegate, new object[] { data, userId }, this.onEndAddValueObjectDelegate, this.onAddValueObjectCompletedDelegate, userState);
        }

        /// <summary>
        /// Overload of the class add with no user state.
        /// </summary>
        public void AddValueObjectClassAsync(ObservableCollection<V_ValueObjectClass> data, string userId)
        {
            this.AddValueObjectClassAsync(data, userId, null);
        }

        /// <summary>
        /// Follows the same path as AddValueObjectAsync for V_ValueObjectClass records, again with
        /// data first and userId second in the argument array.
        /// </summary>
        public void AddValueObjectClassAsync(ObservableCollection<V_ValueObjectClass> data, string userId, object userState)
        {
            if (this.onBeginAddValueObjectClassDelegate == null)
            {
                this.onBeginAddValueObjectClassDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginAddValueObjectClass);
            }
            if (this.onEndAddValueObjectClassDelegate == null)
            {
                this.onEndAddValueObjectClassDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndAddValueObjectClass);
            }
            if (this.onAddValueObjectClassCompletedDelegate == null)
            {
                this.onAddValueObjectClassCompletedDelegate = new SendOrPostCallback(this.OnAddValueObjectClassCompleted);
            }
            base.InvokeAsync(this.onBeginAddValueObjectClassDelegate, new object[] { data, userId }, this.onEndAddValueObjectClassDelegate, this.onAddValueObjectClassCompletedDelegate, userState);
        }

        /// <summary>
        /// Explicit interface member, reachable only through a ValueObjectService reference such as
        /// the cast in OnBeginAddValueObject. It starts the add on the channel built by
        /// CreateChannel. The EditorBrowsable setting hides it from ordinary member lists, which
        /// steers callers to the event-based methods.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginAddValueObject(ObservableCollection<V_ValueObject> data, string userId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAddValueObject(data, userId, callback, asyncState);
        }

        /// <summary>
        /// callback and asyncState come from InvokeAsync and must reach the channel unchanged, so
        /// that the base class's end delegate later gets the matching IAsyncResult.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginAddValueObjectClass(ObservableCollection<V_ValueObjectClass> data, string userId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginAddValueObjectClass(data, userId, callback, asyncState);
        }

        /// <summary>
        /// Begins deleting the value objects whose identifiers are in ids. The matching end member
        /// returns a string collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginDeleteValueObject(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteValueObject(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Begins deleting value-object classes by identifier, with the same argument shape as the
        /// value-object delete.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginDeleteValueObjectClass(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDeleteValueObjectClass(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Begins disabling value objects by identifier. Like delete and publish, it takes a string
        /// collection and a user identifier.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginDisableValueObject(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDisableValueObject(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Begins disabling value-object classes by identifier.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginDisableValueObjectClass(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginDisableValueObjectClass(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Begins publishing value objects by identifier. The end member returns a string
        /// collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginPublishValueObject(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginPublishValueObject(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Begins publishing value-object classes by identifier.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginPublishValueObjectClass(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginPublishValueObjectClass(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// The only operation that takes a single Request instead of a collection plus a user
        /// identifier.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginQueryValueObjectClass(Request request, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginQueryValueObjectClass(request, callback, asyncState);
        }

        /// <summary>
        /// Begins saving V_ValueObject records. As with add, the end member returns nothing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginSaveValueObject(ObservableCollection<V_ValueObject> data, string userId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSaveValueObject(data, userId, callback, asyncState);
        }

        /// <summary>
        /// Begins saving V_ValueObjectClass records.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        IAsyncResult ValueObjectService.BeginSaveValueObjectClass(ObservableCollection<V_ValueObjectClass> data, string userId, AsyncCallback callback, object asyncState)
        {
            return base.Channel.BeginSaveValueObjectClass(data, userId, callback, asyncState);
        }

        /// <summary>
        /// Closes the client asynchronously with a null user state.
        /// </summary>
        public void CloseAsync()
        {
            this.CloseAsync(null);
        }

        /// <summary>
        /// Runs close through the same InvokeAsync path as a service call. Close needs no
        /// arguments, and OnBeginClose never reads its array, so null is passed where other
        /// operations pass their values.
        /// </summary>
        public void CloseAsync(object userState)
        {
            if (this.onBeginCloseDelegate == null)
            {
                this.onBeginCloseDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if (this.onEndCloseDelegate == null)
            {
                this.onEndCloseDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndClose);
            }
            if (this.onCloseCompletedDelegate == null)
            {
                this.onCloseCompletedDelegate = new SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }

        /// <summary>
        /// The base class calls this to create base.Channel. Returning the nested channel class
        /// makes each explicit interface member here send its call by operation name through
        /// ChannelBase.
        /// </summary>
        protected override ValueObjectService CreateChannel()
        {
            return new ValueObjectServiceClientChannel(this);
        }

        /// <summary>
        /// Delete overload with no user state.
        /// </summary>
        public void DeleteValueObjectAsync(ObservableCollection<string> ids, string userId)
        {
            this.DeleteValueObjectAsync(ids, userId, null);
        }

        /// <summary>
        /// Queues deletion of the value objects listed in ids on behalf of userId.
        /// DeleteValueObjectCompleted later receives the string collection that the service
        /// returns.
        /// </summary>
        public void DeleteValueObjectAsync(ObservableCollection<string> ids, string userId, object userState)
        {
            if (this.onBeginDeleteValueObjectDelegate == null)
            {
                this.onBeginDeleteValueObjectDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginDeleteValueObject);
            }
            if (this.onEndDeleteValueObjectDelegate == null)
            {
                this.onEndDeleteValueObjectDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndDeleteValueObject);
            }
            if (this.onDeleteValueObjectCompletedDelegate == null)
            {
                this.onDeleteValueObjectCompletedDelegate = new SendOrPostCallback(this.OnDeleteValueObjectCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteValueObjectDelegate, new object[] { ids, userId }, this.onEndDeleteValueObjectDelegate, this.onDeleteValueObjectCompletedDelegate, userState);
        }

        /// <summary>
        /// Class-delete overload with no user state.
        /// </summary>
        public void DeleteValueObjectClassAsync(ObservableCollection<string> ids, string userId)
        {
            this.DeleteValueObjectClassAsync(ids, userId, null);
        }

        /// <summary>
        /// Queues deletion of value-object classes. The array order of ids then userId must match
        /// the reads in OnBeginDeleteValueObjectClass.
        /// </summary>
        public void DeleteValueObjectClassAsync(ObservableCollection<string> ids, string userId, object userState)
        {
            if (this.onBeginDeleteValueObjectClassDelegate == null)
            {
                this.onBeginDeleteValueObjectClassDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginDeleteValueObjectClass);
            }
            if (this.onEndDeleteValueObjectClassDelegate == null)
            {
                this.onEndDeleteValueObjectClassDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndDeleteValueObjectClass);
            }
            if (this.onDeleteValueObjectClassCompletedDelegate == null)
            {
                this.onDeleteValueObjectClassCompletedDelegate = new SendOrPostCallback(this.OnDeleteValueObjectClassCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteValueObjectClassDelegate, new object[] { ids, userId }, this.onEndDeleteValueObjectClassDelegate, this.onDeleteValueObjectClassCompletedDelegate, userState);
        }

        /// <summary>
        /// Disable overload with no user state.
        /// </summary>
        public void DisableValueObjectAsync(ObservableCollection<string> ids, string userId)
        {
            this.DisableValueObjectAsync(ids, userId, null);
        }

        /// <summary>
        /// Queues disabling of the value objects in ids. The string collection that the service
        /// returns reaches DisableValueObjectCompleted.
        /// </summary>
        public void DisableValueObjectAsync(ObservableCollection<string> ids, string userId, object userState)
        {
            if (this.onBeginDisableValueObjectDelegate == null)
            {
                this.onBeginDisableValueObjectDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginDisableValueObject);
            }
            if (this.onEndDisableValueObjectDelegate == null)
            {
                this.onEndDisableValueObjectDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndDisableValueObject);
            }
            if (this.onDisableValueObjectCompletedDelegate == null)
            {
                this.onDisableValueObjectCompletedDelegate = new SendOrPostCallback(this.OnDisableValueObjectCompleted);
            }
            base.InvokeAsync(this.onBeginDisableValueObjectDelegate, new object[] { ids, userId }, this.onEndDisableValueObjectDelegate, this.onDisableValueObjectCompletedDelegate, userState);
        }

        /// <summary>
        /// Class-disable overload with no user state.
        /// </summary>
        public void DisableValueObjectClassAsync(ObservableCollection<string> ids, string userId)
        {
            this.DisableValueObjectClassAsync(ids, userId, null);
        }

        /// <summary>
        /// Queues disabling of value-object classes, reported through
        /// DisableValueObjectClassCompleted.
        /// </summary>
        public void DisableValueObjectClassAsync(ObservableCollection<string> ids, string userId, object userState)
        {
            if (this.onBeginDisableValueObjectClassDelegate == null)
            {
                this.onBeginDisableValueObjectClassDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginDisableValueObjectClass);
            }
            if (this.onEndDisableValueObjectClassDelegate == null)
            {
                this.onEndDisableValueObjectClassDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndDisableValueObjectClass);
            }
            if (this.onDisableValueObjectClassCompletedDelegate == null)
            {
                this.onDisableValueObjectClassCompletedDelegate = new SendOrPostCallback(this.OnDisableValueObjectClassCompleted);
            }
            base.InvokeAsync(this.onBeginDisableValueObjectClassDelegate, new object[] { ids, userId }, this.onEndDisableValueObjectClassDelegate, this.onDisableValueObjectClassCompletedDelegate, userState);
        }

        /// <summary>
        /// Finishes an add through the channel. A fault returned by the service is rethrown from
        /// this call, and because the add returns nothing, success shows up only as the absence of
        /// an exception.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void ValueObjectService.EndAddValueObject(IAsyncResult result)
        {
            base.Channel.EndAddValueObject(result);
        }

        /// <summary>
        /// Finishes a class add, with no return value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void ValueObjectService.EndAddValueObjectClass(IAsyncResult result)
        {
            base.Channel.EndAddValueObjectClass(result);
        }

        /// <summary>
        /// Returns the string collection that the service sends back for a delete. The cast from
        /// object is done in the nested channel.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ObservableCollection<string> ValueObjectService.EndDeleteValueObject(IAsyncResult result)
        {
            return base.Channel.EndDeleteValueObject(result);
        }

        /// <summary>
        /// Returns the string collection for a class delete.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ObservableCollection<string> ValueObjectService.EndDeleteValueObjectClass(IAsyncResult result)
        {
            return base.Channel.EndDeleteValueObjectClass(result);
        }

        /// <summary>
        /// Returns the string collection for a disable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ObservableCollection<string> ValueObjectService.EndDisableValueObject(IAsyncResult result)
        {
            return base.Channel.EndDisableValueObject(result);
        }

        /// <summary>
        /// Returns the string collection for a class disable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ObservableCollection<string> ValueObjectService.EndDisableValueObjectClass(IAsyncResult result)
        {
            return base.Channel.EndDisableValueObjectClass(result);
        }

        /// <summary>
        /// Returns the string collection for a publish.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ObservableCollection<string> ValueObjectService.EndPublishValueObject(IAsyncResult result)
        {
            return base.Channel.EndPublishValueObject(result);
        }

        /// <summary>
        /// Returns the string collection for a class publish.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ObservableCollection<string> ValueObjectService.EndPublishValueObjectClass(IAsyncResult result)
        {
            return base.Channel.EndPublishValueObjectClass(result);
        }

        /// <summary>
        /// Returns the V_ValueObjectClass records that matched the query.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        ObservableCollection<V_ValueObjectClass> ValueObjectService.EndQueryValueObjectClass(IAsyncResult result)
        {
            return base.Channel.EndQueryValueObjectClass(result);
        }

        /// <summary>
        /// Finishes a save, with no return value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void ValueObjectService.EndSaveValueObject(IAsyncResult result)
        {
            base.Channel.EndSaveValueObject(result);
        }

        /// <summary>
        /// Finishes a class save, with no return value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        void ValueObjectService.EndSaveValueObjectClass(IAsyncResult result)
        {
            base.Channel.EndSaveValueObjectClass(result);
        }

        /// <summary>
        /// Begin delegate for adding value objects. The casts rely on the array built in
        /// AddValueObjectAsync; an element of another type at either index would throw
        /// InvalidCastException, while a null element passes through as null. Casting this to
        /// ValueObjectService reaches the explicit member that forwards to the channel.
        /// </summary>
        private IAsyncResult OnBeginAddValueObject(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ObservableCollection<V_ValueObject> data = (ObservableCollection<V_ValueObject>) inValues[0];
            string userId = (string) inValues[1];
            return ((ValueObjectService) this).BeginAddValueObject(data, userId, callback, asyncState);
        }

        /// <summary>
        /// Unpacks data and userId for the class add in the same positions as
        /// AddValueObjectClassAsync packed them.
        /// </summary>
        private IAsyncResult OnBeginAddValueObjectClass(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ObservableCollection<V_ValueObjectClass> data = (ObservableCollection<V_ValueObjectClass>) inValues[0];
            string userId = (string) inValues[1];
            return ((ValueObjectService) this).BeginAddValueObjectClass(data, userId, callback, asyncState);
        }

        /// <summary>
        /// Ignores inValues, which CloseAsync sets to null, and starts closing the client itself,
        /// not a service operation.
        /// </summary>
        private IAsyncResult OnBeginClose(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((ICommunicationObject) this).BeginClose(callback, asyncState);
        }

        /// <summary>
        /// Reads ids from index 0 and userId from index 1, mirroring DeleteValueObjectAsync.
        /// </summary>
        private IAsyncResult OnBeginDeleteValueObject(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ObservableCollection<string> ids = (ObservableCollection<string>) inValues[0];
            string userId = (string) inValues[1];
            return ((ValueObjectService) this).BeginDeleteValueObject(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Same unpacking for the class delete.
        /// </summary>
        private IAsyncResult OnBeginDeleteValueObjectClass(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ObservableCollection<string> ids = (ObservableCollection<string>) inValues[0];
            string userId = (string) inValues[1];
            return ((ValueObjectService) this).BeginDeleteValueObjectClass(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Same unpacking for disable.
        /// </summary>
        private IAsyncResult OnBeginDisableValueObject(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ObservableCollection<string> ids = (ObservableCollection<string>) inValues[0];
            string userId = (string) inValues[1];
            return ((ValueObjectService) this).BeginDisableValueObject(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Same unpacking for the class disable.
        /// </summary>
        private IAsyncResult OnBeginDisableValueObjectClass(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ObservableCollection<string> ids = (ObservableCollection<string>) inValues[0];
            string userId = (string) inValues[1];
            return ((ValueObjectService) this).BeginDisableValueObjectClass(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Ignores inValues, which OpenAsync sets to null, and starts opening the client.
        /// </summary>
        private IAsyncResult OnBeginOpen(object[] inValues, AsyncCallback callback, object asyncState)
        {
            return ((ICommunicationObject) this).BeginOpen(callback, asyncState);
        }

        /// <summary>
        /// Same unpacking for publish.
        /// </summary>
        private IAsyncResult OnBeginPublishValueObject(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ObservableCollection<string> ids = (ObservableCollection<string>) inValues[0];
            string userId = (string) inValues[1];
            return ((ValueObjectService) this).BeginPublishValueObject(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Same unpacking for the class publish.
        /// </summary>
        private IAsyncResult OnBeginPublishValueObjectClass(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ObservableCollection<string> ids = (ObservableCollection<string>) inValues[0];
            string userId = (string) inValues[1];
            return ((ValueObjectService) this).BeginPublishValueObjectClass(ids, userId, callback, asyncState);
        }

        /// <summary>
        /// Reads a single element, the Request at index 0, which matches the one-element array from
        /// QueryValueObjectClassAsync.
        /// </summary>
        private IAsyncResult OnBeginQueryValueObjectClass(object[] inValues, AsyncCallback callback, object asyncState)
        {
            Request request = (Request) inValues[0];
            return ((ValueObjectService) this).BeginQueryValueObjectClass(request, callback, asyncState);
        }

        /// <summary>
        /// Same unpacking as the add, for saving value objects.
        /// </summary>
        private IAsyncResult OnBeginSaveValueObject(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ObservableCollection<V_ValueObject> data = (ObservableCollection<V_ValueObject>) inValues[0];
            string userId = (string) inValues[1];
            return ((ValueObjectService) this).BeginSaveValueObject(data, userId, callback, asyncState);
        }

        /// <summary>
        /// Same unpacking for the class save.
        /// </summary>
        private IAsyncResult OnBeginSaveValueObjectClass(object[] inValues, AsyncCallback callback, object asyncState)
        {
            ObservableCollection<V_ValueObjectClass> data = (ObservableCollection<V_ValueObjectClass>) inValues[0];
            string userId = (string) inValues[1];
            return ((ValueObjectService) this).BeginSaveValueObjectClass(data, userId, callback, asyncState);
        }

        /// <summary>
        /// End delegate for adds. It finishes the call and returns null because there are no
        /// results, so Results in the completion state is null. An exception thrown by the end call
        /// is caught by the base class and reported as Error on the event.
        /// </summary>
        private object[] OnEndAddValueObject(IAsyncResult result)
        {
            ((ValueObjectService) this).EndAddValueObject(result);
            return null;
        }

        /// <summary>
        /// Returns null for the class add, since the operation has no results.
        /// </summary>
        private object[] OnEndAddValueObjectClass(IAsyncResult result)
        {
            ((ValueObjectService) this).EndAddValueObjectClass(result);
            return null;
        }

        /// <summary>
        /// Finishes closing the client. Close has no results to pass on.
        /// </summary>
        private object[] OnEndClose(IAsyncResult result)
        {
            ((ICommunicationObject) this).EndClose(result);
            return null;
        }

        /// <summary>
        /// Wraps the returned ids in a one-element array. For example, if the service returns the
        /// collection {"a", "b"}, Results has length 1 and its element 0 is that collection.
        /// </summary>
        private object[] OnEndDeleteValueObject(IAsyncResult result)
        {
            ObservableCollection<string> ids = ((ValueObjectService) this).EndDeleteValueObject(result);
            return new object[] { ids };
        }

        /// <summary>
        /// Wraps the class-delete result at index 0 of Results in the same way.
        /// </summary>
        private object[] OnEndDeleteValueObjectClass(IAsyncResult result)
        {
            ObservableCollection<string> ids = ((ValueObjectService) this).EndDeleteValueObjectClass(result);
            return new object[] { ids };
        }

        /// <summary>
        /// Wraps the disable result at index 0 of Results.
        /// </summary>
        private object[] OnEndDisableValueObject(IAsyncResult result)
        {
            ObservableCollection<string> ids = ((ValueObjectService) this).EndDisableValueObject(result);
            return new object[] { ids };
        }

        /// <summary>
        /// Wraps the class-disable result at index 0 of Results.
        /// </summary>
        private object[] OnEndDisableValueObjectClass(IAsyncResult result)
        {
            ObservableCollection<string> ids = ((ValueObjectService) this).EndDisableValueObjectClass(result);
            return new object[] { ids };
        }

        /// <summary>
        /// Finishes opening the client. Open has no results to pass on.
        /// </summary>
        private object[] OnEndOpen(IAsyncResult result)
        {
            ((ICommunicationObject) this).EndOpen(result);
            return null;
        }

        /// <summary>
        /// Wraps the publish result at index 0 of Results.
        /// </summary>
        private object[] OnEndPublishValueObject(IAsyncResult result)
        {
            ObservableCollection<string> ids = ((ValueObjectService) this).EndPublishValueObject(result);
            return new object[] { ids };
        }

        /// <summary>
        /// Wraps the class-publish result at index 0 of Results.
        /// </summary>
        private object[] OnEndPublishValueObjectClass(IAsyncResult result)
        {
            ObservableCollection<string> ids = ((ValueObjectService) this).EndPublishValueObjectClass(result);
            return new object[] { ids };
        }

        /// <summary>
        /// Wraps the queried V_ValueObjectClass collection at index 0 of Results for
        /// QueryValueObjectClassCompletedEventArgs.
        /// </summary>
        private object[] OnEndQueryValueObjectClass(IAsyncResult result)
        {
            ObservableCollection<V_ValueObjectClass> results = ((ValueObjectService) this).EndQueryValueObjectClass(result);
            return new object[] { results };
        }

        /// <summary>
        /// Returns null for the save, since it has no results.
        /// </summary>
        private object[] OnEndSaveValueObject(IAsyncResult result)
        {
            ((ValueObjectService) this).EndSaveValueObject(result);
            return null;
        }

        /// <summary>
        /// Returns null for the class save, since it has no results.
        /// </summary>
        private object[] OnEndSaveValueObjectClass(IAsyncResult result)
        {
            ((ValueObjectService) this).EndSaveValueObjectClass(result);
            return null;
        }

        /// <summary>
        /// Completion callback for the class add. The base class posts it with its own
        /// InvokeAsyncCompletedEventArgs as state; if no handler is attached, nothing is raised and
        /// the state is never read.
        /// </summary>
        private void OnAddValueObjectClassCompleted(object state)
        {
            if (this.AddValueObjectClassCompleted != null)
            {
                // The cast holds because the base class hands each completion callback its own
                // completion arguments, with Results already set by the end delegate.
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.AddValueObjectClassCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the value-object add. It copies Error, Cancelled and UserState
        /// into plain event arguments.
        /// </summary>
        private void OnAddValueObjectCompleted(object state)
        {
            if (this.AddValueObjectCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.AddValueObjectCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for close. A close error reaches handlers through Error.
        /// </summary>
        private void OnCloseCompleted(object state)
        {
            if (this.CloseCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.CloseCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the class delete. It passes Results, the one-element array from
        /// OnEndDeleteValueObjectClass, into its own event argument type.
        /// </summary>
        private void OnDeleteValueObjectClassCompleted(object state)
        {
            if (this.DeleteValueObjectClassCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.DeleteValueObjectClassCompleted(this, new DeleteValueObjectClassCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the value-object delete, passing Results along with Error,
        /// Cancelled and UserState.
        /// </summary>
        private void OnDeleteValueObjectCompleted(object state)
        {
            if (this.DeleteValueObjectCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.DeleteValueObjectCompleted(this, new DeleteValueObjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the class disable, built from the array returned by
        /// OnEndDisableValueObjectClass.
        /// </summary>
        private void OnDisableValueObjectClassCompleted(object state)
        {
            if (this.DisableValueObjectClassCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.DisableValueObjectClassCompleted(this, new DisableValueObjectClassCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the value-object disable.
        /// </summary>
        private void OnDisableValueObjectCompleted(object state)
        {
            if (this.DisableValueObjectCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.DisableValueObjectCompleted(this, new DisableValueObjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for open, with no results to pass.
        /// </summary>
        private void OnOpenCompleted(object state)
        {
            if (this.OpenCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.OpenCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the class publish, built from Results.
        /// </summary>
        private void OnPublishValueObjectClassCompleted(object state)
        {
            if (this.PublishValueObjectClassCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.PublishValueObjectClassCompleted(this, new PublishValueObjectClassCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the value-object publish.
        /// </summary>
        private void OnPublishValueObjectCompleted(object state)
        {
            if (this.PublishValueObjectCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.PublishValueObjectCompleted(this, new PublishValueObjectCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the query. The queried collection travels in Results.
        /// </summary>
        private void OnQueryValueObjectClassCompleted(object state)
        {
            if (this.QueryValueObjectClassCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.QueryValueObjectClassCompleted(this, new QueryValueObjectClassCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the class save, with no results to pass.
        /// </summary>
        private void OnSaveValueObjectClassCompleted(object state)
        {
            if (this.SaveValueObjectClassCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.SaveValueObjectClassCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Completion callback for the value-object save, with no results to pass.
        /// </summary>
        private void OnSaveValueObjectCompleted(object state)
        {
            if (this.SaveValueObjectCompleted != null)
            {
                ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs e = (ClientBase<ValueObjectService>.InvokeAsyncCompletedEventArgs) state;
                this.SaveValueObjectCompleted(this, new AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Opens the client asynchronously with a null user state.
        /// </summary>
        public void OpenAsync()
        {
            this.OpenAsync(null);
        }

        /// <summary>
        /// Opens the client through InvokeAsync with no argument array; OpenCompleted reports the
        /// outcome on the caller's synchronization context.
        /// </summary>
        public void OpenAsync(object userState)
        {
            if (this.onBeginOpenDelegate == null)
            {
                this.onBeginOpenDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if (this.onEndOpenDelegate == null)
            {
                this.onEndOpenDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndOpen);
            }
            if (this.onOpenCompletedDelegate == null)
            {
                this.onOpenCompletedDelegate = new SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }

        /// <summary>
        /// Publish overload with no user state.
        /// </summary>
        public void PublishValueObjectAsync(ObservableCollection<string> ids, string userId)
        {
            this.PublishValueObjectAsync(ids, userId, null);
        }

        /// <summary>
        /// Queues publication of the value objects in ids on behalf of userId.
        /// PublishValueObjectCompleted receives the string collection that the service returns.
        /// </summary>
        public void PublishValueObjectAsync(ObservableCollection<string> ids, string userId, object userState)
        {
            if (this.onBeginPublishValueObjectDelegate == null)
            {
                this.onBeginPublishValueObjectDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginPublishValueObject);
            }
            if (this.onEndPublishValueObjectDelegate == null)
            {
                this.onEndPublishValueObjectDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndPublishValueObject);
            }
            if (this.onPublishValueObjectCompletedDelegate == null)
            {
                this.onPublishValueObjectCompletedDelegate = new SendOrPostCallback(this.OnPublishValueObjectCompleted);
            }
            base.InvokeAsync(this.onBeginPublishValueObjectDelegate, new object[] { ids, userId }, this.onEndPublishValueObjectDelegate, this.onPublishValueObjectCompletedDelegate, userState);
        }

        /// <summary>
        /// Class-publish overload with no user state.
        /// </summary>
        public void PublishValueObjectClassAsync(ObservableCollection<string> ids, string userId)
        {
            this.PublishValueObjectClassAsync(ids, userId, null);
        }

        /// <summary>
        /// Queues publication of value-object classes, reported through
        /// PublishValueObjectClassCompleted.
        /// </summary>
        public void PublishValueObjectClassAsync(ObservableCollection<string> ids, string userId, object userState)
        {
            if (this.onBeginPublishValueObjectClassDelegate == null)
            {
                this.onBeginPublishValueObjectClassDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginPublishValueObjectClass);
            }
            if (this.onEndPublishValueObjectClassDelegate == null)
            {
                this.onEndPublishValueObjectClassDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndPublishValueObjectClass);
            }
            if (this.onPublishValueObjectClassCompletedDelegate == null)
            {
                this.onPublishValueObjectClassCompletedDelegate = new SendOrPostCallback(this.OnPublishValueObjectClassCompleted);
            }
            base.InvokeAsync(this.onBeginPublishValueObjectClassDelegate, new object[] { ids, userId }, this.onEndPublishValueObjectClassDelegate, this.onPublishValueObjectClassCompletedDelegate, userState);
        }

        /// <summary>
        /// Query overload with no user state.
        /// </summary>
        public void QueryValueObjectClassAsync(Request request)
        {
            this.QueryValueObjectClassAsync(request, null);
        }

        /// <summary>
        /// Queues a query for value-object classes. Unlike the other operations it carries no user
        /// identifier, only the Request, so the argument array has one element.
        /// </summary>
        public void QueryValueObjectClassAsync(Request request, object userState)
        {
            if (this.onBeginQueryValueObjectClassDelegate == null)
            {
                this.onBeginQueryValueObjectClassDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginQueryValueObjectClass);
            }
            if (this.onEndQueryValueObjectClassDelegate == null)
            {
                this.onEndQueryValueObjectClassDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndQueryValueObjectClass);
            }
            if (this.onQueryValueObjectClassCompletedDelegate == null)
            {
                this.onQueryValueObjectClassCompletedDelegate = new SendOrPostCallback(this.OnQueryValueObjectClassCompleted);
            }
            base.InvokeAsync(this.onBeginQueryValueObjectClassDelegate, new object[] { request }, this.onEndQueryValueObjectClassDelegate, this.onQueryValueObjectClassCompletedDelegate, userState);
        }

        /// <summary>
        /// Save overload with no user state.
        /// </summary>
        public void SaveValueObjectAsync(ObservableCollection<V_ValueObject> data, string userId)
        {
            this.SaveValueObjectAsync(data, userId, null);
        }

        /// <summary>
        /// Queues a save of V_ValueObject records. Only Error, Cancelled and UserState come back
        /// through SaveValueObjectCompleted.
        /// </summary>
        public void SaveValueObjectAsync(ObservableCollection<V_ValueObject> data, string userId, object userState)
        {
            if (this.onBeginSaveValueObjectDelegate == null)
            {
                this.onBeginSaveValueObjectDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginSaveValueObject);
            }
            if (this.onEndSaveValueObjectDelegate == null)
            {
                this.onEndSaveValueObjectDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndSaveValueObject);
            }
            if (this.onSaveValueObjectCompletedDelegate == null)
            {
                this.onSaveValueObjectCompletedDelegate = new SendOrPostCallback(this.OnSaveValueObjectCompleted);
            }
            base.InvokeAsync(this.onBeginSaveValueObjectDelegate, new object[] { data, userId }, this.onEndSaveValueObjectDelegate, this.onSaveValueObjectCompletedDelegate, userState);
        }

        /// <summary>
        /// Class-save overload with no user state.
        /// </summary>
        public void SaveValueObjectClassAsync(ObservableCollection<V_ValueObjectClass> data, string userId)
        {
            this.SaveValueObjectClassAsync(data, userId, null);
        }

        /// <summary>
        /// Queues a save of V_ValueObjectClass records, reported through
        /// SaveValueObjectClassCompleted.
        /// </summary>
        public void SaveValueObjectClassAsync(ObservableCollection<V_ValueObjectClass> data, string userId, object userState)
        {
            if (this.onBeginSaveValueObjectClassDelegate == null)
            {
                this.onBeginSaveValueObjectClassDelegate = new ClientBase<ValueObjectService>.BeginOperationDelegate(this.OnBeginSaveValueObjectClass);
            }
            if (this.onEndSaveValueObjectClassDelegate == null)
            {
                this.onEndSaveValueObjectClassDelegate = new ClientBase<ValueObjectService>.EndOperationDelegate(this.OnEndSaveValueObjectClass);
            }
            if (this.onSaveValueObjectClassCompletedDelegate == null)
            {
                this.onSaveValueObjectClassCompletedDelegate = new SendOrPostCallback(this.OnSaveValueObjectClassCompleted);
            }
            base.InvokeAsync(this.onBeginSaveValueObjectClassDelegate, new object[] { data, userId }, this.onEndSaveValueObjectClassDelegate, this.onSaveValueObjectClassCompletedDelegate, userState);
        }

        /// <summary>
        /// Reads and writes the cookie container of the underlying HTTP channel, found through
        /// InnerChannel.GetProperty. The manager exists only when the binding includes an
        /// HttpCookieContainerBindingElement.
        /// </summary>
        public CookieContainer CookieContainer
        {
            // Returns null when the binding has no cookie manager, so a null result does not tell
            // a caller whether cookies are unsupported or just unset.
            get
            {
                IHttpCookieContainerManager property = base.InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if (property != null)
                {
                    return property.CookieContainer;
                }
                return null;
            }
            // Setting is stricter than getting: with no cookie manager there is nowhere to keep
            // the value, so it throws InvalidOperationException instead of dropping the value.
            set
            {
                IHttpCookieContainerManager property = base.InnerChannel.GetProperty<IHttpCookieContainerManager>();
                if (property != null)
                {
                    property.CookieContainer = value;
                }
                else
                {
                    throw new InvalidOperationException("Unable to set the CookieContainer. Please make sure the binding contains an HttpCookieContainerBindingElement.");
                }
            }
        }

        /// <summary>
        /// Channel that turns each contract call into a named invocation on ChannelBase. Begin
        /// members pack their arguments into an array in parameter order and pass the operation
        /// name. End members pass the same name with an empty out-argument array and cast the value
        /// that comes back.
        /// </summary>
        private class ValueObjectServiceClientChannel : ChannelBase<ValueObjectService>, ValueObjectService
        {
            /// <summary>
            /// Ties the channel to the owning client, whose endpoint and binding ChannelBase then
            /// uses.
            /// </summary>
            public ValueObjectServiceClientChannel(ClientBase<ValueObjectService> client) : base(client)
            {
            }

            /// <summary>
            /// The array holds 2 slots in parameter order, data then userId, and the name string
            /// must match the operation name in the service contract.
            /// </summary>
            public IAsyncResult BeginAddValueObject(ObservableCollection<V_ValueObject> data, string userId, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[2];
                inValues[0] = data;
                inValues[1] = userId;
                return base.BeginInvoke("AddValueObject", inValues, callback, asyncState);
            }

            /// <summary>
            /// Two slots for the class add, in the same order.
            /// </summary>
            public IAsyncResult BeginAddValueObjectClass(ObservableCollection<V_ValueObjectClass> data, string userId, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[2];
                inValues[0] = data;
                inValues[1] = userId;
                return base.BeginInvoke("AddValueObjectClass", inValues, callback, asyncState);
            }

            /// <summary>
            /// Two slots for the delete: ids then userId.
            /// </summary>
            public IAsyncResult BeginDeleteValueObject(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[2];
                inValues[0] = ids;
                inValues[1] = userId;
                return base.BeginInvoke("DeleteValueObject", inValues, callback, asyncState);
            }

            /// <summary>
            /// Two slots for the class delete.
            /// </summary>
            public IAsyncResult BeginDeleteValueObjectClass(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[2];
                inValues[0] = ids;
                inValues[1] = userId;
                return base.BeginInvoke("DeleteValueObjectClass", inValues, callback, asyncState);
            }

            /// <summary>
            /// Two slots for the disable.
            /// </summary>
            public IAsyncResult BeginDisableValueObject(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[2];
                inValues[0] = ids;
                inValues[1] = userId;
                return base.BeginInvoke("DisableValueObject", inValues, callback, asyncState);
            }

            /// <summary>
            /// Two slots for the class disable.
            /// </summary>
            public IAsyncResult BeginDisableValueObjectClass(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[2];
                inValues[0] = ids;
                inValues[1] = userId;
                return base.BeginInvoke("DisableValueObjectClass", inValues, callback, asyncState);
            }

            /// <summary>
            /// Two slots for the publish.
            /// </summary>
            public IAsyncResult BeginPublishValueObject(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[2];
                inValues[0] = ids;
                inValues[1] = userId;
                return base.BeginInvoke("PublishValueObject", inValues, callback, asyncState);
            }

            /// <summary>
            /// Two slots for the class publish.
            /// </summary>
            public IAsyncResult BeginPublishValueObjectClass(ObservableCollection<string> ids, string userId, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[2];
                inValues[0] = ids;
                inValues[1] = userId;
                return base.BeginInvoke("PublishValueObjectClass", inValues, callback, asyncState);
            }

            /// <summary>
            /// A single slot, because the query's only parameter is the Request.
            /// </summary>
            public IAsyncResult BeginQueryValueObjectClass(Request request, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[1];
                inValues[0] = request;
                return base.BeginInvoke("QueryValueObjectClass", inValues, callback, asyncState);
            }

            /// <summary>
            /// Two slots for the save: data then userId.
            /// </summary>
            public IAsyncResult BeginSaveValueObject(ObservableCollection<V_ValueObject> data, string userId, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[2];
                inValues[0] = data;
                inValues[1] = userId;
                return base.BeginInvoke("SaveValueObject", inValues, callback, asyncState);
            }

            /// <summary>
            /// Two slots for the class save.
            /// </summary>
            public IAsyncResult BeginSaveValueObjectClass(ObservableCollection<V_ValueObjectClass> data, string userId, AsyncCallback callback, object asyncState)
            {
                object[] inValues = new object[2];
                inValues[0] = data;
                inValues[1] = userId;
                return base.BeginInvoke("SaveValueObjectClass", inValues, callback, asyncState);
            }

            /// <summary>
            /// Passes an empty array because the add has no out parameters, and ignores what
            /// EndInvoke returns because the operation returns nothing.
            /// </summary>
            public void EndAddValueObject(IAsyncResult result)
            {
                object[] objArray = new object[0];
                base.EndInvoke("AddValueObject", objArray, result);
            }

            /// <summary>
            /// Same as the add end, under the class operation name.
            /// </summary>
            public void EndAddValueObjectClass(IAsyncResult result)
            {
                object[] objArray = new object[0];
                base.EndInvoke("AddValueObjectClass", objArray, result);
            }

            /// <summary>
            /// Casts what EndInvoke returns to a string collection. A null reply stays null through
            /// the cast.
            /// </summary>
            public ObservableCollection<string> EndDeleteValueObject(IAsyncResult result)
            {
                object[] objArray = new object[0];
                return (ObservableCollection<string>) base.EndInvoke("DeleteValueObject", objArray, result);
            }

            /// <summary>
            /// Casts the class-delete reply to a string collection.
            /// </summary>
            public ObservableCollection<string> EndDeleteValueObjectClass(IAsyncResult result)
            {
                object[] objArray = new object[0];
                return (ObservableCollection<string>) base.EndInvoke("DeleteValueObjectClass", objArray, result);
            }

            /// <summary>
            /// Casts the disable reply to a string collection.
            /// </summary>
            public ObservableCollection<string> EndDisableValueObject(IAsyncResult result)
            {
                object[] objArray = new object[0];
                return (ObservableCollection<string>) base.EndInvoke("DisableValueObject", objArray, result);
            }

            /// <summary>
            /// Casts the class-disable reply to a string collection.
            /// </summary>
            public ObservableCollection<string> EndDisableValueObjectClass(IAsyncResult result)
            {
                object[] objArray = new object[0];
                return (ObservableCollection<string>) base.EndInvoke("DisableValueObjectClass", objArray, result);
            }

            /// <summary>
            /// Casts the publish reply to a string collection.
            /// </summary>
            public ObservableCollection<string> EndPublishValueObject(IAsyncResult result)
            {
                object[] objArray = new object[0];
                return (ObservableCollection<string>) base.EndInvoke("PublishValueObject", objArray, result);
            }

            /// <summary>
            /// Casts the class-publish reply to a string collection.
            /// </summary>
            public ObservableCollection<string> EndPublishValueObjectClass(IAsyncResult result)
            {
                object[] objArray = new object[0];
                return (ObservableCollection<string>) base.EndInvoke("PublishValueObjectClass", objArray, result);
            }

            /// <summary>
            /// Casts the query reply to a V_ValueObjectClass collection.
            /// </summary>
            public ObservableCollection<V_ValueObjectClass> EndQueryValueObjectClass(IAsyncResult result)
            {
                object[] objArray = new object[0];
                return (ObservableCollection<V_ValueObjectClass>) base.EndInvoke("QueryValueObjectClass", objArray, result);
            }

            /// <summary>
            /// Finishes the save, with no out parameters and no return value.
            /// </summary>
            public void EndSaveValueObject(IAsyncResult result)
            {
                object[] objArray = new object[0];
                base.EndInvoke("SaveValueObject", objArray, result);
            }

            /// <summary>
            /// Finishes the class save, with no out parameters and no return value.
            /// </summary>
            public void EndSaveValueObjectClass(IAsyncResult result)
            {
                object[] objArray = new object[0];
                base.EndInvoke("SaveValueObjectClass", objArray, result);
            }
        }
    }
}
