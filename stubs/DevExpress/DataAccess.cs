// Stand-in for the DevExpress reporting library, which no registry here serves. Plain: properties
// keep their values, collections keep their items, nothing renders. Only the members the project's
// reports call. Namespaces DevExpress.DataAccess.ConnectionParameters and .Sql; SqlDataSource
// runs its queries through System.Data.SqlClient.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.DataAccess.ConnectionParameters;

namespace DevExpress.DataAccess.ConnectionParameters
{
    public abstract class DataConnectionParametersBase { }

    public class CustomStringConnectionParameters : DataConnectionParametersBase
    {
        public string ConnectionString { get; set; }
    }
}

namespace DevExpress.DataAccess.Sql
{
    public abstract class SqlQuery
    {
        public string Name { get; set; }
    }

    public class CustomSqlQuery : SqlQuery
    {
        public string Sql { get; set; }
    }

    public class SqlDataConnection
    {
        public string ConnectionString { get; set; }
    }

    /// <summary>One DataTable per query name (matched without regard to case); null for an unknown name.</summary>
    public class ResultSet : Dictionary<string, DataTable>
    {
        public ResultSet() : base(StringComparer.OrdinalIgnoreCase) { }

        public new DataTable this[string name]
        {
            get => name != null && TryGetValue(name, out DataTable table) ? table : null;
            set => base[name] = value;
        }
    }

    /// <summary>
    /// Connects with Connection.ConnectionString, which every report sets before it fills; the
    /// designer's ConnectionName and ConnectionParameters are kept but not used.
    /// </summary>
    public class SqlDataSource : Component
    {
        public SqlDataSource(IContainer container) { container?.Add(this); }

        public string Name { get; set; }
        public string ConnectionName { get; set; }
        public DataConnectionParametersBase ConnectionParameters { get; set; }
        public SqlDataConnection Connection { get; } = new SqlDataConnection();
        public List<SqlQuery> Queries { get; } = new List<SqlQuery>();
        public string ResultSchemaSerializable { get; set; }
        public ResultSet Result { get; } = new ResultSet();

        /// <summary>True after Fill, false after RebuildResultSchema (columns, no rows).</summary>
        internal bool Filled { get; private set; }

        /// <summary>Runs each CustomSqlQuery and keeps its rows as Result[query name].</summary>
        public void Fill() => Run(true);

        /// <summary>Runs each CustomSqlQuery and keeps only its columns as Result[query name].</summary>
        public void RebuildResultSchema() => Run(false);

        void Run(bool rows)
        {
            var tables = new List<DataTable>();
            using (var connection = new SqlConnection(Connection.ConnectionString))
            {
                connection.Open();
                foreach (CustomSqlQuery query in Queries.OfType<CustomSqlQuery>())
                {
                    var table = new DataTable(query.Name ?? "");
                    using (var command = new SqlCommand(query.Sql, connection))
                    {
                        if (rows)
                            new SqlDataAdapter(command).Fill(table);
                        else
                            using (SqlDataReader reader = command.ExecuteReader())
                                for (int i = 0; i < reader.FieldCount; i++)
                                    table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                    }
                    tables.Add(table);
                }
            }
            Result.Clear();
            foreach (DataTable table in tables) Result[table.TableName] = table;
            Filled = rows;
        }
    }
}
