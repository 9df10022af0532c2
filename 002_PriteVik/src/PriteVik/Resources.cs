/*
 * Serves string and number values by integer id through the nested resolvers. Both tables are
 * filled once, by the static constructor, from a resource embedded in the assembly, and are only
 * read after that.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace PriteVik
{
    /// <summary>
    /// The string and number tables: id -> value, read once from
    /// Resources.txt (embedded as PriteVik.Resources.txt).
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<int, string> strings = new Dictionary<int, string>();
        static readonly Dictionary<int, double> numbers = new Dictionary<int, double>();

        static Resources()
        {
            using (StreamReader reader = new StreamReader(typeof(Resources).Assembly.GetManifestResourceStream("PriteVik.Resources.txt"), Encoding.UTF8))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Length == 0 || line[0] == '#')
                        continue;
                    // A line is a kind letter, the id digits, a tab, then the value. For example,
                    // "S12", a tab and "A\nB" gives string 12 with a real line break. A line
                    // without a tab makes Substring throw, and a repeated id makes Add throw, so
                    // the type fails to initialize.
                    int tab = line.IndexOf('\t');
                    int id = int.Parse(line.Substring(1, tab - 1), CultureInfo.InvariantCulture);
                    string value = line.Substring(tab + 1);
                    // Every kind letter other than 'S' is parsed as an invariant-culture number.
                    if (line[0] == 'S')
                        strings.Add(id, Regex.Unescape(value));
                    else
                        numbers.Add(id, double.Parse(value, CultureInfo.InvariantCulture));
                }
            }
        }

        static T Find<T>(Dictionary<int, T> table, int id)
        {
            T value;
            // A missing id throws an exception that names the id, instead of returning a default
            // value.
            if (!table.TryGetValue(id, out value))
                throw new KeyNotFoundException("Resources: no value for id " + id);
            return value;
        }

        public static class StringResolver
        {
            public static string Resolve(int id) { return Find(strings, id); }
        }

        public static class IntResolver
        {
            /// <summary>
            /// The cast truncates toward zero: a stored 2.9 resolves as 2, and -2.9 resolves as -2.
            /// </summary>
            public static int Resolve(int id) { return (int)Find(numbers, id); }
            public static float ResolveSingle(int id) { return (float)Find(numbers, id); }
            public static double GetDouble(int id) { return Find(numbers, id); }
        }
    }
}
