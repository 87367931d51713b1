using Microsoft.EntityFrameworkCore;
using Ralrolio.Evolution.Laboral.Domain.Entities.Interoperability;
using System.Configuration;

namespace Ralrolio.Evolution.BoundedContext
{
    /// <summary>
    /// The HR database (PostgreSQL), at App.config's connection string "RalrolioUnitOfWork";
    /// its tables are those of schema.sql.
    /// </summary>
    public class RalrolioUnitOfWork : DbContext
    {
        public DbSet<Empleado> Empleado { get; set; }

        public DbSet<HRInfinityEnvio> HRInfinityEnvio { get; set; }

        public DbSet<Absentismo> Absentismo { get; set; }

        public DbSet<HRInfinityAbsentismo> HRInfinityAbsentismo { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["RalrolioUnitOfWork"].ConnectionString);
        }
    }
}
