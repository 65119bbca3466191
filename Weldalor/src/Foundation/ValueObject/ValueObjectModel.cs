using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Weldalor.Core;
using Weldalor.Core.ModelBase;
using Weldalor.Foundation.DataEntity.ValueObject;
using V_ValueObject = Weldalor.Foundation.DataEntity.ValueObject.V_ValueObject;
using V_ValueObjectClass = Weldalor.Foundation.DataEntity.ValueObject.V_ValueObjectClass;

namespace Weldalor.Foundation.ValueObject
{
    public class ValueObjectModel : ModelBase
    {
        public const string QueryIdentityClass = "QueryValueObjectClass";
        private readonly ValueObjectClassCollection _valueObjectClasses;
        private readonly ValueObjectServiceClient _client = new ValueObjectServiceClient();
        internal readonly Dictionary<string,ValueObjectClass> QuicklyClasses = new Dictionary<string, ValueObjectClass>();
        internal readonly Cache<V_ValueObjectClass> CacheVoClass = new Cache<V_ValueObjectClass>();
        // The user states of the queries whose replies have not been taken yet; each carries its
        // query's cache key.
        private readonly List<object> _pendingQueries = new List<object>();
        public ValueObjectModel()
        {
            _valueObjectClasses = new ValueObjectClassCollection(this);
        }
        public override void QueryAsync(Request request)
        {
            if (request.What == QueryIdentityClass)
            {
                // The request's hash code is the cache key, so requests that hash equal share one
                // cached result set.
                var currentKey = request.GetHashCode();
                // CurrentKey is the key of the latest query. Each call carries its own key to the
                // completion handler, which stores the result under it.
                CacheVoClass.CurrentKey = currentKey;
                if (CacheVoClass.ContainsKey(currentKey))
                {
                    PushVoBusinessData();
                }
                else
                {
                    // The handler is attached per call and detached in the completion handler; each
                    // reply is taken by one copy.
                    var state = new AsyncEventStateObject { Model = this, Data = currentKey };
                    _pendingQueries.Add(state);
                    _client.QueryValueObjectClassCompleted += QueryValueObjectClassCompleted;
                    _client.QueryValueObjectClassAsync(request, state);
                }
            }
        }
        void QueryValueObjectClassCompleted(object sender, QueryValueObjectClassCompletedEventArgs e)
        {
            // Each pending query has attached this handler once, so one reply runs a copy for each
            // of them: the first copy takes the reply, the others leave it and stay attached.
            if (!_pendingQueries.Remove(e.UserState)) return;
            try
            {
                // On a service error nothing is cached and listeners are not notified.
                if (e.Error!=null ) return;
                var key = (int) ((AsyncEventStateObject) e.UserState).Data;
                CacheVoClass[key] = e.Result;
                // A reply to a query that a later one has replaced is cached but not shown.
                if (key == CacheVoClass.CurrentKey) PushVoBusinessData();
            }
            finally
            {
                _client.QueryValueObjectClassCompleted -= QueryValueObjectClassCompleted;
            }
        }
        private void PushVoBusinessData()
        {
            // Both the lookup dictionary and the ordered collection are rebuilt from scratch on
            // every push, so entries from an earlier query never linger.
            QuicklyClasses.Clear();
            ValueObjectClasses.Clear();
            var collection = CacheVoClass[CacheVoClass.CurrentKey];
            foreach (var v_voClass in collection.OrderBy(obj=>obj.Name))
            {
                var valueObjectClass = new ValueObjectClass(v_voClass);
                valueObjectClass.Model = this;
                _valueObjectClasses.BaseAdd(valueObjectClass);
                // Indexer assignment means a duplicate Id keeps the later class in the lookup
                // while both stay in the ordered collection.
                QuicklyClasses[valueObjectClass.Id] = valueObjectClass;
                foreach (var v_o in v_voClass.V_ValueObject.OrderBy(obj=>obj.OrderNo))
                {
                    var valueObject = new ValueObject(v_o);
                    valueObject.Model = this;
                    valueObjectClass.ValueObjects.BaseAdd(valueObject);
                    valueObjectClass.QuicklyValueObjects[valueObject.Id] = valueObject;
                }
            }
            // Listeners are notified only after every class and its entries are built.
            InvokeQueryCompleted();
        }
        internal ValueObjectServiceClient ValueObjectProxy
        {
            get
            {
                return _client;
            }
        }
        public ValueObjectClassCollection ValueObjectClasses
        {
            get
            {
                return _valueObjectClasses;
            }
        }
    }
}
