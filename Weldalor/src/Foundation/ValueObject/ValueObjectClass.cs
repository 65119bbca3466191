/*
 * Wraps a V_ValueObjectClass data entity as a bindable value object class. It validates the
 * class's fields, tracks its data status (edit, release, disable) and owns a collection of value
 * objects. Property setters write straight into the entity and raise change notifications, and the
 * Model setter passes the shared proxy down to the collection and to each value. Publish, disable
 * and save are asynchronous calls on the model's ValueObjectProxy, so Model must be set before any
 * of them. Each call records its state object in a pending list, attaches a completion handler and
 * sends the request. The handler takes only the reply whose user state it can remove from that
 * list, updates statuses or accepts changes, raises the matching completion event and detaches one
 * subscription.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Weldalor.Core;
using Weldalor.Core.EntityCore;
using Weldalor.Foundation.DataEntity;
using Weldalor.Interfaces;

namespace Weldalor.Foundation.ValueObject
{
    /// <summary>
    /// 值对象分类
    /// </summary>
    public class ValueObjectClass
        : NotificationObject<ValueObjectClass>, IFoundationObject
    {
        /// <summary>
        /// 当前状态。
        /// </summary>
        public const string FiledStatus = "ValueObjectClass.Status";

        /// <summary>
        /// Holds every persisted field; Id, Name, Code, OrderNo, DataStatus and Remark read and
        /// write it directly instead of keeping copies.
        /// </summary>
        private readonly Weldalor.Foundation.DataEntity.ValueObject.V_ValueObjectClass
            _entity;
        /// <summary>
        /// Stays null until the Model setter runs; publish, disable and save dereference it to
        /// reach the proxy.
        /// </summary>
        private ValueObjectModel _model;

        /// <summary>
        /// Created in both constructors with this class as owner, so ValueObjects is never null.
        /// </summary>
        private ValueObjectCollection _valueObjects;
        internal readonly Dictionary<string, ValueObject> QuicklyValueObjects =
            new Dictionary<string, ValueObject>();

        /// <summary>
        /// The user states of the publish and disable calls, and of this class's saves, whose
        /// replies have not been taken yet.
        /// </summary>
        private static readonly List<object> PendingCalls = new List<object>();
        /// <summary>
        /// Per instance, unlike the static PendingCalls, because the save handler is an instance
        /// method and each class must match only the replies to its own saves.
        /// </summary>
        private readonly List<object> _pendingSaves = new List<object>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueObjectClass"/> class.
        /// </summary>
        public ValueObjectClass()
        {
            // A new class gets a fresh GUID as Id and starts in edit status, the only status from
            // which PublishAsync will proceed.
            this._entity = 
                new Weldalor.Foundation.DataEntity.ValueObject.V_ValueObjectClass
                {
                    ValueObjectClassId = Guid.NewGuid().ToString(),
                    DataStatus = DataStatus.edit.ToString()
                };
            this._valueObjects = new ValueObjectCollection(this);
        }

        /// <summary>
        /// Wraps an existing entity, keeping its Id, stored status string and change tracker state
        /// as they are.
        /// </summary>
        internal ValueObjectClass(Weldalor.Foundation.DataEntity.ValueObject.V_ValueObjectClass entity)
        {
            this._entity = entity;
            this._valueObjects = new ValueObjectCollection(this);
        }

        #region 属性

        internal ValueObjectModel Model
        {
            get { return this._model; }
            set
            {
                // Debug.Assert is compiled only into debug builds; in a release build a null value
                // is passed on to the collection and to each value.
                Debug.Assert(value != null);

                // The model is passed down to the values collection and every value in it, so the
                // values use the same proxy as their class.
                if (this._model != value)
                {
                    // The field is set before it is pushed down, so the collection and the values
                    // all receive the same model instance.
                    this._model = value;
                    this._valueObjects.Model = this._model;

                    foreach (var item in this._valueObjects)
                    {
                        item.Model = this._model;
                    }
                }
            }
        }

        internal Weldalor.Foundation.DataEntity.ValueObject.V_ValueObjectClass Entity
        {
            get { return this._entity; }
        }

        public ValueObjectCollection ValueObjects
        {
            get { return this._valueObjects; }
        }

        /// <summary>
        /// 标识
        /// </summary>
        public string Id
        {
            // Reads the entity's key; the private setter is used only by Clone, to give a copy its
            // own GUID.
            get { return _entity.ValueObjectClassId; }
            private set { _entity.ValueObjectClassId = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return _entity.Name; }
            set
            {
                // The field is assigned only on a real change, so setting the same name raises no
                // notification. ClearError drops a stale validation error for this field.
                if (_entity.Name != value)
                {
                    _entity.Name = value;
                    this.ClearError("Name");
                    this.NotifyPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code
        {
            get { return _entity.Code; }
            set
            {
                // Same pattern as Name: write through to the entity, clear the field's error, then
                // notify.
                if (_entity.Code != value)
                {
                    _entity.Code = value;
                    this.ClearError("Code");
                    this.NotifyPropertyChanged("Code");
                }
            }
        }

        /// <summary>
        /// 排序号
        /// </summary>
        public int? OrderNo
        {
            get { return _entity.OrderNo; }
            set
            {
                // Nullable comparison, so a change from null to a number, or back to null, counts
                // as a change.
                if (_entity.OrderNo != value)
                {
                    _entity.OrderNo = value;
                    this.ClearError("OrderNo");
                    this.NotifyPropertyChanged("OrderNo");
                }
            }
        }

        /// <summary>
        /// 数据状态：0-新建，1-发布，2-作废。
        /// </summary>
        public DataStatus DataStatus
        {
            // The status is stored as the enum name and parsed case-insensitively; a string that
            // matches no member makes Enum.Parse throw.
            get { return (DataStatus)Enum.Parse(typeof(DataStatus), _entity.DataStatus, true); }
            set
            {
                // Only a move to a higher enum value passes. For example, edit to release is
                // allowed, but release to edit throws, and so does setting the current status
                // again.
                if (value > this.DataStatus)
                {
                    // The tracker state is saved and restored, so a status change applied from a
                    // server reply does not mark the entity modified. Publish and disable both
                    // require Unchanged, so a released class can still be disabled later.
                    var oldState = this._entity.ChangeTracker.State;
                    _entity.DataStatus = value.ToString();
                    this._entity.ChangeTracker.State = oldState;
                    this.NotifyPropertyChanged("DataStatus");
                }
                else
                {
                    throw new InvalidOperationException(
                        string.Format("系统不允许将状态从“{0}”设置为“{1}”。",
                            this.DataStatus, value));
                }
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Remark
        {
            get
            {
                return _entity.Remark;
            }
            set
            {
                if (_entity.Remark != value)
                {
                    // Entity returns the same object as _entity, so this writes the field the
                    // getter reads.
                    this.Entity.Remark = value;
                    this.ClearError("Remark");
                    this.NotifyPropertyChanged("Remark");
                }
            }
        }

        #endregion

        #region IFoundationObject

        /// <summary>
        /// 验证。
        /// </summary>
        public override bool Validate()
        {
            var result = true;
            // Errors from an earlier run are cleared first, so the error set reflects only this
            // run.
            this.ClearAllErrors();
            // Each later check also requires result to be true, so validation stops at the first
            // failure and sets at most one error. For example, an empty Name with a 12-character
            // Code reports only the Name error.
            if (string.IsNullOrEmpty(this.Name))
            {
                result = false;
                this.SetError("Name", "名称不能为空。");
            }

            // Reached only when Name is non-empty, so Length is safe here. Limits are 50 for Name,
            // 10 for Code and 50 for Remark; a null Code or Remark passes.
            if (result && this.Name.Length > 50)
            {
                result = false;
                this.SetError("Name", "名称不能大于50字。");
            }

            if (result && this.Code != null && this.Code.Length > 10)
            {
                result = false;
                this.SetError("Code", "编码不能大于10字。");
            }

            if (result && this.Remark != null && this.Remark.Length > 50)
            {
                result = false;
                this.SetError("Remark", "描述不能大于50字。");
            }

            return result;
        }

        /// <summary>
        /// 接受保存
        /// </summary>
        public override void AcceptChanges()
        {
            // Marks the entity as saved, which makes it Unchanged and eligible for publish or
            // disable. It is called after a successful save reply.
            this._entity.ChangeTracker.AcceptChanges();
        }

        /// <summary>
        /// 创建本对象的一个新的备份。
        /// </summary>
        /// <returns>一个新的对象。</returns>
        public override ValueObjectClass Clone()
        {
            // The copy's entity is built with the same status string. The object initializer then
            // runs the public setters, which fill the new entity and raise notifications. A new
            // GUID makes the copy a separate record. Model is not copied, so it must be set on the
            // copy before any asynchronous call.
            var result = new ValueObjectClass(
                new Weldalor.Foundation.DataEntity.ValueObject.V_ValueObjectClass { DataStatus = this.Entity.DataStatus })
                {
                    Id = Guid.NewGuid().ToString(),
                    Code = this.Code,
                    Name = this.Name,
                    OrderNo = this.OrderNo,
                    Remark = this.Remark
                };
            // The copy receives the Clone of each value, added through BaseAdd in enumeration
            // order.
            foreach (var item in this._valueObjects)
            {
                result.ValueObjects.BaseAdd(item.Clone());
            }
            return result;
        }

        #endregion

        #region 发布
        /// <summary>
        /// 发布完成。
        /// </summary>
        public event AsyncCompletedEventHandler PublishCompleted;

        /// <summary>
        /// 异步发布值对象分类。
        /// </summary>
        public void PublishAsync()
        {
            // Both checks run before anything is recorded or subscribed, so a call that throws
            // leaves nothing pending.
            if (this.DataStatus != DataStatus.edit)
            {
                throw new InvalidOperationException(
                    string.Format("值对象分类“{0}”已发布或已作废，不能再次发布。",
                    this.Name));
            }

            // Unchanged means the entity has been saved and not edited since; Added or Modified
            // entities are refused.
            if (this._entity.ChangeTracker.State != ObjectState.Unchanged)
            {
                throw new InvalidOperationException(
                    string.Format("值对象分类“{0}”尚未被保存到数据库，不能被发布。",
                    this.Name));
            }

            // The completion handler is static and detaches itself in finally, so each call adds
            // exactly one subscription, and its state waits in PendingCalls for the reply.
            var state = new AsyncEventStateObject { Model = this.Model, Data = this };
            // The state is recorded before subscribing and sending, so even an immediate reply
            // finds it in PendingCalls.
            PendingCalls.Add(state);
            this.Model.ValueObjectProxy.PublishValueObjectClassCompleted +=
                new EventHandler<PublishValueObjectClassCompletedEventArgs>(
                ValueObjectProxy_PublishValueObjectClassCompleted);

            // The single Id is sent in a one-item collection, through the same service call the
            // batch path uses.
            this.Model.ValueObjectProxy.PublishValueObjectClassAsync(
                new ObservableCollection<string> { this.Id }, "", state);
        }

        /// <summary>
        /// 发布完成。
        /// </summary>
        public static event AsyncCompletedEventHandler PublishMoreCompleted;

        /// <summary>
        /// 异步发布多个值对象分类。
        /// </summary>
        /// <param name="items">要发布的值对象分类集合。</param>
        /// <param name="model">Model。</param>
        public static void PublishMoreAsync(List<ValueObjectClass> items,
            ValueObjectModel model)
        {
            // Every item must be in edit status. An empty list passes, because both counts are 0,
            // and an empty id list is then sent.
            int editCount = items.Count(obj => obj.DataStatus == DataStatus.edit);
            if (editCount != items.Count)
            {
                throw new InvalidOperationException(
                    "值对象集合中有已发布或已作废的数据，无法发布。");
            }

            // A single unsaved item rejects the whole batch before anything is sent.
            if (items.Count(obj => obj.Entity.ChangeTracker.State !=
                ObjectState.Unchanged) > 0)
            {
                throw new InvalidOperationException(
                    "值对象集合中有尚未被保存到数据库，不能被发布。");
            }

            var itemIds = new ObservableCollection<string>();
            foreach (var id in items.Select(obj => obj.Id))
            {
                itemIds.Add(id);
            }

            // Data holds the list itself, and the handler tells a batch from a single call by this
            // type. The list is read only when the reply arrives, so items added or removed in the
            // meantime change which classes get released.
            var state = new AsyncEventStateObject { Model = model, Data = items };
            PendingCalls.Add(state);
            // The shared static handler is attached once per call, exactly as in PublishAsync.
            model.ValueObjectProxy.PublishValueObjectClassCompleted +=
                new EventHandler<PublishValueObjectClassCompletedEventArgs>(
                ValueObjectProxy_PublishValueObjectClassCompleted);

            model.ValueObjectProxy.PublishValueObjectClassAsync(itemIds, "", state);
        }

        /// <summary>
        /// Static and shared by every instance and every model, which is why the user state, not
        /// the sender, decides which call a reply belongs to.
        /// </summary>
        private static void ValueObjectProxy_PublishValueObjectClassCompleted(object sender,
            PublishValueObjectClassCompletedEventArgs e)
        {
            // Each pending call has attached this handler once, so one reply runs a copy for each
            // of them: the first copy takes the reply, the others leave it and stay attached.
            if (!PendingCalls.Remove(e.UserState))
            {
                return;
            }

            // The cast holds because only AsyncEventStateObject instances are added to
            // PendingCalls. The model comes from the state, so the finally block detaches from the
            // proxy the call was made on.
            var stateObject = (AsyncEventStateObject)e.UserState;
            var model = (ValueObjectModel)stateObject.Model;
            try
            {
                // On failure, no status is changed; the completion event of the single or the
                // batch call is raised with the error.
                if (e.Error != null)
                {
                    // For a batch, failed is null, so PublishMoreCompleted is raised with a null
                    // sender.
                    var failed = stateObject.Data as ValueObjectClass;
                    var failedHandler = failed != null ? failed.PublishCompleted : PublishMoreCompleted;
                    if (failedHandler != null)
                    {
                        failedHandler(failed, e);
                    }
                    // Returning inside try still runs the finally block, so the subscription is
                    // removed on failure as well.
                    return;
                }

                var single = stateObject.Data as ValueObjectClass;
                if (single != null)
                {
                    // Release is higher than edit, so the guarded setter accepts this. Only values
                    // still in edit are released; values already released or disabled stay as they
                    // are.
                    single.DataStatus = DataStatus.release;
                    foreach (var item in single.ValueObjects)
                    {
                        if (item.DataStatus == DataStatus.edit)
                        {
                            item.DataStatus = DataStatus.release;
                        }
                    }

                    var handler = single.PublishCompleted;
                    if (handler != null)
                    {
                        handler(single, e);
                    }
                }

                // The single and batch branches are separate checks, and Data matches at most one
                // of them.
                var mult = stateObject.Data as List<ValueObjectClass>;
                if (mult != null)
                {
                    // Every class in the batch and its edit-status values move to release before
                    // PublishMoreCompleted is raised, so listeners see the final statuses.
                    foreach (var itemClass in mult)
                    {
                        itemClass.DataStatus = DataStatus.release;
                        foreach (var item in itemClass.ValueObjects)
                        {
                            if (item.DataStatus == DataStatus.edit)
                            {
                                item.DataStatus = DataStatus.release;
                            }
                        }
                    }

                    var handler = PublishMoreCompleted;
                    if (handler != null)
                    {
                        handler(null, e);
                    }
                }
            }
            finally
            {
                // Runs even if a completion handler throws. Because the delegate is the same
                // static method, this removes one of the attached copies and leaves the rest for
                // the other pending calls.
                model.ValueObjectProxy.PublishValueObjectClassCompleted -=
                    ValueObjectProxy_PublishValueObjectClassCompleted;
            }
        }

        #endregion

        #region 作废

        /// <summary>
        /// 作废完成。
        /// </summary>
        public event AsyncCompletedEventHandler DisableCompleted;

        /// <summary>
        /// 异步作废值对象分类。
        /// </summary>
        public void DisableAsync()
        {
            // Only released classes can be disabled; the check runs before anything is recorded or
            // subscribed.
            if (this.DataStatus != DataStatus.release)
            {
                throw new InvalidOperationException(
                    string.Format("值对象分类“{0}”不是已发布的数据，不能作废。",
                    this.Name));
            }

            if (this._entity.ChangeTracker.State != ObjectState.Unchanged)
            {
                throw new InvalidOperationException(
                    string.Format("值对象分类“{0}”尚未被保存到数据库，不能被作废。",
                    this.Name));
            }

            // Uses the _model field, the same object the Model property returns.
            var state = new AsyncEventStateObject { Model = this._model, Data = this };
            PendingCalls.Add(state);
            this._model.ValueObjectProxy.DisableValueObjectClassCompleted +=
                new EventHandler<DisableValueObjectClassCompletedEventArgs>(
                ValueObjectProxy_DisableValueObjectClassCompleted);

            this._model.ValueObjectProxy.DisableValueObjectClassAsync(
                new ObservableCollection<string> { this.Id }, "", state);
        }

        /// <summary>
        /// 作废完成。
        /// </summary>
        public static event AsyncCompletedEventHandler DisableMoreCompleted;

        /// <summary>
        /// 异步作废多个值对象分类。
        /// </summary>
        /// <param name="items">要作废的值对象分类集合。</param>
        /// <param name="model">Model。</param>
        public static void DisableMoreAsync(
            List<ValueObjectClass> items, ValueObjectModel model)
        {
            // Every item must be in release status; an empty list passes and sends an empty id
            // list.
            int releaseCount = items.Count(obj => obj.DataStatus == DataStatus.release);
            if (releaseCount != items.Count)
            {
                throw new InvalidOperationException(
                    "值对象分类集合中有未发布的数据，无法作废。");
            }

            // Any item with unsaved changes rejects the whole batch.
            if (items.Count(obj => obj.Entity.ChangeTracker.State !=
                ObjectState.Unchanged) > 0)
            {
                throw new InvalidOperationException(
                    "值对象分类集合中有尚未被保存到数据库，不能被发布。");
            }

            var itemIds = new ObservableCollection<string>();
            foreach (var id in items.Select(obj => obj.Id))
            {
                itemIds.Add(id);
            }

            // As in PublishMoreAsync, the list is kept by reference and read only when the reply
            // arrives.
            var state = new AsyncEventStateObject { Model = model, Data = items };
            PendingCalls.Add(state);
            model.ValueObjectProxy.DisableValueObjectClassCompleted +=
                new EventHandler<DisableValueObjectClassCompletedEventArgs>(
                ValueObjectProxy_DisableValueObjectClassCompleted);

            model.ValueObjectProxy.DisableValueObjectClassAsync(itemIds, "", state);
        }

        /// <summary>
        /// Static and shared like the publish handler; the user state identifies the call.
        /// </summary>
        private static void ValueObjectProxy_DisableValueObjectClassCompleted(object sender,
            DisableValueObjectClassCompletedEventArgs e)
        {
            // One copy for each pending call runs; only the first takes the reply, as in publish.
            if (!PendingCalls.Remove(e.UserState))
            {
                return;
            }

            // The model is taken from the state, so detaching targets the proxy that sent the
            // request.
            var stateObject = (AsyncEventStateObject)e.UserState;
            var model = (ValueObjectModel)stateObject.Model;
            try
            {
                if (e.Error != null)
                {
                    // A null failed marks a batch call, which raises DisableMoreCompleted with a
                    // null sender.
                    var failed = stateObject.Data as ValueObjectClass;
                    var failedHandler = failed != null ? failed.DisableCompleted : DisableMoreCompleted;
                    if (failedHandler != null)
                    {
                        failedHandler(failed, e);
                    }
                    return;
                }

                var single = stateObject.Data as ValueObjectClass;
                if (single != null)
                {
                    // Disable is higher than release, so the setter accepts this. Only released
                    // values are disabled; values still in edit keep that status.
                    single.DataStatus = DataStatus.disable;
                    foreach (var item in single.ValueObjects)
                    {
                        if (item.DataStatus == DataStatus.release)
                        {
                            item.DataStatus = DataStatus.disable;
                        }
                    }

                    var handler = single.DisableCompleted;
                    if (handler != null)
                    {
                        handler(single, e);
                    }
                }

                var mult = stateObject.Data as List<ValueObjectClass>;
                if (mult != null)
                {
                    // Every class in the batch and its released values move to disable before
                    // DisableMoreCompleted is raised.
                    foreach (var itemClass in mult)
                    {
                        itemClass.DataStatus = DataStatus.disable;
                        foreach (var item in itemClass.ValueObjects)
                        {
                            if (item.DataStatus == DataStatus.release)
                            {
                                item.DataStatus = DataStatus.disable;
                            }
                        }
                    }

                    var handler = DisableMoreCompleted;
                    if (handler != null)
                    {
                        handler(null, e);
                    }
                }
            }
            finally
            {
                // Removes one copy of the static handler even if a completion handler throws.
                model.ValueObjectProxy.DisableValueObjectClassCompleted -=
                    ValueObjectProxy_DisableValueObjectClassCompleted;
            }
        }

        #endregion

        #region 保存

        /// <summary>
        /// 保存完成。
        /// </summary>
        public event AsyncCompletedEventHandler SaveChangedCompleted;

        /// <summary>
        /// 异步保存值对象分类。
        /// </summary>
        public void SaveChangedAsync()
        {
            // Any state other than Modified throws, including Unchanged and Added.
            if (this.Entity.ChangeTracker.State != ObjectState.Modified)
            {
                throw new InvalidOperationException(
                    string.Format("值对象分类“{0}”数据未作任何修改，无法保存。",
                    this.Name));
            }

            // Recorded in this instance's own list before subscribing, so only this class's
            // handler will take the reply.
            var state = new AsyncEventStateObject { Model = this.Model, Data = this };
            this._pendingSaves.Add(state);
            this.Model.ValueObjectProxy.SaveValueObjectClassCompleted +=
                new EventHandler<AsyncCompletedEventArgs>(ValueObjectProxy_SaveValueObjectClassCompleted);

            // Sends the entity object itself in a one-item collection.
            this.Model.ValueObjectProxy.SaveValueObjectClassAsync(
                new ObservableCollection<Weldalor.Foundation.DataEntity.ValueObject.V_ValueObjectClass>
                { this.Entity }, "", state);
        }

        /// <summary>
        /// An instance handler. Every class with a save in flight is subscribed to the same proxy
        /// event, so each one sees every save reply.
        /// </summary>
        private void ValueObjectProxy_SaveValueObjectClassCompleted(object sender,
            AsyncCompletedEventArgs e)
        {
            // The handler of every class with a save pending runs on each save's reply: only this
            // class's own reply is taken, once.
            if (!this._pendingSaves.Remove(e.UserState))
            {
                return;
            }

            try
            {
                // On error the changes are not accepted, so the entity stays Modified and can be
                // saved again.
                if (e.Error != null)
                {
                    return;
                }
                this.AcceptChanges();
            }
            finally
            {
                // The handler detaches before the event is raised, and the event is raised on both
                // success and failure; listeners must check e.Error.
                this.Model.ValueObjectProxy.SaveValueObjectClassCompleted -=
                    ValueObjectProxy_SaveValueObjectClassCompleted;
                var handler = this.SaveChangedCompleted;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
        }

        #endregion
    }
}
