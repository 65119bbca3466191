/*
 * Equality and the hash depend only on What, compared ordinally. Two requests with a null What are
 * equal and both hash to 0.
 */
using System.Runtime.Serialization;

namespace Weldalor.Core
{
    /// <summary>
    /// 发给服务的查询请求。相等的请求有相同的哈希码，Model 以它作缓存的键。
    /// </summary>
    [DataContract]
    public class Request
    {
        /// <summary>
        /// 查询的内容。
        /// </summary>
        [DataMember]
        public string What { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Request;
            return other != null && other.What == What;
        }

        public override int GetHashCode()
        {
            return What == null ? 0 : What.GetHashCode();
        }
    }
}
