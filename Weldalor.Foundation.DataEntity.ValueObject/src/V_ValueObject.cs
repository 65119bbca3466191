/*
 * Holds one value-object record as a serializable entity. Each of its seven property setters
 * ignores an assignment of an equal value. Otherwise it passes the previous value to
 * ChangeTracker.RecordOriginalValue, stores the new value and calls OnPropertyChanged with the
 * property name. ValueObjectId acts as the key and can only be changed before tracking starts or
 * while the entity is in the Added state. ValueObjectClassId is also written by V_ValueObjectClass
 * when this entity is added to that class's collection.
 */
namespace Weldalor.Foundation.DataEntity.ValueObject
{
    using System;
    using System.Runtime.Serialization;
    using Weldalor.Core.EntityCore;

    /// <summary>
    /// IsReference = true makes the data contract serializer keep object identity, so an instance
    /// reached twice in a graph is written once and then referenced.
    /// </summary>
    [DataContract(IsReference = true)]
    public class V_ValueObject : ChangeTrackableObject
    {
        #region 基本属性
        private string _valueObjectId;
        [DataMember]
        public string ValueObjectId
        {
            get { return _valueObjectId; }
            set
            {
                // A string comparison with != compares contents, so assigning an equal but
                // distinct string records nothing and raises no notification.
                if (_valueObjectId != value)
                {
                    // Key changes are allowed only while tracking is off or the entity is still
                    // Added. For example, assigning a new id to a tracked Unchanged or Modified
                    // entity throws here, before anything is recorded.
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'ValueObjectId' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    // The old value must be recorded before the field is overwritten; after the
                    // assignment this argument would already hold the new value.
                    ChangeTracker.RecordOriginalValue("ValueObjectId", _valueObjectId);
                    _valueObjectId = value;
                    OnPropertyChanged("ValueObjectId");
                }
            }
        }

        /// <summary>
        /// Unlike the key, this has no state check and can change at any time.
        /// V_ValueObjectClass.FixupV_ValueObject sets it to the parent's key.
        /// </summary>
        private string _valueObjectClassId;
        [DataMember]
        public string ValueObjectClassId
        {
            get { return _valueObjectClassId; }
            set
            {
                if (_valueObjectClassId != value)
                {
                    ChangeTracker.RecordOriginalValue("ValueObjectClassId", _valueObjectClassId);
                    _valueObjectClassId = value;
                    OnPropertyChanged("ValueObjectClassId");
                }
            }
        }

        private string _className;
        [DataMember]
        public string ClassName
        {
            get { return _className; }
            set
            {
                if (_className != value)
                {
                    ChangeTracker.RecordOriginalValue("ClassName", _className);
                    _className = value;
                    OnPropertyChanged("ClassName");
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
                // The comparison on Nullable<int> is lifted, so null to 0 counts as a change,
                // while null to null does not.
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

        #endregion

        /// <summary>
        /// Left empty because this entity declares no navigation properties to clear.
        /// </summary>
        protected override void ClearNavigationProperties()
        {
        }
    }
}
