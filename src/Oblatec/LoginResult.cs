/*
 * Two public string fields, Result and Name, serialized under a data contract.
 */
using System.Runtime.Serialization;

namespace Oblatec
{
    /// <summary>
    /// Data contracts are opt-in, so only DataMember fields are serialized.
    /// </summary>
    [DataContract]
    public class LoginResult
    {
        [DataMember]
        public string Result;
        [DataMember]
        public string Name;
    }
}
