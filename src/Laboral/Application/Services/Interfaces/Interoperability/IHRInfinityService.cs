/*
 * Declares the five jobs that queue, send and check employees and queue and file absences for the
 * HR system.
 */
using Ralrolio.Evolution.Laboral.Domain.Entities.Interoperability;
using System.Collections.Generic;

namespace Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Interoperability
{
    public interface IHRInfinityService
    {
        int PreLoad();

        int SendRegisters();

        int StateRegisters();

        void PreLoadAbsentismo();

        string CreateFileAbsentismo(IList<HRBASRalrolio> lstHRBASRalrolio);
    }
}
