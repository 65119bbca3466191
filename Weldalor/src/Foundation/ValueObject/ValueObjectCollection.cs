/*
 * Keeps the value objects of one value object class in step with the remote service, using the
 * same request-then-reply pattern as the class collection. Completion handlers change this
 * collection and the class entity's V_ValueObject list only on a reply without an error.
 * Collections using the same model share its proxy's events, so every attached copy sees each
 * reply. This collection's own _pendingCalls match decides whether one of its copies applies it.
 * Model must be set before requests go out, and setting it passes the model on to every item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;

namespace Weldalor.Foundation.ValueObject
{
    public class ValueObjectCollection : Core.NotificationObjectCollection<ValueObject>
    {
        ValueObjectClass _valueObjectClass;

        ValueObjectModel _model;

        // The items (or, for a batch removal, the sequences) of the calls whose replies have not
        // been taken yet.
        readonly List<object> _pendingCalls = new List<object>();

        internal ValueObjectCollection(ValueObjectClass valueObjectClass)
        {
            _valueObjectClass = valueObjectClass;
        }

        /// <summary>
        /// The constructor leaves the model unset, so Add and Remove need this assigned first.
        /// Debug.Assert runs only in debug builds, and the inequality check skips the item loop
        /// when the same model is assigned again.
        /// </summary>
        public ValueObjectModel Model
        {
            get
            {
                return _model;
            }
            set
            {
                Debug.Assert(value != null);

                if (_model != value)
                {
                    _model = value;

                    foreach (ValueObject vo in this)
                    {
                        vo.Model = _model;
                    }
                }
            }
        }

        protected override string GetKeyForItem(ValueObject item)
        {
            return item.Id;
        }

        public override void Add(ValueObject item)
        {
            if (item.DataStatus != Core.DataStatus.None || item.Entity.ChangeTracker.State != Core.EntityCore.ObjectState.Added)
            {
                throw new InvalidOperationException(string.Format("值对象“{0}”不是新增状态，无法添加。", item.Name));
            }

            // The handler is attached for each call and detached when that call completes, so
            // overlapping adds each attach their own copy; each reply is taken by one copy.
            _pendingCalls.Add(item);
            Model.ValueObjectProxy.AddValueObjectCompleted += AddValueObjectCompleted;

            Model.ValueObjectProxy.AddValueObjectAsync(new ObservableCollection<DataEntity.ValueObject.V_ValueObject> { item.Entity }, "", item);
        }

        void AddValueObjectCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Every copy attached to the shared proxy runs on each reply, including other
            // collections' copies: only the first copy of the collection that sent it takes it.
            if (!_pendingCalls.Remove(e.UserState))
            {
                return;
            }
            try
            {
                // On error nothing changes here, yet the finally block still detaches one copy and
                // raises AddCompleted.
                if (e.Error != null)
                {
                    return;
                }
                var vo = (ValueObject)e.UserState;
                vo.Model = Model;

                base.BaseAdd(vo);

                // The entity also joins the owning class's entity list, so that list tracks this
                // collection's members.
                _valueObjectClass.Entity.V_ValueObject.Add(vo.Entity);

                vo.AcceptChanges();
            }
            finally
            {
                Model.ValueObjectProxy.AddValueObjectCompleted -= AddValueObjectCompleted;

                InvokeAddCompleted(this, e);
            }
        }

        internal new void BaseAdd(ValueObject item)
        {
            BaseAdd(item, false);
        }

        public override void Remove(ValueObject item)
        {
            // Only DataStatus is checked; unlike Add, the entity's tracker state may be anything.
            if (item.DataStatus != Core.DataStatus.None)
            {
                throw new InvalidOperationException(string.Format("值对象“{0}”不是新增状态，无法删除。", item.Name));
            }

            _pendingCalls.Add(item);
            Model.ValueObjectProxy.DeleteValueObjectCompleted += DeleteValueObjectCompleted;

            Model.ValueObjectProxy.DeleteValueObjectAsync(new ObservableCollection<string> { item.Id }, "", item);
        }

        void DeleteValueObjectCompleted(object sender, DeleteValueObjectCompletedEventArgs e)
        {
            // As in add, only the first copy of the collection that sent it takes a reply.
            if (!_pendingCalls.Remove(e.UserState))
            {
                return;
            }
            try
            {
                if (e.Error != null)
                {
                    return;
                }

                // A single item comes back as its own user state; a batch comes back as the
                // sequence given to Remove(items).
                if (e.UserState is ValueObject)
                {
                    var vo = (ValueObject)e.UserState;

                    BaseRemove(vo);

                    _valueObjectClass.Entity.V_ValueObject.Remove(vo.Entity);
                }
                else if (e.UserState is IEnumerable<ValueObject>)
                {
                    // For a batch, the ids in e.Result drive the removal rather than the sent
                    // sequence, and ids not held here are skipped. Example: sending A, B and C
                    // with a result of A and C removes A and C and leaves B in place.
                    foreach (string id in e.Result)
                    {
                        if (Contains(id))
                        {
                            var vo = this[id];

                            BaseRemove(vo);

                            _valueObjectClass.Entity.V_ValueObject.Remove(vo.Entity);
                        }
                    }
                }

                AcceptChanges();
            }
            finally
            {
                Model.ValueObjectProxy.DeleteValueObjectCompleted -= DeleteValueObjectCompleted;

                InvokeRemoveCompleted(this, e);
            }
        }

        public override void Remove(IEnumerable<ValueObject> items)
        {
            var list = new ObservableCollection<string>();
            foreach (var item in items)
            {
                // All items are validated before sending, so one bad item throws with nothing
                // sent; an empty sequence sends nothing and raises no event.
                if (item.DataStatus != Core.DataStatus.None)
                {
                    throw new InvalidOperationException(string.Format("值对象“{0}”不是新增状态，无法删除。", item.Name));
                }
                list.Add(item.Id);
            }
            if (list.Count > 0)
            {
                // The sequence object is the pending key, so the reply is matched through that
                // same object.
                _pendingCalls.Add(items);
                Model.ValueObjectProxy.DeleteValueObjectCompleted += DeleteValueObjectCompleted;

                Model.ValueObjectProxy.DeleteValueObjectAsync(list, "", items);
            }
        }

        public override void Remove(string key)
        {
            // Looks the item up by key, which GetKeyForItem defines as its Id, then removes it as
            // Remove(item) does.
            Remove(this[key]);
        }

        public override void AcceptChanges()
        {
            foreach (ValueObject vo in this)
            {
                vo.AcceptChanges();
            }
        }
    }
}
