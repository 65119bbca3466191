/*
 * Base for keyed collections of business objects. Items are kept in insertion order in a private
 * list and looked up by comparing GetKeyForItem with a string key. Every local change raises
 * CollectionChanged with the index it touched. Subclasses implement Add, the Remove overloads and
 * AcceptChanges. Because the list is private, they can change it only through BaseAdd, BaseRemove
 * and Clear. They report completion through InvokeAddCompleted and InvokeRemoveCompleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Weldalor.Core
{
    /// <summary>
    /// 业务对象集合的基类，按 GetKeyForItem 的键取项。Add 与 Remove 由子类经服务完成；BaseAdd 与 BaseRemove
    /// 只改本地列表，不访问服务。
    /// </summary>
    public abstract class NotificationObjectCollection<T> : IEnumerable<T>, INotifyCollectionChanged
    {
        #region "成员变量"

        /// <summary>
        /// Order matters: indexes passed in CollectionChanged events are positions in this list.
        /// </summary>
        private readonly List<T> _items = new List<T>();

        #endregion

        #region "事件"

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// 添加完成的事件。
        /// </summary>
        public event AsyncCompletedEventHandler AddCompleted;

        /// <summary>
        /// 删除完成的事件。
        /// </summary>
        public event AsyncCompletedEventHandler RemoveCompleted;

        #endregion

        #region "属性"

        /// <summary>
        /// 按键取项，键不存在时抛出 KeyNotFoundException。
        /// </summary>
        public T this[string key]
        {
            get
            {
                // The search is linear, and when keys repeat it returns the first matching item.
                var index = IndexOf(key);
                if (index < 0)
                {
                    throw new KeyNotFoundException(string.Format("集合中不存在标识为“{0}”的数据。", key));
                }
                return _items[index];
            }
        }

        #endregion

        #region "抽象方法"

        public abstract void Add(T item);

        public abstract void Remove(T item);

        public abstract void Remove(IEnumerable<T> items);

        public abstract void Remove(string key);

        public abstract void AcceptChanges();

        protected abstract string GetKeyForItem(T item);

        #endregion

        #region "方法"

        public bool Contains(string key)
        {
            return IndexOf(key) >= 0;
        }

        public void Clear()
        {
            // The Reset event carries no items, so listeners must reread the whole collection.
            _items.Clear();
            InvokeCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// 添加服务已确认的新项，键不得重复。
        /// </summary>
        protected void BaseAdd(T item)
        {
            BaseAdd(item, true);
        }

        /// <summary>
        /// 本地添加一项。uniqueKey 为 false 时（如载入查询结果）键重复的项也一并保留。
        /// </summary>
        protected void BaseAdd(T item, bool uniqueKey)
        {
            // The key check is linear. For example, with keys "a" and "b", adding another "a"
            // throws here. BaseAdd(item, false) appends it at index 2 instead, and this["a"] still
            // returns the first one.
            if (uniqueKey && Contains(GetKeyForItem(item)))
            {
                throw new InvalidOperationException(string.Format("集合中已存在标识为“{0}”的数据。", GetKeyForItem(item)));
            }
            _items.Add(item);
            // Count - 1 is the index where the item was just appended.
            InvokeCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, _items.Count - 1));
        }

        protected void BaseRemove(T item)
        {
            // This matches by the item's Equals, not by key, and removes only the first match. An
            // absent item changes nothing and raises no event.
            var index = _items.IndexOf(item);
            if (index >= 0)
            {
                _items.RemoveAt(index);
                InvokeCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            }
        }

        protected void InvokeAddCompleted(object sender, AsyncCompletedEventArgs e)
        {
            var handler = AddCompleted;
            if (handler != null)
            {
                // The sender is passed on unchanged, so handlers see whatever object the subclass
                // gives, not necessarily this collection.
                handler(sender, e);
            }
        }

        protected void InvokeRemoveCompleted(object sender, AsyncCompletedEventArgs e)
        {
            var handler = RemoveCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        private int IndexOf(string key)
        {
            // String == is an ordinal, case-sensitive comparison. A null key matches items whose
            // key is null.
            return _items.FindIndex(item => GetKeyForItem(item) == key);
        }

        private void InvokeCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            var handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // This enumerates the live list, so a BaseAdd, BaseRemove or Clear during the loop
            // makes the enumerator throw InvalidOperationException.
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
