using System.Runtime.Serialization;

namespace Oblatec
{
    /// <summary>
    /// The server's answer to the update check: an announcement dialog (sm, mi, mc, mt, mbb, mbi,
    /// mu), a new-version dialog (savm, av, avmc, avmt, avmu), and the clickable notice for each
    /// (sml, mlt, mlu; savml, avmlt, avmlu).
    /// </summary>
    [DataContract]
    public class CheckForUpdateResult
    {
        [DataMember]
        public string sm;
        [DataMember]
        public string mi;
        [DataMember]
        public string mc;
        [DataMember]
        public string mt;
        [DataMember]
        public string mbb;
        [DataMember]
        public string mbi;
        [DataMember]
        public string mu;
        [DataMember]
        public string savm;
        [DataMember]
        public string av;
        [DataMember]
        public string avmc;
        [DataMember]
        public string avmt;
        [DataMember]
        public string avmu;
        [DataMember]
        public string sml;
        [DataMember]
        public string mlt;
        [DataMember]
        public string mlu;
        [DataMember]
        public string savml;
        [DataMember]
        public string avmlt;
        [DataMember]
        public string avmlu;
    }
}
