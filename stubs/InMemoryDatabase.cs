// Stand-in for SQL Server behind Entity Framework: neither can be had on this machine, so the two
// contexts of the business layer (WisdomEntities, SandBoardEntities) sit on this in-memory database.
// One database per catalog (the "Initial Catalog" of the connection string), shared by every context
// in the process, started from App_Data/<catalog>.xml under the application's base folder when that
// file exists. Each context tracks the rows it reads and writes them back in SaveChanges.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Stubs
{
    /// <summary>
    /// Keeps one set of tables per catalog for the whole process, each a key-sorted map of column
    /// values per entity type, and contexts filter them with LINQ to Objects. String filters
    /// therefore compare ordinally and case-sensitively, and rows come back in key order. SQL
    /// Server under its usual case-insensitive collation ignores case, and without ORDER BY it
    /// guarantees no row order.
    /// </summary>
    public class InMemoryDatabase
    {
        static readonly Dictionary<string, InMemoryDatabase> databases = new Dictionary<string, InMemoryDatabase>();

        readonly Dictionary<Type, SortedDictionary<object, object[]>> tables = new Dictionary<Type, SortedDictionary<object, object[]>>();
        readonly Dictionary<Type, long> lastKeys = new Dictionary<Type, long>();

        public static InMemoryDatabase Open(string connectionString, Assembly model, string modelNamespace)
        {
            if (connectionString.StartsWith("name=", StringComparison.OrdinalIgnoreCase))
            {
                connectionString = ConfigurationManager.ConnectionStrings[connectionString.Substring(5).Trim()].ConnectionString;
            }
            Match m = Regex.Match(connectionString, @"Initial Catalog=([^;']*)", RegexOptions.IgnoreCase);
            string catalog = m.Success ? m.Groups[1].Value.Trim() : "";
            lock (databases)
            {
                InMemoryDatabase db;
                if (!databases.TryGetValue(catalog, out db))
                {
                    db = new InMemoryDatabase();
                    string file = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data"), catalog + ".xml");
                    if (File.Exists(file)) db.Load(XDocument.Load(file), model, modelNamespace);
                    databases[catalog] = db;
                }
                return db;
            }
        }

        internal static PropertyInfo[] Columns(Type t)
        {
            return t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToArray();
        }

        void Load(XDocument doc, Assembly model, string modelNamespace)
        {
            foreach (XElement row in doc.Root.Elements())
            {
                Type t = model.GetType(modelNamespace + "." + row.Name.LocalName, true);
                object entity = Activator.CreateInstance(t);
                foreach (PropertyInfo p in Columns(t))
                {
                    XElement cell = row.Element(p.Name);
                    if (cell == null) continue;
                    Type pt = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(entity, Convert.ChangeType(cell.Value, pt), null);
                }
                Insert(entity);
            }
        }

        SortedDictionary<object, object[]> Table(Type t)
        {
            SortedDictionary<object, object[]> table;
            if (!tables.TryGetValue(t, out table))
            {
                table = new SortedDictionary<object, object[]>();
                tables[t] = table;
            }
            return table;
        }

        internal static object[] Values(object entity)
        {
            return Columns(entity.GetType()).Select(p => p.GetValue(entity, null)).ToArray();
        }

        // The key is the first property; a key of 0 takes the next free value, which is set back on the instance.
        internal object[] Insert(object entity)
        {
            Type t = entity.GetType();
            PropertyInfo key = Columns(t)[0];
            SortedDictionary<object, object[]> table = Table(t);
            long last;
            lastKeys.TryGetValue(t, out last);
            long k = Convert.ToInt64(key.GetValue(entity, null));
            if (k == 0)
            {
                k = last + 1;
                key.SetValue(entity, Convert.ChangeType(k, key.PropertyType), null);
            }
            object[] values = Values(entity);
            // A duplicate key throws InvalidOperationException straight out of SaveChanges, while
            // Entity Framework over SQL Server wraps the database error in an UpdateException.
            if (table.ContainsKey(values[0])) throw new InvalidOperationException("Violation of PRIMARY KEY constraint on " + t.Name + ": duplicate key " + k);
            lastKeys[t] = Math.Max(last, k);
            table[values[0]] = values;
            return values;
        }

        internal object Lock { get { return tables; } }

        internal List<KeyValuePair<object, object[]>> Rows(Type t)
        {
            return Table(t).ToList();
        }

        internal bool Update(Type t, object key, object[] values)
        {
            SortedDictionary<object, object[]> table = Table(t);
            if (!table.ContainsKey(key)) return false;
            table[key] = values;
            return true;
        }

        internal bool Delete(Type t, object key)
        {
            return Table(t).Remove(key);
        }
    }

    /// <summary>
    /// The base of an entity context: a query reads the stored rows at the time it runs, giving the
    /// instance this context already tracks for a key, else a new tracked copy.
    /// </summary>
    public abstract class InMemoryContext : IDisposable
    {
        class Entry
        {
            public object Entity;
            public object[] Original;
            public bool Deleted;
        }

        readonly InMemoryDatabase db;
        readonly Dictionary<Type, Dictionary<object, Entry>> tracked = new Dictionary<Type, Dictionary<object, Entry>>();
        readonly List<object> added = new List<object>();

        protected InMemoryContext(string connectionString)
        {
            db = InMemoryDatabase.Open(connectionString, GetType().Assembly, GetType().Namespace);
        }

        Dictionary<object, Entry> Tracked(Type t)
        {
            Dictionary<object, Entry> d;
            if (!tracked.TryGetValue(t, out d))
            {
                d = new Dictionary<object, Entry>();
                tracked[t] = d;
            }
            return d;
        }

        IEnumerable<T> Read<T>() where T : class, new()
        {
            List<T> result = new List<T>();
            PropertyInfo[] columns = InMemoryDatabase.Columns(typeof(T));
            Dictionary<object, Entry> d = Tracked(typeof(T));
            lock (db.Lock)
            {
                foreach (KeyValuePair<object, object[]> row in db.Rows(typeof(T)))
                {
                    Entry e;
                    if (!d.TryGetValue(row.Key, out e))
                    {
                        T copy = new T();
                        for (int i = 0; i < columns.Length; i++) columns[i].SetValue(copy, row.Value[i], null);
                        e = new Entry { Entity = copy, Original = row.Value };
                        d[row.Key] = e;
                    }
                    result.Add((T)e.Entity);
                }
            }
            return result;
        }

        class Query<T> : IEnumerable<T> where T : class, new()
        {
            public InMemoryContext Context;
            public IEnumerator<T> GetEnumerator() { return Context.Read<T>().GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }

        protected IQueryable<T> Table<T>() where T : class, new()
        {
            return new Query<T> { Context = this }.AsQueryable();
        }

        protected void AddObject(object entity)
        {
            added.Add(entity);
        }

        public void DeleteObject(object entity)
        {
            Tracked(entity.GetType()).Values.First(x => ReferenceEquals(x.Entity, entity)).Deleted = true;
        }

        public int SaveChanges()
        {
            int count = 0;
            lock (db.Lock)
            {
                foreach (KeyValuePair<Type, Dictionary<object, Entry>> table in tracked)
                {
                    foreach (KeyValuePair<object, Entry> row in table.Value.Where(r => r.Value.Deleted).ToList())
                    {
                        if (db.Delete(table.Key, row.Key)) count++;
                        table.Value.Remove(row.Key);
                    }
                    foreach (KeyValuePair<object, Entry> row in table.Value)
                    {
                        object[] values = InMemoryDatabase.Values(row.Value.Entity);
                        if (values.SequenceEqual(row.Value.Original)) continue;
                        // An update whose row is gone is skipped without error and not counted,
                        // whereas Entity Framework throws OptimisticConcurrencyException when an
                        // update touches no rows.
                        if (db.Update(table.Key, row.Key, values)) count++;
                        row.Value.Original = values;
                    }
                }
                foreach (object entity in added)
                {
                    object[] values = db.Insert(entity);
                    Tracked(entity.GetType())[values[0]] = new Entry { Entity = entity, Original = values };
                    count++;
                }
                added.Clear();
            }
            return count;
        }

        /// <summary>
        /// Does nothing in this stub, while an ObjectContext releases its connection on Dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
