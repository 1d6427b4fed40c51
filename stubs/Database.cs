// Stand-in for the host's database access: SQL Server's place is taken by a SQLite file, attached as dbo.
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data;
using System.Data.Common;
using System.Reflection;
using Dapper;
using Microsoft.Data.SqlClient;
using Microsoft.Data.Sqlite;

namespace CYLATRO.Database;

/// <summary>
/// Hands out connections to the database file that the host's setting names.
/// </summary>
public class DbConnectionManager(string databaseFile)
{
    public static DbConnectionManager Current { get; set; } = null!;

    /// <summary>
    /// A closed connection; on opening, the file is attached under the schema name dbo.
    /// </summary>
    public DbConnection GetDbConnection()
    {
        var connection = new SqliteConnection("Data Source=:memory:");
        connection.StateChange += (_, e) =>
        {
            if (e.CurrentState != ConnectionState.Open)
            {
                return;
            }
            using var attach = connection.CreateCommand();
            attach.CommandText = "ATTACH DATABASE @file AS dbo";
            attach.Parameters.AddWithValue("@file", databaseFile);
            attach.ExecuteNonQuery();
        };
        return connection;
    }
}

public static class DbConnectionExtensions
{
    private static readonly ConcurrentDictionary<Type, bool> MappedTypes = new();

    /// <summary>
    /// Fills the properties of T from the columns named in their [Column] attributes. The map is set
    /// once per type, since setting it again drops the reader that Dapper built for it.
    /// </summary>
    public static IEnumerable<T> Query<T>(this IDbConnection connection, string sql)
    {
        if (MappedTypes.TryAdd(typeof(T), true))
        {
            SqlMapper.SetTypeMap(typeof(T), new CustomPropertyTypeMap(typeof(T), (type, column) =>
                type.GetProperties().FirstOrDefault(property =>
                    string.Equals(property.GetCustomAttribute<ColumnAttribute>()?.Name, column, StringComparison.OrdinalIgnoreCase))));
        }
        return SqlMapper.Query<T>(connection, sql);
    }

    public static int ExecuteNonQuery(this IDbConnection connection, string sql, IEnumerable<SqlParameter> parameters)
    {
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        foreach (var parameter in parameters)
        {
            var passed = command.CreateParameter();
            passed.ParameterName = parameter.ParameterName;
            passed.Value = parameter.Value;
            command.Parameters.Add(passed);
        }
        return command.ExecuteNonQuery();
    }
}
