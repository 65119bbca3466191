/*
 * Base class for entities whose change state travels with them through a data-contract service.
 * OnPropertyChanged moves an Unchanged entity to Modified and then raises PropertyChanged through
 * OnNavigationPropertyChanged. The OnDeserializing and OnDeserialized callbacks bracket a load
 * from the service with IsDeserializing, so values set during the load leave the sent State as it
 * is. Tracking is switched on only once the load ends. The tracker is a data member, so its State
 * is serialized along with the entity.
 */
namespace Weldalor.Core.EntityCore
{
    using System.ComponentModel;
    using System.Runtime.Serialization;

    /// <summary>
    /// 可跟踪变更的数据实体的基类。从服务读到的实体保留发送时的状态，反序列化完成后开始跟踪。
    /// </summary>
    [DataContract(IsReference = true)]
    public abstract class ChangeTrackableObject : INotifyPropertyChanged
    {
        private ObjectChangeTracker _changeTracker;

        public event PropertyChangedEventHandler PropertyChanged;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            // The serializer runs no constructor, so the tracker is created on first use.
            get { return _changeTracker ?? (_changeTracker = new ObjectChangeTracker()); }
            // The serializer can replace the tracker through this setter, which brings in the
            // State that was sent.
            set { _changeTracker = value; }
        }

        /// <summary>
        /// 反序列化期间为 true：此时的属性赋值不改变状态，也不做关联修正。
        /// </summary>
        protected bool IsDeserializing { get; private set; }

        public void StartTracking()
        {
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        /// <summary>
        /// 已保存（Unchanged）的实体被修改后变为 Modified。
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Only Unchanged moves. An Added entity stays Added and a Modified one stays Modified,
            // so a new entity is never downgraded by an edit.
            if (!IsDeserializing && ChangeTracker.State == ObjectState.Unchanged)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            // This is raised on every call, during deserialization too, even when the state did
            // not change.
            OnNavigationPropertyChanged(propertyName);
        }

        /// <summary>
        /// 导航属性的替换只通知界面，不改变状态。
        /// </summary>
        protected virtual void OnNavigationPropertyChanged(string propertyName)
        {
            // The handler is read once into a local, so a subscriber that unsubscribes between the
            // null check and the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected abstract void ClearNavigationProperties();

        [OnDeserializing]
        private void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            // ChangeTrackingEnabled is not a data member, so it is false after loading until
            // StartTracking runs here.
            IsDeserializing = false;
            StartTracking();
        }
    }
}
