/*
 * A Clear call removes items one by one from a copy of the list, so each item raises its own
 * Remove event instead of one Reset. The copy is needed because Remove changes the collection
 * being walked.
 */
namespace Weldalor.Core.EntityCore
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// 导航属性的集合。Clear 逐项移除，使每一项的移除都经 CollectionChanged 被记录。
    /// </summary>
    public class TrackableCollection<T> : ObservableCollection<T>
    {
        protected override void ClearItems()
        {
            foreach (var item in new List<T>(this))
            {
                Remove(item);
            }
        }
    }
}
