/*
 * Wraps one V_ValueObject row as a value object with change-notifying properties and name
 * validation. It publishes, disables and saves the row asynchronously through the ValueObjectProxy
 * of its ValueObjectModel. Every call records a user-state object before it sends the request. The
 * completion handler looks up that object to recognise its own reply, change statuses and raise
 * the matching event. A static list holds the pending publish and disable calls for every
 * instance, and each value keeps its own list of pending saves. The async methods read Model, so
 * Model has to be set before they are called, and a save has to finish before a publish or disable
 * can pass its checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Weldalor.Core;
using Weldalor.Core.EntityCore;
using Weldalor.Foundation.DataEntity.ValueObject;


namespace Weldalor.Foundation.ValueObject
{
    /// <summary>
    /// Properties read and write the wrapped entity directly, so a property change is visible in
    /// Entity and is what a later save sends.
    /// </summary>
    public class ValueObject : NotificationObject<ValueObject>, Weldalor.Interfaces.IFoundationObject
    {
        #region "成员变量"

        /// <summary>
        /// Backing row for every property; it is fixed at construction and returned as is by
        /// Entity.
        /// </summary>
        private readonly V_ValueObject _entity;
        /// <summary>
        /// Set through Model; a value built by either constructor or by Clone has no model until
        /// one is assigned.
        /// </summary>
        private ValueObjectModel _model;

        // The user states of the publish and disable calls, and of this value's saves, whose
        // replies have not been taken yet.
        private static readonly List<object> PendingCalls = new List<object>();
        private readonly List<object> _pendingSaves = new List<object>();

        #endregion

        #region "构造方法"

        /// <summary>
        /// Starts a new value in Draw status with a fresh GUID id, so it can be published only
        /// after it has been saved.
        /// </summary>
        public ValueObject(string classId)
        {
            _entity = new V_ValueObject
                {
                    ValueObjectId = Guid.NewGuid().ToString(),
                    ValueObjectClassId = classId,
                    DataStatus = DataStatus.Draw.ToString()
                };
        }

        /// <summary>
        /// Wraps an existing row unchanged; its status and tracker state come with it.
        /// </summary>
        internal ValueObject(V_ValueObject entity)
        {
            _entity = entity;
        }

        #endregion

        #region "属性"

        internal ValueObjectModel Model
        {
            get { return _model; }
            set
            {
                // The assert runs only in debug builds, so a release build accepts null here.
                Debug.Assert(value != null);
                _model = value;
            }
        }

        internal V_ValueObject Entity
        {
            get { return _entity; }
        }

        /// <summary>
        /// The private setter exists for Clone, which gives each copy its own id.
        /// </summary>
        public string Id { get { return _entity.ValueObjectId; } private set { _entity.ValueObjectId = value; } }

        public string ClassId
        {
            get { return _entity.ValueObjectClassId; }
            set
            {
                // Nothing happens when the value is unchanged. Otherwise the stale validation
                // error for the property is cleared before listeners are notified.
                if (value != _entity.ValueObjectClassId)
                {
                    _entity.ValueObjectClassId = value;
                    ClearError("ClassId");
                    NotifyPropertyChanged("ClassId");
                }
            }
        }

        public string Code
        {
            get { return _entity.Code; }
            set
            {
                if (_entity.Code != value)
                {
                    _entity.Code = value;
                    ClearError("Code");
                    NotifyPropertyChanged("Code");
                }
            }
        }

        public string Name
        {
            get { return _entity.Name; }
            set
            {
                if (value != _entity.Name)
                {
                    _entity.Name = value;
                    ClearError("Name");
                    NotifyPropertyChanged("Name");
                }
            }
        }

        public int? OrderNo
        {
            get { return _entity.OrderNo; }
            set
            {
                if (_entity.OrderNo != value)
                {
                    _entity.OrderNo = value;
                    ClearError("OrderNo");
                    NotifyPropertyChanged("OrderNo");
                }
            }
        }

        public DataStatus DataStatus
        {
            // The parse ignores case. A status string that names no DataStatus member makes this
            // getter throw.
            get { return (DataStatus) Enum.Parse(typeof (DataStatus), _entity.DataStatus, true); }
            set
            {
                // Status only moves forward: the new value must compare greater than the current
                // one. Publish sets Use from Draw and disable sets Disable from Use through this
                // setter.
                if (value > DataStatus)
                {
                    // The tracker state is saved and put back so that a status change alone never
                    // changes it. An Unchanged entity stays Unchanged after a publish or disable
                    // completes.
                    var state = _entity.ChangeTracker.State;
                    _entity.DataStatus = value.ToString();
                    _entity.ChangeTracker.State = state;
                    NotifyPropertyChanged("DataStatus");
                }
                else
                {
                    // Setting the same status again also lands here. For example, assigning Use to
                    // a value already in Use throws.
                    throw new InvalidOperationException(string.Format("系统不允许将状态从“{0}”设置为“{1}”。",
                                                                      DataStatus, value));
                }
            }
        }

        #endregion

        #region "重写方法"

        /// <summary>
        /// The copy gets a new id and keeps ClassName and the status string. The other fields go
        /// through the public setters, which raise change notifications on the copy. Model is not
        /// copied.
        /// </summary>
        public override ValueObject Clone()
        {
            return new ValueObject(new V_ValueObject { ClassName = Entity.ClassName, DataStatus = Entity.DataStatus })
                {
                    Id = Guid.NewGuid().ToString(),
                    ClassId = ClassId,
                    Code = Code,
                    Name = Name,
                    OrderNo = OrderNo
                };
        }

        public override bool Validate()
        {
            var result = true;

            // Errors from an earlier run are removed first, so only the errors found by this run
            // remain.
            ClearAllErrors();
            if (string.IsNullOrEmpty(Name))
            {
                result = false;
                SetError("Name", "名称不能为空。");
            }
            // The result guard keeps Name from being read when it is null or empty, and it keeps
            // Name to a single error. Names longer than 50 characters are rejected.
            if (result && Name.Length > 50)
            {
                result = false;
                SetError("Name", "名称不能大于50字。");
            }

            return result;
        }

        public override void AcceptChanges()
        {
            _entity.ChangeTracker.AcceptChanges();
        }

        #endregion

        /// <summary>
        /// 发布单项值对象完成的事件。
        /// </summary>
        public event AsyncCompletedEventHandler PublishCompleted;

        /// <summary>
        /// 异步发布值对象。
        /// </summary>
        public void PublishAsync()
        {
            // Only a Draw value can be published. Use or Disable throws before any request is
            // sent.
            if (DataStatus != DataStatus.Draw)
            {
                throw new InvalidOperationException(string.Format("值对象“{0}”已发布或已作废，不能再次发布。", Name));
            }
            // A value with unsaved changes cannot be published; SaveChangedAsync must complete
            // first.
            if (_entity.ChangeTracker.State != ObjectState.Unchanged)
            {
                throw new InvalidOperationException(string.Format("值对象“{0}”尚未被保存到数据库，不能被发布。", Name));
            }
            // The state object is how the shared handler finds this call's reply. It is added to
            // PendingCalls before the request so a fast reply still finds it.
            var state = new AsyncEventStateObject { Model = Model, Data = this };
            PendingCalls.Add(state);
            // One subscription is added per call, and the handler removes one in its finally
            // block.
            Model.ValueObjectProxy.PublishValueObjectCompleted += PublishValueObjectCompleted;
            Model.ValueObjectProxy.PublishValueObjectAsync(new ObservableCollection<string> { Id }, "", state);
        }

        /// <summary>
        /// 发布多项值对象完成的事件。
        /// </summary>
        public static event AsyncCompletedEventHandler PublishMoreCompleted;

        /// <summary>
        /// 异步发布多项值对象。
        /// </summary>
        public static void PublishMoreAsync(List<ValueObject> items, ValueObjectModel model)
        {
            // Every item must be in Draw. An empty list passes both checks and sends an empty id
            // collection.
            var count = items.Count(obj => obj.DataStatus == DataStatus.Draw);
            if (count != items.Count)
            {
                throw new InvalidOperationException("值对象集合中有已发布或已作废的数据，无法发布。");
            }
            if (items.Count(obj => obj.Entity.ChangeTracker.State != ObjectState.Unchanged) > 0)
            {
                throw new InvalidOperationException("值对象集合中有尚未被保存到数据库，不能被发布。");
            }
            // Ids are sent in list order.
            var colls = new ObservableCollection<string>();
            foreach (var id in items.Select(obj => obj.Id))
            {
                colls.Add(id);
            }
            // The whole list is stored as Data; the handler tells a batch from a single call by
            // the type of Data.
            var state = new AsyncEventStateObject { Model = model, Data = items };
            PendingCalls.Add(state);
            model.ValueObjectProxy.PublishValueObjectCompleted += PublishValueObjectCompleted;
            model.ValueObjectProxy.PublishValueObjectAsync(colls, "", state);
        }

        /// <summary>
        /// 多项或单项值对象发布完成后，执行的事件。
        /// </summary>
        private static void PublishValueObjectCompleted(object sender, PublishValueObjectCompletedEventArgs e)
        {
            // Each pending call has attached this handler once, so one reply runs a copy for each
            // of them: the first copy takes the reply, the others leave it and stay attached.
            if (!PendingCalls.Remove(e.UserState))
            {
                return;
            }
            // Removing the state has already succeeded here, so the cast always sees an
            // AsyncEventStateObject stored by one of the calls.
            var stateObject = (AsyncEventStateObject) e.UserState;
            var model = (ValueObjectModel) stateObject.Model;
            try
            {
                if (e.Error != null)
                {
                    // On a service error, no status changes; the completion event of the single
                    // or the batch call is raised with the error. The finally block still
                    // unsubscribes the handler.
                    var failed = stateObject.Data as ValueObject;
                    // For a batch call failed is null, so PublishMoreCompleted is raised with a
                    // null sender, as on success.
                    var handler = failed != null ? failed.PublishCompleted : PublishMoreCompleted;
                    if (handler != null)
                    {
                        handler(failed, e);
                    }
                    return;
                }
                var obj = stateObject.Data as ValueObject;
                if (obj != null)
                {
                    // The status goes through the forward-only setter. If the value has meanwhile
                    // reached Use, this throws; the finally block still unsubscribes and the
                    // exception leaves the handler.
                    obj.DataStatus = DataStatus.Use;
                    // The value's class is looked up in QuicklyClasses by class id. A class still
                    // in Draw is moved to Use, so publishing the first value of a draft class also
                    // publishes the class.
                    var item = model.QuicklyClasses[obj.Entity.ValueObjectClassId];
                    if (item.DataStatus == DataStatus.Draw)
                    {
                        item.DataStatus = DataStatus.Use;
                    }
                    if (obj.PublishCompleted != null)
                    {
                        obj.PublishCompleted(obj, e);
                    }
                }

                // For a single call Data is a ValueObject, so this cast gives null and the batch
                // part is skipped.
                var colls = stateObject.Data as List<ValueObject>;
                if (colls != null)
                {
                    foreach (var item in colls)
                    {
                        // If a setter throws partway through, later items keep their status and
                        // PublishMoreCompleted is not raised.
                        item.DataStatus = DataStatus.Use;
                        var classObj = model.QuicklyClasses[item.Entity.ValueObjectClassId];
                        if (classObj.DataStatus == DataStatus.Draw)
                        {
                            classObj.DataStatus = DataStatus.Use;
                        }
                    }
                    if (PublishMoreCompleted != null)
                    {
                        PublishMoreCompleted(null, e);
                    }
                }
            }
            finally
            {
                // Removes the one subscription added by the call just handled. Subscriptions from
                // other pending calls stay attached for their own replies.
                model.ValueObjectProxy.PublishValueObjectCompleted -= PublishValueObjectCompleted;
            }
        }

        /// <summary>
        /// 单项值对象作废完成后发生的事件。
        /// </summary>
        public event AsyncCompletedEventHandler DisableCompleted;

        /// <summary>
        /// 异步作废值对象。
        /// </summary>
        public void DisableAsync()
        {
            // Only a published (Use) value can be disabled.
            if (DataStatus != DataStatus.Use)
            {
                throw new InvalidOperationException(string.Format("值对象“{0}”不是发布状态，不能作废。", Name));
            }
            if (_entity.ChangeTracker.State != ObjectState.Unchanged)
            {
                throw new InvalidOperationException(string.Format("值对象“{0}”尚未被保存到数据库，不能被作废。", Name));
            }
            var state = new AsyncEventStateObject { Model = Model, Data = this };
            PendingCalls.Add(state);
            Model.ValueObjectProxy.DisableValueObjectCompleted += DisableValueObjectCompleted;
            Model.ValueObjectProxy.DisableValueObjectAsync(new ObservableCollection<string> { Id }, "", state);
        }

        /// <summary>
        /// 多项值对象作废完成后发生的事件。
        /// </summary>
        public static event AsyncCompletedEventHandler DisableMoreCompleted;

        /// <summary>
        /// 异步作废多项值对象。
        /// </summary>
        public static void DisableMoreAsync(List<ValueObject> items, ValueObjectModel model)
        {
            // Every item must be in Use. An empty list passes and sends an empty id collection.
            var count = items.Count(obj => obj.DataStatus == DataStatus.Use);
            if (count != items.Count)
            {
                throw new InvalidOperationException("值对象集合中有未发布的数据，无法作废。");
            }
            if (items.Count(obj => obj.Entity.ChangeTracker.State != ObjectState.Unchanged) > 0)
            {
                throw new InvalidOperationException("值对象集合中有尚未被保存到数据库，不能被发布。");
            }
            var colls = new ObservableCollection<string>();
            foreach (var id in items.Select(obj => obj.Id))
            {
                colls.Add(id);
            }
            var state = new AsyncEventStateObject { Model = model, Data = items };
            PendingCalls.Add(state);
            model.ValueObjectProxy.DisableValueObjectCompleted += DisableValueObjectCompleted;
            model.ValueObjectProxy.DisableValueObjectAsync(colls, "", state);
        }

        /// <summary>
        /// 多项或单项值对象作废完成后，执行的事件。
        /// </summary>
        private static void DisableValueObjectCompleted(object sender, DisableValueObjectCompletedEventArgs e)
        {
            // One copy for each pending call runs; only the first takes the reply, as in publish.
            if (!PendingCalls.Remove(e.UserState))
            {
                return;
            }
            var stateObject = (AsyncEventStateObject) e.UserState;
            var model = (ValueObjectModel) stateObject.Model;
            try
            {
                if (e.Error != null)
                {
                    // On error, statuses stay as they were; the completion event is raised with
                    // the error.
                    var failed = stateObject.Data as ValueObject;
                    // A batch failure raises DisableMoreCompleted with a null sender.
                    var handler = failed != null ? failed.DisableCompleted : DisableMoreCompleted;
                    if (handler != null)
                    {
                        handler(failed, e);
                    }
                    return;
                }
                var obj = stateObject.Data as ValueObject;
                if (obj != null)
                {
                    // Unlike publish, disabling a value leaves its class's status as it is.
                    obj.DataStatus = DataStatus.Disable;
                    if (obj.DisableCompleted != null)
                    {
                        obj.DisableCompleted(obj, e);
                    }
                }

                var colls = stateObject.Data as List<ValueObject>;
                if (colls != null)
                {
                    foreach (var item in colls)
                    {
                        // Statuses change one by one; a throwing setter stops the loop before
                        // DisableMoreCompleted is raised.
                        item.DataStatus = DataStatus.Disable;
                    }
                    if (DisableMoreCompleted != null)
                    {
                        DisableMoreCompleted(null, e);
                    }
                }
            }
            finally
            {
                model.ValueObjectProxy.DisableValueObjectCompleted -= DisableValueObjectCompleted;
            }
        }

        /// <summary>
        /// 保存值对象完成后发生的事件。
        /// </summary>
        public event AsyncCompletedEventHandler SaveChangedCompleted;

        /// <summary>
        /// 异步保存值对象。
        /// </summary>
        /// <example>
        /// item.SaveChangedAsync();
        /// </example>
        public void SaveChangedAsync()
        {
            // Only the Modified tracker state may be saved here. Any other state throws before
            // the service is called.
            if (Entity.ChangeTracker.State != ObjectState.Modified)
            {
                throw new InvalidOperationException(string.Format("值对象“{0}”数据未作任何修改，无法保存。", Name));
            }
            // Saves are tracked per value, so each value's handler looks only at its own replies.
            var state = new AsyncEventStateObject { Model = Model, Data = this };
            _pendingSaves.Add(state);
            Model.ValueObjectProxy.SaveValueObjectCompleted += SaveValueObjectCompleted;
            // The entity object itself is sent, with its tracker state, in a one-item collection.
            Model.ValueObjectProxy.SaveValueObjectAsync(new ObservableCollection<V_ValueObject> { Entity }, "", state);
        }

        private void SaveValueObjectCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The handler of every value with a save pending runs on each save's reply: only this
            // value's own reply is taken, once.
            if (!_pendingSaves.Remove(e.UserState))
            {
                return;
            }
            try
            {
                // On error AcceptChanges is skipped, so the tracker stays Modified and the save
                // can be called again.
                if (e.Error != null)
                {
                    return;
                }
                // Accepts the tracked changes so they count as saved; publish and disable check
                // the tracker for Unchanged.
                AcceptChanges();
            }
            finally
            {
                // The handler is removed before the event is raised. SaveChangedCompleted is
                // raised on success, on a service error, and when AcceptChanges throws.
                Model.ValueObjectProxy.SaveValueObjectCompleted -= SaveValueObjectCompleted;
                if (SaveChangedCompleted != null)
                {
                    SaveChangedCompleted(this, e);
                }
            }
        }
    }
}
