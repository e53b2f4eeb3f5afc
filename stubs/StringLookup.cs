// Stand-in for the obfuscator's hidden string table. The real table is not reproduced and nothing
// here decodes it: each id gives an opaque token of its own, its digits, so that equal ids compare
// equal and different ids differ.
namespace StringResources
{
    public static class StringLookup
    {
        public static object n8nXKF5fEt(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
