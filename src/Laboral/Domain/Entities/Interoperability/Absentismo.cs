using System;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Interoperability
{
    /// <summary>
    /// An absence of the HR database; read only. FechaFin is null while the absence is open.
    /// </summary>
    public class Absentismo
    {
        public int Id { get; set; }

        public int EmpleadoId { get; set; }

        public string Tipo { get; set; }

        public DateTime FechaInicio { get; set; }

        public DateTime? FechaFin { get; set; }

        public DateTime FechaModificacion { get; set; }
    }
}
