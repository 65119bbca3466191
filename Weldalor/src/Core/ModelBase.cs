/*
 * Subclasses start a query with QueryAsync and call InvokeQueryCompleted once results are ready.
 * QueryCompleted carries EventArgs.Empty, so the event itself holds no result or error.
 */
using System;

namespace Weldalor.Core.ModelBase
{
    /// <summary>
    /// 业务模型的基类：异步查询，查询结果就绪后发生 QueryCompleted。
    /// </summary>
    public abstract class ModelBase
    {
        /// <summary>
        /// 查询完成的事件。
        /// </summary>
        public event EventHandler QueryCompleted;

        public abstract void QueryAsync(Request request);

        protected void InvokeQueryCompleted()
        {
            var handler = QueryCompleted;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
