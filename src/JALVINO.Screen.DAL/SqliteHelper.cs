/*
 * Runs SQL against the SQLite database named by Config.Current.ConnectionString, so that value
 * must be set before the first call. Each call opens a fresh connection and disposes it when it
 * ends. Arguments are bound by position as @p0, @p1 and so on, and Query copies every result set
 * of a multi-statement text into its own DataTable.
 */
using Microsoft.Data.Sqlite;
using System;
using System.Data;

namespace JALVINO.Screen.DAL
{
    /// <summary>
    /// SQLite数据访问，SQL参数依次为 @p0、@p1……
    /// </summary>
    public static class SqliteHelper
    {
        /// <summary>
        /// 执行查询，每条SELECT返回一个表
        /// </summary>
        public static DataSet Query(string sql, params object[] args)
        {
            DataSet ds = new DataSet();
            using (SqliteConnection conn = new SqliteConnection(Config.Current.ConnectionString))
            using (SqliteDataReader reader = CreateCommand(conn, sql, args).ExecuteReader())
            {
                do
                {
                    // Columns are typed object, so each cell keeps the value SQLite returned, with
                    // DBNull for NULL.
                    DataTable dt = ds.Tables.Add();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        dt.Columns.Add(reader.GetName(i), typeof(object));
                    }
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        dt.Rows.Add(values);
                    }
                }
                while (reader.NextResult());
            }
            return ds;
        }

        /// <summary>
        /// 执行增删改，返回影响行数
        /// </summary>
        public static int Execute(string sql, params object[] args)
        {
            using (SqliteConnection conn = new SqliteConnection(Config.Current.ConnectionString))
            {
                return CreateCommand(conn, sql, args).ExecuteNonQuery();
            }
        }

        private static SqliteCommand CreateCommand(SqliteConnection conn, string sql, object[] args)
        {
            // Opens the connection it is given, so callers pass an unopened one and dispose it
            // themselves.
            conn.Open();
            SqliteCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            for (int i = 0; i < args.Length; i++)
            {
                // A null argument is bound as DBNull.Value, which SQLite reads as NULL.
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            }
            return cmd;
        }
    }
}
