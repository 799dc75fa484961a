// Stand-in for DevExpress XPO over Npgsql: only the members called here.
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using Npgsql;

namespace DevExpress.Data.Filtering
{
    public class CriteriaOperator
    {
        public string Property, Value;

        // Reads only Property == 'text'.
        public static CriteriaOperator Parse(string criteria)
        {
            string[] parts = criteria.Split('\'');
            return new CriteriaOperator { Property = parts[0].TrimEnd(' ', '='), Value = parts[1] };
        }
    }
}

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption { None }

    public interface IDataStore { }
}

namespace DevExpress.Xpo.Metadata
{
    public class XPDictionary
    {
        /// <summary>
        /// The body is empty here, whereas XPO's version gathers class metadata from the assembly's
        /// persistent types.
        /// </summary>
        public void GetDataStoreSchema(Assembly assembly) { }
    }

    public class ReflectionDictionary : XPDictionary { }
}

namespace DevExpress.Xpo
{
    public interface IDataLayer { }

    public class SimpleDataLayer : IDataLayer, IDataStore
    {
        public string ConnectionString;

        public SimpleDataLayer(XPDictionary dictionary, IDataStore dataStore)
        {
            ConnectionString = ((SimpleDataLayer)dataStore)?.ConnectionString;
        }
    }

    public static class XpoDefault
    {
        public static IDataLayer DataLayer;
        public static Session Session;

        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption option)
        {
            return new SimpleDataLayer(null, null) { ConnectionString = connectionString };
        }
    }

    public class XPObject
    {
        /// <summary>
        /// This stub ignores the session, whereas XPO's XPObject attaches itself to the given
        /// session.
        /// </summary>
        public XPObject(Session session) { }
    }

    public class Session
    {
        private NpgsqlConnection connection;

        public Session(IDataLayer dataLayer)
        {
            connection = new NpgsqlConnection(((SimpleDataLayer)dataLayer).ConnectionString);
            connection.Open();
        }

        public T FindObject<T>(CriteriaOperator criteria)
        {
            NpgsqlCommand command = new NpgsqlCommand($"SELECT * FROM \"{typeof(T).Name}\" WHERE \"{criteria.Property}\" = @value", connection);
            command.Parameters.AddWithValue("value", criteria.Value);
            using (NpgsqlDataReader reader = command.ExecuteReader())
            {
                if (!reader.Read())
                    return default(T);
                T result = (T)System.Activator.CreateInstance(typeof(T), this);
                for (int i = 0; i < reader.FieldCount; i++)
                    typeof(T).GetProperty(reader.GetName(i))?.SetValue(result, reader.IsDBNull(i) ? null : reader.GetValue(i));
                return result;
            }
        }

        public int ExecuteNonQuery(string sql)
        {
            return new NpgsqlCommand(sql, connection).ExecuteNonQuery();
        }
    }

    public class UnitOfWork : Session
    {
        public UnitOfWork(IDataLayer dataLayer) : base(dataLayer) { }
    }
}
