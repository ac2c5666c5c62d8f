/*
 * Runs each ETL step as a single PostgreSQL statement over a new connection built from the
 * DASHBOARD_CONNECTION environment variable. Scaffolding has to come first, because staging reads
 * and writes the tables it creates.
 */
using System;
using Npgsql;

namespace SyriRio.Dashboard.Core {
    public class EtlRepository {
        private readonly string _tableName;
        private readonly string _transformName;

        public EtlRepository(string tableName, string transformName) {
            _tableName = tableName;
            _transformName = transformName;
        }

        public void CreateScaffoldingIfNotExists(string table, bool force) {
            if (force) {
                Execute($"DROP TABLE IF EXISTS {table}, {table}Stage");
            }
            // WITH NO DATA copies only the source table's columns, so the target and Stage tables
            // match the source row shape.
            Execute($"CREATE TABLE IF NOT EXISTS {table} AS TABLE {_tableName} WITH NO DATA; CREATE TABLE IF NOT EXISTS {table}Stage AS TABLE {_tableName} WITH NO DATA");
        }

        public void StageSource(string table) {
            // EXCEPT keeps only source rows that have no identical target row; for example, 10
            // source rows with 7 already loaded stage 3.
            Execute($"TRUNCATE {table}Stage; INSERT INTO {table}Stage SELECT * FROM {_tableName} EXCEPT SELECT * FROM {table}");
        }

        public int Process(int batchSize) {
            return (int)Execute($"SELECT {_transformName}({batchSize})");
        }

        private object Execute(string sql) {
            using (var connection = new NpgsqlConnection(Environment.GetEnvironmentVariable("DASHBOARD_CONNECTION"))) {
                connection.Open();
                using (var command = new NpgsqlCommand(sql, connection)) {
                    return command.ExecuteScalar();
                }
            }
        }
    }
}
