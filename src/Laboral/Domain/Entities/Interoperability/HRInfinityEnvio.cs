using System;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Interoperability
{
    public enum EstadoEnvio
    {
        Pendiente,
        Enviado,
        Correcto,
        Error
    }

    /// <summary>
    /// One register of an employee for the HR system.
    /// </summary>
    public class HRInfinityEnvio
    {
        public int Id { get; set; }

        public int EmpleadoId { get; set; }

        public DateTime FechaCarga { get; set; }

        public EstadoEnvio Estado { get; set; }

        public string IdHRInfinity { get; set; }

        public string Mensaje { get; set; }
    }
}
