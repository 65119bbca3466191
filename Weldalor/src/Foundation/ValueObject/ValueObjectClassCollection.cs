/*
 * Keeps a keyed collection of value object classes in step with the remote service. Add and Remove
 * only send an asynchronous request through the model's proxy. The collection itself changes only
 * when the matching completion handler gets a reply without an error. Each request records its
 * user state in _pendingCalls and attaches one handler copy to the shared proxy event. On success
 * the handlers also update the model's lookup table and the entity list cached under the current
 * key, then raise the add or remove completed event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Weldalor.Foundation.ValueObject
{
    public class ValueObjectClassCollection : Core.NotificationObjectCollection<ValueObjectClass>
    {
        /// <summary>
        /// Set only by the internal constructor; the public one leaves it null, yet Add and Remove
        /// dereference it.
        /// </summary>
        ValueObjectModel _model;

        // The categories (or, for a batch removal, the sequences) of the calls whose replies have
        // not been taken yet.
        readonly List<object> _pendingCalls = new List<object>();

        public ValueObjectClassCollection()
        {
        }

        internal ValueObjectClassCollection(ValueObjectModel model)
        {
            _model = model;
        }

        public override void Add(ValueObjectClass item)
        {
            // The item must be new on both levels, with DataStatus None and an entity tracker
            // reporting Added; otherwise it throws before any entry is recorded or any handler is
            // attached.
            if (item.DataStatus != Core.DataStatus.None || item.Entity.ChangeTracker.State != Core.EntityCore.ObjectState.Added)
            {
                throw new InvalidOperationException(string.Format("值对象分类“{0}”不是新增状态，无法添加。", item.Name));
            }

            // Example: with adds for A and B outstanding, two copies are attached. On A's reply
            // the first copy removes A, applies it and detaches one copy. The second copy finds A
            // gone and returns, which leaves one copy for B.
            _pendingCalls.Add(item);
            _model.ValueObjectProxy.AddValueObjectClassCompleted += AddValueObjectClassCompleted;

            _model.ValueObjectProxy.AddValueObjectClassAsync(new ObservableCollection<DataEntity.ValueObject.V_ValueObjectClass> { item.Entity }, "", item);
        }

        void AddValueObjectClassCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Each pending call has attached this handler once, so one reply runs a copy for each
            // of them: the first copy takes the reply, the others leave it and stay attached.
            if (!_pendingCalls.Remove(e.UserState))
            {
                return;
            }
            try
            {
                // On error the item goes nowhere, but its pending entry is already removed, and
                // the finally block still detaches one copy and raises the event.
                if (e.Error != null)
                {
                    return;
                }
                var vc = (ValueObjectClass)e.UserState;

                vc.Model = _model;

                base.BaseAdd(vc);
                // The item is registered in three places: this collection, the model's table under
                // its Id, and the entity list cached under the cache's current key.
                _model.QuicklyClasses[vc.Id] = vc;

                var currentVos = _model.CacheVoClass[_model.CacheVoClass.CurrentKey];
                currentVos.Add(vc.Entity);

                vc.AcceptChanges();
            }
            finally
            {
                _model.ValueObjectProxy.AddValueObjectClassCompleted -= AddValueObjectClassCompleted;

                // As in ValueObjectCollection, listeners are notified even when the service
                // reported an error, so they should check e.Error.
                InvokeAddCompleted(this, e);
            }
        }

        /// <summary>
        /// Hides the one-argument base BaseAdd for internal callers by forwarding to the
        /// two-argument overload with false; the completion handler calls base.BaseAdd directly and
        /// does not come here.
        /// </summary>
        internal new void BaseAdd(ValueObjectClass item)
        {
            BaseAdd(item, false);
        }

        public override void Remove(ValueObjectClass item)
        {
            // Unlike Add, only DataStatus is checked; the entity's tracker state is not.
            if (item.DataStatus != Core.DataStatus.None)
            {
                throw new InvalidOperationException(string.Format("值对象分类“{0}”不是新增状态，无法删除。", item.Name));
            }

            _pendingCalls.Add(item);
            _model.ValueObjectProxy.DeleteValueObjectClassCompleted += DeleteValueObjectClassCompleted;

            _model.ValueObjectProxy.DeleteValueObjectClassAsync(new ObservableCollection<string> { item.Id }, "", item);
        }

        void DeleteValueObjectClassCompleted(object sender, DeleteValueObjectClassCompletedEventArgs e)
        {
            // As in add, only the first copy takes a reply.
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

                ObservableCollection<DataEntity.ValueObject.V_ValueObjectClass> currentVos;
                // The user state tells the two request kinds apart: a single class from
                // Remove(item), or the sequence passed to Remove(items).
                if (e.UserState is ValueObjectClass)
                {
                    var vc = (ValueObjectClass)e.UserState;

                    base.BaseRemove(vc);

                    currentVos = _model.CacheVoClass[_model.CacheVoClass.CurrentKey];
                    if (currentVos.Contains(vc.Entity))
                    {
                        currentVos.Remove(vc.Entity);
                    }
                }
                else if (e.UserState is IEnumerable<ValueObjectClass>)
                {
                    var vcs = (IEnumerable<ValueObjectClass>)e.UserState;
                    currentVos = _model.CacheVoClass[_model.CacheVoClass.CurrentKey];
                    foreach (var vc in vcs)
                    {
                        base.BaseRemove(vc);

                        if (currentVos.Contains(vc.Entity))
                        {
                            currentVos.Remove(vc.Entity);
                        }
                    }
                }

                // This runs over the items that remain, not the removed ones.
                AcceptChanges();
            }
            finally
            {
                _model.ValueObjectProxy.DeleteValueObjectClassCompleted -= DeleteValueObjectClassCompleted;

                InvokeRemoveCompleted(this, e);
            }
        }

        public override void Remove(IEnumerable<ValueObjectClass> items)
        {
            var list = new ObservableCollection<string>();
            foreach (var item in items)
            {
                // Every item is checked before anything is sent, so one bad item throws and no
                // request goes out; an empty sequence sends nothing and raises no event.
                if (item.DataStatus != Core.DataStatus.None)
                {
                    throw new InvalidOperationException(string.Format("值对象“{0}”不是新增状态，无法删除。", item.Name));
                }
                list.Add(item.Id);
            }
            if (list.Count > 0)
            {
                // The sequence object itself is the pending key and user state, and the handler
                // enumerates it again to remove each item.
                _pendingCalls.Add(items);
                _model.ValueObjectProxy.DeleteValueObjectClassCompleted += DeleteValueObjectClassCompleted;

                _model.ValueObjectProxy.DeleteValueObjectClassAsync(list, "", items);
            }
        }

        public override void Remove(string key)
        {
            Remove(this[key]);
        }

        public override void AcceptChanges()
        {
            foreach (var vo in this)
            {
                vo.AcceptChanges();
            }
        }

        protected override string GetKeyForItem(ValueObjectClass item)
        {
            return item.Id;
        }
    }
}
