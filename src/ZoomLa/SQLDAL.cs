/*
 * Runs SQL against PostgreSQL with a new connection for each call and closes it when the call
 * returns. Queries come back as filled DataTables, and other statements return their affected-row
 * count. ToModel copies a row's columns into a model by property name.
 */
using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using Npgsql;

namespace ZoomLa.SQLDAL
{
    /// <summary>The site's database access: PostgreSQL through the connection string "Connection String" of web.config.</summary>
    public static class SqlHelper
    {
        private static string ConnectionString
        {
            // Read on every call; if the entry is missing, the indexer gives null and the call
            // throws.
            get { return ConfigurationManager.ConnectionStrings["Connection String"].ConnectionString; }
        }

        public static DataTable ExecuteTable(string sql, params NpgsqlParameter[] parameters)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            using (NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, conn))
            {
                // With no parameters passed, params gives an empty array, so AddRange adds
                // nothing.
                da.SelectCommand.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                // Fill opens the closed connection itself and closes it again, so no Open call
                // comes before it.
                da.Fill(dt);
                return dt;
            }
        }

        public static int ExecuteSql(string sql, params NpgsqlParameter[] parameters)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(ConnectionString))
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                conn.Open();
                // Returns the number of rows the statement changed, which the B_ classes ignore.
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Fills a model's properties from the columns of the same name (in any case).</summary>
        public static T ToModel<T>(DataRow row) where T : new()
        {
            T model = new T();
            // Each matching value is converted to the property's type, e.g. a bigint 42 becomes
            // int 42; a value out of the target range throws.
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // Properties with no column or a NULL value keep their defaults, and columns with
                // no property are ignored.
                if (row.Table.Columns.Contains(p.Name) && row[p.Name] != DBNull.Value)
                    p.SetValue(model, Convert.ChangeType(row[p.Name], p.PropertyType), null);
            }
            return model;
        }
    }
}
