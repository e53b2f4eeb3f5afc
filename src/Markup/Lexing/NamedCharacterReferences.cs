/*
 * Maps named character references to the single character each stands for, for MarkupLexer to
 * decode. The table is built once, when the class is first used, and is only read after that. A
 * caller asks Contains whether a name is in the table and then calls GetCharacter for its
 * character, because GetCharacter has no fallback for an absent name. Keys hold the bare name with
 * no '&' or ';', so those must be stripped before a lookup.
 */
using System.Collections.Generic;

namespace Markup.Lexing
{
    /// <summary>
    /// The HTML 4 named character references that MarkupLexer decodes: whether a name is one, and
    /// which character it stands for. Names are case-sensitive, as in HTML ("Aacute" and "aacute"
    /// differ).
    /// </summary>
    internal static class NamedCharacterReferences
    {
        /// <summary>
        /// Keys use the default string comparer, which is ordinal, so a lookup of "AMP" fails
        /// though "amp" succeeds. Each value is one UTF-16 char cast from its decimal code: "amp"
        /// gives (char)38 and "euro" gives (char)8364. Every code in the table is below 65536, so
        /// one char holds each of them. The initializer calls Add for each pair, so a duplicated
        /// key throws when the class is first touched, and the error surfaces as a
        /// TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<string, char> References = new Dictionary<string, char>
        {
            { "AElig", (char)198 }, { "Aacute", (char)193 }, { "Acirc", (char)194 }, { "Agrave", (char)192 }, { "Alpha", (char)913 }, { "Aring", (char)197 },
            { "Atilde", (char)195 }, { "Auml", (char)196 }, { "Beta", (char)914 }, { "Ccedil", (char)199 }, { "Chi", (char)935 }, { "Dagger", (char)8225 },
            { "Delta", (char)916 }, { "ETH", (char)208 }, { "Eacute", (char)201 }, { "Ecirc", (char)202 }, { "Egrave", (char)200 }, { "Epsilon", (char)917 },
            { "Eta", (char)919 }, { "Euml", (char)203 }, { "Gamma", (char)915 }, { "Iacute", (char)205 }, { "Icirc", (char)206 }, { "Igrave", (char)204 },
            { "Iota", (char)921 }, { "Iuml", (char)207 }, { "Kappa", (char)922 }, { "Lambda", (char)923 }, { "Mu", (char)924 }, { "Ntilde", (char)209 },
            { "Nu", (char)925 }, { "OElig", (char)338 }, { "Oacute", (char)211 }, { "Ocirc", (char)212 }, { "Ograve", (char)210 }, { "Omega", (char)937 },
            { "Omicron", (char)927 }, { "Oslash", (char)216 }, { "Otilde", (char)213 }, { "Ouml", (char)214 }, { "Phi", (char)934 }, { "Pi", (char)928 },
            { "Prime", (char)8243 }, { "Psi", (char)936 }, { "Rho", (char)929 }, { "Scaron", (char)352 }, { "Sigma", (char)931 }, { "THORN", (char)222 },
            { "Tau", (char)932 }, { "Theta", (char)920 }, { "Uacute", (char)218 }, { "Ucirc", (char)219 }, { "Ugrave", (char)217 }, { "Upsilon", (char)933 },
            { "Uuml", (char)220 }, { "Xi", (char)926 }, { "Yacute", (char)221 }, { "Yuml", (char)376 }, { "Zeta", (char)918 }, { "aacute", (char)225 },
            { "acirc", (char)226 }, { "acute", (char)180 }, { "aelig", (char)230 }, { "agrave", (char)224 }, { "alefsym", (char)8501 }, { "alpha", (char)945 },
            { "amp", (char)38 }, { "and", (char)8743 }, { "ang", (char)8736 }, { "aring", (char)229 }, { "asymp", (char)8776 }, { "atilde", (char)227 },
            { "auml", (char)228 }, { "bdquo", (char)8222 }, { "beta", (char)946 }, { "brvbar", (char)166 }, { "bull", (char)8226 }, { "cap", (char)8745 },
            { "ccedil", (char)231 }, { "cedil", (char)184 }, { "cent", (char)162 }, { "chi", (char)967 }, { "circ", (char)710 }, { "clubs", (char)9827 },
            { "cong", (char)8773 }, { "copy", (char)169 }, { "crarr", (char)8629 }, { "cup", (char)8746 }, { "curren", (char)164 }, { "dArr", (char)8659 },
            { "dagger", (char)8224 }, { "darr", (char)8595 }, { "deg", (char)176 }, { "delta", (char)948 }, { "diams", (char)9830 }, { "divide", (char)247 },
            { "eacute", (char)233 }, { "ecirc", (char)234 }, { "egrave", (char)232 }, { "empty", (char)8709 }, { "emsp", (char)8195 }, { "ensp", (char)8194 },
            { "epsilon", (char)949 }, { "equiv", (char)8801 }, { "eta", (char)951 }, { "eth", (char)240 }, { "euml", (char)235 }, { "euro", (char)8364 },
            { "exist", (char)8707 }, { "fnof", (char)402 }, { "forall", (char)8704 }, { "frac12", (char)189 }, { "frac14", (char)188 }, { "frac34", (char)190 },
            { "frasl", (char)8260 }, { "gamma", (char)947 }, { "ge", (char)8805 }, { "gt", (char)62 }, { "hArr", (char)8660 }, { "harr", (char)8596 },
            { "hearts", (char)9829 }, { "hellip", (char)8230 }, { "iacute", (char)237 }, { "icirc", (char)238 }, { "iexcl", (char)161 }, { "igrave", (char)236 },
            { "image", (char)8465 }, { "infin", (char)8734 }, { "int", (char)8747 }, { "iota", (char)953 }, { "iquest", (char)191 }, { "isin", (char)8712 },
            { "iuml", (char)239 }, { "kappa", (char)954 }, { "lArr", (char)8656 }, { "lambda", (char)955 }, { "lang", (char)9001 }, { "laquo", (char)171 },
            { "larr", (char)8592 }, { "lceil", (char)8968 }, { "ldquo", (char)8220 }, { "le", (char)8804 }, { "lfloor", (char)8970 }, { "lowast", (char)8727 },
            { "loz", (char)9674 }, { "lrm", (char)8206 }, { "lsaquo", (char)8249 }, { "lsquo", (char)8216 }, { "lt", (char)60 }, { "macr", (char)175 },
            { "mdash", (char)8212 }, { "micro", (char)181 }, { "middot", (char)183 }, { "minus", (char)8722 }, { "mu", (char)956 }, { "nabla", (char)8711 },
            { "nbsp", (char)160 }, { "ndash", (char)8211 }, { "ne", (char)8800 }, { "ni", (char)8715 }, { "not", (char)172 }, { "notin", (char)8713 },
            { "nsub", (char)8836 }, { "ntilde", (char)241 }, { "nu", (char)957 }, { "oacute", (char)243 }, { "ocirc", (char)244 }, { "oelig", (char)339 },
            { "ograve", (char)242 }, { "oline", (char)8254 }, { "omega", (char)969 }, { "omicron", (char)959 }, { "oplus", (char)8853 }, { "or", (char)8744 },
            { "ordf", (char)170 }, { "ordm", (char)186 }, { "oslash", (char)248 }, { "otilde", (char)245 }, { "otimes", (char)8855 }, { "ouml", (char)246 },
            { "para", (char)182 }, { "part", (char)8706 }, { "permil", (char)8240 }, { "perp", (char)8869 }, { "phi", (char)966 }, { "pi", (char)960 },
            { "piv", (char)982 }, { "plusmn", (char)177 }, { "pound", (char)163 }, { "prime", (char)8242 }, { "prod", (char)8719 }, { "prop", (char)8733 },
            { "psi", (char)968 }, { "quot", (char)34 }, { "rArr", (char)8658 }, { "radic", (char)8730 }, { "rang", (char)9002 }, { "raquo", (char)187 },
            { "rarr", (char)8594 }, { "rceil", (char)8969 }, { "rdquo", (char)8221 }, { "real", (char)8476 }, { "reg", (char)174 }, { "rfloor", (char)8971 },
            { "rho", (char)961 }, { "rlm", (char)8207 }, { "rsaquo", (char)8250 }, { "rsquo", (char)8217 }, { "sbquo", (char)8218 }, { "scaron", (char)353 },
            { "sdot", (char)8901 }, { "sect", (char)167 }, { "shy", (char)173 }, { "sigma", (char)963 }, { "sigmaf", (char)962 }, { "sim", (char)8764 },
            { "spades", (char)9824 }, { "sub", (char)8834 }, { "sube", (char)8838 }, { "sum", (char)8721 }, { "sup", (char)8835 }, { "sup1", (char)185 },
            { "sup2", (char)178 }, { "sup3", (char)179 }, { "supe", (char)8839 }, { "szlig", (char)223 }, { "tau", (char)964 }, { "there4", (char)8756 },
            { "theta", (char)952 }, { "thetasym", (char)977 }, { "thinsp", (char)8201 }, { "thorn", (char)254 }, { "tilde", (char)732 }, { "times", (char)215 },
            { "trade", (char)8482 }, { "uArr", (char)8657 }, { "uacute", (char)250 }, { "uarr", (char)8593 }, { "ucirc", (char)251 }, { "ugrave", (char)249 },
            { "uml", (char)168 }, { "upsih", (char)978 }, { "upsilon", (char)965 }, { "uuml", (char)252 }, { "weierp", (char)8472 }, { "xi", (char)958 },
            { "yacute", (char)253 }, { "yen", (char)165 }, { "yuml", (char)255 }, { "zeta", (char)950 }, { "zwj", (char)8205 }, { "zwnj", (char)8204 },
        };

        /// <summary>
        /// Takes an object but casts it to string. A value of another type throws
        /// InvalidCastException, and null passes the cast but then makes ContainsKey throw
        /// ArgumentNullException. An empty string is simply not found.
        /// </summary>
        internal static bool Contains(object name)
        {
            // One hashed lookup, whose answer does not depend on the order of the entries above.
            return References.ContainsKey((string)name);
        }

        /// <summary>
        /// Returns the character for a name, with the same cast rules as Contains; for "lt" the
        /// result is (char)60. A name that Contains would reject makes the indexer throw
        /// KeyNotFoundException, so check the name with Contains first.
        /// </summary>
        internal static char GetCharacter(object name)
        {
            // The stored value comes back unchanged, so "Aacute" returns (char)193 and "aacute"
            // returns (char)225.
            return References[(string)name];
        }
    }
}
