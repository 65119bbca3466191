/*
 * Holds a value-object class together with the V_ValueObject entities that belong to it. Its
 * scalar setters follow the same record-then-notify pattern, with ValueObjectClassId as the
 * guarded key. The child collection is created on first read, and FixupV_ValueObject is attached
 * to its CollectionChanged event. That handler copies the parent key onto each added child, starts
 * tracking on children when the parent is tracking, and reports additions and removals to
 * ChangeTracker. The whole collection can be replaced only while tracking is off.
 */
namespace Weldalor.Foundation.DataEntity.ValueObject
{
    using System;
    using System.Collections.Specialized;
    using System.Runtime.Serialization;
    using Weldalor.Core.EntityCore;

    /// <summary>
    /// Registers V_ValueObject with the data contract serializer so the items held in the
    /// navigation collection can be serialized and deserialized.
    /// </summary>
    [KnownType(typeof(V_ValueObject))]
    [DataContract(IsReference = true)]
    public class V_ValueObjectClass : ChangeTrackableObject
    {
        #region 基本属性
        private string _valueObjectClassId;
        [DataMember]
        public string ValueObjectClassId
        {
            get { return _valueObjectClassId; }
            set
            {
                if (_valueObjectClassId != value)
                {
                    // Same key guard as V_ValueObject.ValueObjectId: a change throws once tracking
                    // is on, unless the state is Added.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ValueObjectClassId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    ChangeTracker.RecordOriginalValue("ValueObjectClassId", _valueObjectClassId);
                    _valueObjectClassId = value;
                    OnPropertyChanged("ValueObjectClassId");
                }
            }
        }

        private string _name;
        [DataMember]
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    ChangeTracker.RecordOriginalValue("Name", _name);
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string _code;
        [DataMember]
        public string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    ChangeTracker.RecordOriginalValue("Code", _code);
                    _code = value;
                    OnPropertyChanged("Code");
                }
            }
        }

        private Nullable<int> _orderNo;
        [DataMember]
        public Nullable<int> OrderNo
        {
            get { return _orderNo; }
            set
            {
                if (_orderNo != value)
                {
                    ChangeTracker.RecordOriginalValue("OrderNo", _orderNo);
                    _orderNo = value;
                    OnPropertyChanged("OrderNo");
                }
            }
        }

        private string _dataStatus;
        [DataMember]
        public string DataStatus
        {
            get { return _dataStatus; }
            set
            {
                if (_dataStatus != value)
                {
                    ChangeTracker.RecordOriginalValue("DataStatus", _dataStatus);
                    _dataStatus = value;
                    OnPropertyChanged("DataStatus");
                }
            }
        }

        private string _remark;
        [DataMember]
        public string Remark
        {
            get { return _remark; }
            set
            {
                if (_remark != value)
                {
                    ChangeTracker.RecordOriginalValue("Remark", _remark);
                    _remark = value;
                    OnPropertyChanged("Remark");
                }
            }
        }

        #endregion
        #region 导航属性
        /// <summary>
        /// Stays null until the property is first read or assigned.
        /// </summary>
        private TrackableCollection<V_ValueObject> _v_ValueObject;
        [DataMember]
        public TrackableCollection<V_ValueObject> V_ValueObject
        {
            get
            {
                // The getter never returns null: on first access it creates an empty collection
                // and attaches the fixup handler, so items added through it are always fixed up.
                if (_v_ValueObject == null)
                {
                    _v_ValueObject = new TrackableCollection<V_ValueObject>();
                    _v_ValueObject.CollectionChanged += FixupV_ValueObject;
                }
                return _v_ValueObject;
            }
            set
            {
                if (!ReferenceEquals(_v_ValueObject, value))
                {
                    // Items already in a replacement collection raise no CollectionChanged event
                    // and so get no fixup, which is why replacement is refused while tracking.
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }

                    // Detaching from the old collection stops it from running fixup against this
                    // parent after it has been replaced.
                    if (_v_ValueObject != null)
                    {
                        _v_ValueObject.CollectionChanged -= FixupV_ValueObject;
                    }
                    _v_ValueObject = value;
                    if (_v_ValueObject != null)
                    {
                        _v_ValueObject.CollectionChanged += FixupV_ValueObject;
                    }
                    OnNavigationPropertyChanged("V_ValueObject");
                }
            }
        }

        #endregion

        protected override void ClearNavigationProperties()
        {
            // Goes through the getter, so a null field is first replaced by an empty collection
            // before it is cleared.
            this.V_ValueObject.Clear();
        }

        #region Association Fixup

        private void FixupV_ValueObject(object sender, NotifyCollectionChangedEventArgs e)
        {
            // While deserializing, children are left exactly as received, with their
            // ValueObjectClassId and tracker state untouched.
            if (IsDeserializing)
            {
                return;
            }

            // NewItems is null when the event carries no additions. For example, Add(child)
            // delivers one item, whose ValueObjectClassId becomes this parent's key.
            if (e.NewItems != null)
                foreach (V_ValueObject addedItem in e.NewItems)
                {
                    addedItem.ValueObjectClassId = this.ValueObjectClassId;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        // A tracking parent switches tracking on for an untracked child, so that
                        // child's later edits are recorded as well. A child that is already
                        // tracking is left as it is.
                        if (!addedItem.ChangeTracker.ChangeTrackingEnabled)
                        {
                            addedItem.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("V_ValueObject", addedItem);
                    }
                }

            // Removed children keep their ValueObjectClassId; only the removal is recorded, and
            // only while the parent is tracking.
            if (e.OldItems != null)
                foreach (V_ValueObject removedItem in e.OldItems)
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("V_ValueObject", removedItem);
                    }
                }
        }

        #endregion
    }
}
