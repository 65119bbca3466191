/*
 * Several names share each value. For example, None, Draw and edit all equal 0, and which of them
 * ToString gives is not fixed.
 */
namespace Weldalor.Core
{
    /// <summary>
    /// 数据状态：0-新建，1-发布，2-作废。值对象用 Draw、Use、Disable，值对象分类用 edit、release、disable。
    /// </summary>
    public enum DataStatus
    {
        None = 0,
        Draw = 0,
        edit = 0,
        Use = 1,
        release = 1,
        Disable = 2,
        disable = 2
    }
}
