/*
 * Checks a freshly created database against the Entity Framework model. Every mapped table and
 * column must exist in SQLite. A row of every entity set on AppDbContext must also survive a save
 * and a read through a second context on the same file. Both tests rely on DataTestBase, which
 * gives each test its own database file and context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using SOLVORO.Mobile.Data;
using SOLVORO.Mobile.Data.Entity;
using Xunit;

namespace SOLVORO.Mobile.Tests.Data
{
    public class SchemaTests : DataTestBase
    {
        [Fact]
        public void FreshDatabaseHoldsEveryTableAndColumnOfTheModel()
        {
            var connection = _context.Database.GetDbConnection();
            connection.Open();
            var missing = new List<string>();
            foreach (var entityType in _context.Model.GetEntityTypes())
            {
                var table = entityType.GetTableName();
                var columns = new HashSet<string>();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT name FROM pragma_table_info($table)";
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "$table";
                    parameter.Value = table;
                    command.Parameters.Add(parameter);
                    using var reader = command.ExecuteReader();
                    while (reader.Read())
                        columns.Add(reader.GetString(0));
                }
                // No columns means the whole table is missing, so it is reported once by name.
                // Otherwise each model column absent from the table is reported as 'table.column'.
                if (columns.Count == 0)
                    missing.Add(table);
                else
                    missing.AddRange(entityType.GetProperties().Select(p => p.GetColumnName())
                        .Where(c => !columns.Contains(c)).Select(c => table + "." + c));
            }
            // Gaps are collected before asserting, so one failure lists every missing table and
            // column together.
            Assert.Empty(missing);
        }

        [Fact]
        public void RowsOfEveryDbSetSaveAndReadBack()
        {
            // Every DbSet<T> property is found by reflection, so a newly added set is covered
            // without changing the test.
            var sets = typeof(AppDbContext).GetProperties()
                .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>))
                .Select(p => p.PropertyType.GetGenericArguments()[0]).ToList();
            var saved = new Dictionary<Type, int>();
            foreach (var type in sets)
            {
                // Each entity type must derive from BaseEntity and have a public parameterless
                // constructor, or CreateInstance or the cast throws.
                var entity = (BaseEntity)Activator.CreateInstance(type);
                entity.ExternalReference = "ref-" + type.Name;
                entity.CreatedDate = new DateTime(2024, 5, 1, 10, 30, 0);
                _context.Add(entity);
                // Saving after each add lets the key generated for that row be read back from Id.
                _context.SaveChanges();
                saved[type] = entity.Id;
            }

            // Find checks the context's tracked entities before querying. A second context on the
            // same file makes it read from the database.
            using var reopened = new AppDbContext(_path);
            foreach (var type in sets)
            {
                var row = (BaseEntity)reopened.Find(type, saved[type]);
                Assert.NotNull(row);
                Assert.Equal("ref-" + type.Name, row.ExternalReference);
                // The time is compared exactly, so a stored value that lost its minutes or seconds
                // fails here.
                Assert.Equal(new DateTime(2024, 5, 1, 10, 30, 0), row.CreatedDate);
            }
        }
    }
}
