namespace Weldalor.Core
{
    /// <summary>
    /// 异步调用的用户状态：发起调用的 Model 与调用所针对的数据（单个对象或对象列表）。
    /// </summary>
    public class AsyncEventStateObject
    {
        public ModelBase.ModelBase Model { get; set; }

        public object Data { get; set; }
    }
}
