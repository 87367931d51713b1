using System;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Interoperability
{
    /// <summary>
    /// An employee of the HR database; the jobs read it and never write it.
    /// </summary>
    public class Empleado
    {
        public int Id { get; set; }

        public string Sociedad { get; set; }

        public string Matricula { get; set; }

        public string Nif { get; set; }

        public string Nombre { get; set; }

        public DateTime FechaModificacion { get; set; }
    }
}
