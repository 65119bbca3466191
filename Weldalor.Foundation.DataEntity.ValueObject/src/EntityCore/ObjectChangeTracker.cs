/*
 * Holds one entity's change state. State is a data member and goes over the wire. The three
 * dictionaries, keyed by property name, are not data members and stay on the local side: first
 * original values, objects added to collection properties, and objects removed from them. Each
 * dictionary is created lazily on its first record. Original values are recorded only while
 * tracking is on and the entity is not Added. For collections, an addition and a removal of the
 * same object cancel each other out. AcceptChanges sets Unchanged and drops every record.
 */
namespace Weldalor.Core.EntityCore
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// 实体的变更跟踪器。State 随服务传输；原始值与集合的增删只在跟踪期间记录，AcceptChanges 时清除。
    /// </summary>
    [DataContract(IsReference = true)]
    public class ObjectChangeTracker
    {
        #region 成员变量

        /// <summary>
        /// Null until the first recorded value, and set back to null by AcceptChanges.
        /// </summary>
        private Dictionary<string, object> _originalValues;
        private Dictionary<string, List<object>> _addedToCollections;
        private Dictionary<string, List<object>> _removedFromCollections;

        #endregion

        #region 属性

        /// <summary>
        /// 新建的实体为 Added。
        /// </summary>
        [DataMember]
        public ObjectState State { get; set; } = ObjectState.Added;

        /// <summary>
        /// 不随服务传输：反序列化时为 false，反序列化完成后才开始跟踪。
        /// </summary>
        public bool ChangeTrackingEnabled { get; set; }

        #endregion

        #region 方法

        /// <summary>
        /// 记录属性第一次修改前的值。
        /// </summary>
        public void RecordOriginalValue(string propertyName, object value)
        {
            // An Added entity, or any entity while tracking is off, records no original values.
            if (!ChangeTrackingEnabled || State == ObjectState.Added)
            {
                return;
            }
            if (_originalValues == null)
            {
                _originalValues = new Dictionary<string, object>();
            }
            // The first value passed for a property is kept and later ones are ignored. For
            // example, if each call passes the old value, renaming "A" to "B" and then to "C"
            // keeps "A".
            if (!_originalValues.ContainsKey(propertyName))
            {
                _originalValues[propertyName] = value;
            }
        }

        public void RecordAdditionToCollectionProperties(string propertyName, object value)
        {
            // An addition first tries to cancel an earlier removal of the same object from this
            // property.
            Record(ref _removedFromCollections, ref _addedToCollections, propertyName, value);
        }

        public void RecordRemovalFromCollectionProperties(string propertyName, object value)
        {
            // Argument order is swapped: a removal first tries to cancel an earlier addition, and
            // otherwise is recorded as a removal.
            Record(ref _addedToCollections, ref _removedFromCollections, propertyName, value);
        }

        /// <summary>
        /// 接受修改：状态变为 Unchanged，清除所有记录。
        /// </summary>
        public void AcceptChanges()
        {
            State = ObjectState.Unchanged;
            // The dictionaries are dropped rather than cleared, and the next record creates them
            // again.
            _originalValues = null;
            _addedToCollections = null;
            _removedFromCollections = null;
        }

        /// <summary>
        /// 对象若已记在相反的一边（先加后删，或先删后加），两者抵消；否则记入这一边。
        /// </summary>
        private static void Record(ref Dictionary<string, List<object>> opposite,
            ref Dictionary<string, List<object>> records, string propertyName, object value)
        {
            List<object> list;
            // List.Remove uses Equals and removes only the first match. An object added twice and
            // then removed once leaves one addition recorded. A list emptied this way stays in the
            // dictionary.
            if (opposite != null && opposite.TryGetValue(propertyName, out list) && list.Remove(value))
            {
                return;
            }
            if (records == null)
            {
                records = new Dictionary<string, List<object>>();
            }
            if (!records.TryGetValue(propertyName, out list))
            {
                records[propertyName] = list = new List<object>();
            }
            list.Add(value);
        }

        #endregion
    }
}
