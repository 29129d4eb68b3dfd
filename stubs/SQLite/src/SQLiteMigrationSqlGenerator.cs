// Stand-in for SQL Server: writes EF6 migrations (automatic ones included) as SQLite SQL.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Dalrilin.Stubs.SQLite
{
    /// <summary>
    /// Turns migration operations into SQLite statements. Schemas ("dbo.") are dropped: a SQLite
    /// file has one. SQLite can't add or drop a foreign key or change a column of an existing
    /// table, so a foreign key is declared in the CREATE TABLE of the same migration or left out,
    /// and a column change is left out.
    /// </summary>
    public class SQLiteMigrationSqlGenerator : MigrationSqlGenerator
    {
        private readonly DbProviderServices providerServices;

        public SQLiteMigrationSqlGenerator(DbProviderServices providerServices)
        {
            this.providerServices = providerServices;
        }

        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            ProviderManifest = providerServices.GetProviderManifest(providerManifestToken);
            var operations = migrationOperations.ToList();
            var createdTables = new HashSet<string>(operations.OfType<CreateTableOperation>().Select(o => o.Name));
            var foreignKeys = operations.OfType<AddForeignKeyOperation>()
                .Where(o => createdTables.Contains(o.DependentTable))
                .ToList();

            var statements = new List<MigrationStatement>();
            foreach (var operation in operations)
            {
                foreach (var sql in Generate(operation, foreignKeys))
                {
                    statements.Add(new MigrationStatement
                    {
                        Sql = sql,
                        SuppressTransaction = (operation as SqlOperation)?.SuppressTransaction ?? false
                    });
                }
            }
            return statements;
        }

        private IEnumerable<string> Generate(MigrationOperation operation, IList<AddForeignKeyOperation> foreignKeys)
        {
            if (operation is CreateTableOperation createTable)
            {
                return new[] { CreateTable(createTable, foreignKeys.Where(fk => fk.DependentTable == createTable.Name)) };
            }
            if (operation is CreateIndexOperation createIndex)
            {
                return new[]
                {
                    string.Format("CREATE {0}INDEX {1} ON {2} ({3})",
                        createIndex.IsUnique ? "UNIQUE " : "",
                        Quote(IndexName(createIndex.Table, createIndex.Name)),
                        Quote(TableName(createIndex.Table)),
                        string.Join(", ", createIndex.Columns.Select(Quote)))
                };
            }
            if (operation is DropIndexOperation dropIndex)
            {
                return new[] { "DROP INDEX IF EXISTS " + Quote(IndexName(dropIndex.Table, dropIndex.Name)) };
            }
            if (operation is AddColumnOperation addColumn)
            {
                return new[] { "ALTER TABLE " + Quote(TableName(addColumn.Table)) + " ADD COLUMN " + Column(addColumn.Column, true) };
            }
            if (operation is DropColumnOperation dropColumn)
            {
                return new[] { "ALTER TABLE " + Quote(TableName(dropColumn.Table)) + " DROP COLUMN " + Quote(dropColumn.Name) };
            }
            if (operation is DropTableOperation dropTable)
            {
                return new[] { "DROP TABLE " + Quote(TableName(dropTable.Name)) };
            }
            if (operation is HistoryOperation history)
            {
                return history.CommandTrees.Select(HistoryStatement).ToList();
            }
            if (operation is SqlOperation sqlOperation)
            {
                return new[] { sqlOperation.Sql };
            }
            if (operation is AddForeignKeyOperation || operation is DropForeignKeyOperation
                || operation is AlterColumnOperation || operation is AddPrimaryKeyOperation
                || operation is DropPrimaryKeyOperation || operation is MoveTableOperation)
            {
                // SQLite can't change the constraints or columns of an existing table in place;
                // a foreign key of a new table is already in its CREATE TABLE.
                return new string[0];
            }
            throw new NotSupportedException("The SQLite stand-in can't migrate " + operation.GetType().Name + ".");
        }

        private string CreateTable(CreateTableOperation operation, IEnumerable<AddForeignKeyOperation> foreignKeys)
        {
            var keyColumns = operation.PrimaryKey?.Columns ?? new List<string>();
            var lines = new List<string>();
            var inlineKey = false;
            foreach (var column in operation.Columns)
            {
                if (column.IsIdentity && keyColumns.Count == 1 && keyColumns[0] == column.Name && IsInteger(column.Type))
                {
                    // Only an INTEGER PRIMARY KEY column is filled by SQLite on insert.
                    lines.Add(Quote(column.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT");
                    inlineKey = true;
                }
                else
                {
                    lines.Add(Column(column, false));
                }
            }
            if (keyColumns.Count > 0 && !inlineKey)
            {
                lines.Add("PRIMARY KEY (" + string.Join(", ", keyColumns.Select(Quote)) + ")");
            }
            foreach (var foreignKey in foreignKeys)
            {
                lines.Add(string.Format("FOREIGN KEY ({0}) REFERENCES {1} ({2}){3}",
                    string.Join(", ", foreignKey.DependentColumns.Select(Quote)),
                    Quote(TableName(foreignKey.PrincipalTable)),
                    string.Join(", ", foreignKey.PrincipalColumns.Select(Quote)),
                    foreignKey.CascadeDelete ? " ON DELETE CASCADE" : ""));
            }
            return "CREATE TABLE " + Quote(TableName(operation.Name)) + " (\n    " + string.Join(",\n    ", lines) + "\n)";
        }

        /// <summary>
        /// A column definition. A NOT NULL column added to an existing table needs a default for
        /// the rows already there: the CLR default of its type, as SQL Server's migrations do.
        /// </summary>
        private string Column(ColumnModel column, bool addedToExistingTable)
        {
            var sql = new StringBuilder(Quote(column.Name)).Append(' ').Append(ColumnType(column));
            var notNull = column.IsNullable == false;
            if (notNull)
            {
                sql.Append(" NOT NULL");
            }
            if (column.DefaultValue != null)
            {
                sql.Append(" DEFAULT ").Append(Literal(column.DefaultValue));
            }
            else if (!string.IsNullOrWhiteSpace(column.DefaultValueSql))
            {
                sql.Append(" DEFAULT (").Append(column.DefaultValueSql).Append(')');
            }
            else if (notNull && addedToExistingTable)
            {
                sql.Append(" DEFAULT ").Append(Literal(column.ClrDefaultValue));
            }
            return sql.ToString();
        }

        /// <summary>
        /// The store type of the SQLite EF6 provider (its reader reads values by these names),
        /// with the length or precision the model gives.
        /// </summary>
        private string ColumnType(ColumnModel column)
        {
            var storeType = string.IsNullOrWhiteSpace(column.StoreType)
                ? ProviderManifest.GetStoreType(column.TypeUsage).EdmType.Name
                : column.StoreType;
            if (column.Type == PrimitiveTypeKind.Decimal && column.Precision != null)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}({1},{2})", storeType, column.Precision, column.Scale ?? 0);
            }
            if ((column.Type == PrimitiveTypeKind.String || column.Type == PrimitiveTypeKind.Binary) && column.MaxLength < int.MaxValue)
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}({1})", storeType, column.MaxLength);
            }
            return storeType;
        }

        /// <summary>
        /// A history row insert or delete as SQL, with the provider's parameters written as
        /// literals (a migration statement is SQL text only).
        /// </summary>
        private string HistoryStatement(System.Data.Entity.Core.Common.CommandTrees.DbModificationCommandTree commandTree)
        {
            using (var command = providerServices.CreateCommandDefinition(ProviderManifest, commandTree).CreateCommand())
            {
                var values = command.Parameters.Cast<DbParameter>()
                    .ToDictionary(p => p.ParameterName.TrimStart('@', ':', '$'), p => p.Value);
                return Regex.Replace(command.CommandText, @"[@:$](\w+)",
                    m => values.TryGetValue(m.Groups[1].Value, out var value) ? Literal(value) : m.Value);
            }
        }

        private static string Literal(object value)
        {
            if (value == null || value == DBNull.Value)
            {
                return "NULL";
            }
            if (value is string text)
            {
                return "'" + text.Replace("'", "''") + "'";
            }
            if (value is byte[] bytes)
            {
                return "X'" + BitConverter.ToString(bytes).Replace("-", "") + "'";
            }
            if (value is bool flag)
            {
                return flag ? "1" : "0";
            }
            if (value is DateTime time)
            {
                return "'" + time.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
            }
            if (value is Guid guid)
            {
                return Literal(guid.ToByteArray());
            }
            if (value is IFormattable number)
            {
                return number.ToString(null, CultureInfo.InvariantCulture);
            }
            return Literal(value.ToString());
        }

        private static bool IsInteger(PrimitiveTypeKind type)
        {
            return type == PrimitiveTypeKind.Int64 || type == PrimitiveTypeKind.Int32
                || type == PrimitiveTypeKind.Int16 || type == PrimitiveTypeKind.Byte;
        }

        private static string TableName(string name)
        {
            return name.Substring(name.IndexOf('.') + 1);
        }

        /// <summary>
        /// Index names are per table on SQL Server but per database on SQLite.
        /// </summary>
        private static string IndexName(string table, string name)
        {
            return TableName(table) + "_" + name;
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
