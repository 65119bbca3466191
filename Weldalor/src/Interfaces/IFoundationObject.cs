/*
 * Declares three asynchronous operations (publish, disable, save), each paired by name with a
 * completion event.
 */
using System.ComponentModel;

namespace Weldalor.Interfaces
{
    public interface IFoundationObject
    {
        event AsyncCompletedEventHandler PublishCompleted;      //发布完成
        event AsyncCompletedEventHandler DisableCompleted;      //失效完成
        event AsyncCompletedEventHandler SaveChangedCompleted;  //修改完成

        /// <summary>
        /// Returns void, so callers learn the outcome only through the matching Completed event.
        /// </summary>
        void PublishAsync();
        void DisableAsync();
        void SaveChangedAsync();


    }
}
