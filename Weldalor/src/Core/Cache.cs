/*
 * Keeps query results under integer keys. CurrentKey is only stored here; neither the indexer nor
 * ContainsKey reads it. Reading a key that is not held throws KeyNotFoundException, so check
 * ContainsKey first. Setting a key replaces its list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Weldalor.Core
{
    /// <summary>
    /// 查询结果的缓存：每个键一个结果列表，CurrentKey 是当前查询的键。
    /// </summary>
    public class Cache<T>
    {
        private readonly Dictionary<int, ObservableCollection<T>> _results = new Dictionary<int, ObservableCollection<T>>();

        public int CurrentKey { get; set; }

        public ObservableCollection<T> this[int key]
        {
            get { return _results[key]; }
            set { _results[key] = value; }
        }

        public bool ContainsKey(int key)
        {
            return _results.ContainsKey(key);
        }
    }
}
