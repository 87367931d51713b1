using System;

namespace Ralrolio.Evolution.Laboral.Domain.Entities.Interoperability
{
    /// <summary>
    /// An absence to be filed for the HR system; Fichero is null while it is pending.
    /// </summary>
    public class HRInfinityAbsentismo
    {
        public int Id { get; set; }

        public int AbsentismoId { get; set; }

        public DateTime FechaCarga { get; set; }

        public string Fichero { get; set; }
    }
}
