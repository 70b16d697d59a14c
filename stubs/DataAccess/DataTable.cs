// Stand-in for the outside library DataAccess, which no package registry serves.
// A table made from a sequence of items, one column per public property, saved as CSV.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DataAccess
{
    public class DataTable
    {
        private readonly string[] columns;
        private readonly List<string[]> rows;

        private DataTable(string[] columns, List<string[]> rows)
        {
            this.columns = columns;
            this.rows = rows;
        }

        public static readonly DataTableBuilder New = new DataTableBuilder();

        public class DataTableBuilder
        {
            public DataTable FromEnumerable<T>(IEnumerable<T> items)
            {
                PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                var rows = items.Select(item => properties.Select(p => System.Convert.ToString(p.GetValue(item, null))).ToArray()).ToList();
                return new DataTable(properties.Select(p => p.Name).ToArray(), rows);
            }
        }

        public void SaveToStream(TextWriter writer)
        {
            writer.WriteLine(string.Join(",", columns.Select(Quote)));
            foreach (string[] row in rows)
            {
                writer.WriteLine(string.Join(",", row.Select(Quote)));
            }
        }

        private static string Quote(string value)
        {
            value = value ?? "";
            return value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
