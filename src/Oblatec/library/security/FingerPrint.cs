using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace Oblatec.library.security
{
    public class FingerPrint
    {
        private static string fingerPrint = string.Empty;
        public static string Value()
        {
            if (string.IsNullOrEmpty(fingerPrint))
            {
                fingerPrint = Hash(cpuId() + biosId());
            }
            return fingerPrint;
        }
        private static string Hash(string input)
        {
            var md5 = new MD5CryptoServiceProvider();
            var data = new ASCIIEncoding().GetBytes(input);
            return getHexStr(md5.ComputeHash(data));
        }
        private static string getHexStr(byte[] thisByteABC)
        {
            string str = string.Empty;
            for (int index = 0; index < thisByteABC.Length; index++)
            {
                byte num3 = thisByteABC[index];
                int num2 = (int)num3 & 15;
                int num1 = (int)num3 >> 4 & 15;
                if (num1 <= 9)
                    str = str + num1.ToString();
                else
                    str = str + ((char)(num1 - 10 + 65)).ToString();
                if (num2 <= 9)
                    str = str + num2.ToString();
                else
                    str = str + ((char)(num2 - 10 + 65)).ToString();
            }
            return str;
        }
        private static string identifier(string wmiClass, string wmiProperty)
        {
            string str = "";
            ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = new ManagementClass(wmiClass).GetInstances().GetEnumerator();
            try
            {
                while (managementObjectEnumerator.MoveNext())
                {
                    ManagementObject current = (ManagementObject)managementObjectEnumerator.Current;
                    if (str == "")
                    {
                        try
                        {
                            str = current[wmiProperty].ToString();
                            break;
                        }
                        catch
                        {
                        }
                    }
                }
            }
            finally
            {
                if (managementObjectEnumerator != null)
                    managementObjectEnumerator.Dispose();
            }
            return str;
        }

        private static string cpuId()
        {
            string retVal = identifier("Win32_Processor", "UniqueId");
            if (retVal == "")
            {
                retVal = identifier("Win32_Processor", "ProcessorId");
                if (retVal == "")
                    retVal = identifier("Win32_Processor", "Name");
                retVal = retVal + identifier("Win32_Processor", "Manufacturer");
            }
            return retVal;
        }
        private static string biosId()
        {
            return identifier("Win32_BIOS", "Manufacturer");
        }
    }
}
