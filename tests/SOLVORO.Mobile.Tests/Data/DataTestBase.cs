using System;
using System.IO;
using SOLVORO.Mobile.Data;

namespace SOLVORO.Mobile.Tests.Data
{
    /// <summary>
    /// Gives each test a fresh database file, created and migrated through AppDbContext.Create.
    /// </summary>
    public abstract class DataTestBase : IDisposable
    {
        protected readonly string _path = Path.Combine(Path.GetTempPath(), "solvoro-data-" + Guid.NewGuid() + ".db");
        protected readonly AppDbContext _context;

        protected DataTestBase()
        {
            _context = AppDbContext.Create(_path);
        }

        public void Dispose()
        {
            _context.Dispose();
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            File.Delete(_path);
        }
    }
}
