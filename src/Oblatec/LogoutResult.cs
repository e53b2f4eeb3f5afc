using System.Runtime.Serialization;

namespace Oblatec
{
    /// <summary>
    /// The server's answer to a sign-out request.
    /// </summary>
    [DataContract]
    public class LogoutResult
    {
        [DataMember]
        public string Result;
    }
}
