/*
 * Unchanged is 0, the enum's default, although new trackers start at Added.
 */
namespace Weldalor.Core.EntityCore
{
    /// <summary>
    /// 实体的变更状态。
    /// </summary>
    public enum ObjectState
    {
        Unchanged,
        Added,
        Modified
    }
}
