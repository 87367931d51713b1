using Microsoft.EntityFrameworkCore;

namespace Ralrolio.Core.Infraestructure.Data
{
    /// <summary>
    /// Gives the services the tables of a unit of work and saves its changes.
    /// </summary>
    public class EFRepositoryFactory
    {
        private readonly DbContext unitOfWork;

        public EFRepositoryFactory(DbContext unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        public DbSet<T> GetRepository<T>() where T : class
        {
            return unitOfWork.Set<T>();
        }

        public void SaveChanges()
        {
            unitOfWork.SaveChanges();
        }
    }
}
