namespace Ralrolio.Evolution.Laboral.Domain.Entities.Interoperability
{
    /// <summary>
    /// The HR system's employee code (COD_BAS) of the employee with company PRSOCI and number PRMATR.
    /// </summary>
    public class HRBASRalrolio
    {
        public HRBASRalrolio(string COD_BAS, string PRSOCI, string PRMATR)
        {
            this.COD_BAS = COD_BAS;
            this.PRSOCI = PRSOCI;
            this.PRMATR = PRMATR;
        }

        public string COD_BAS { get; }

        public string PRSOCI { get; }

        public string PRMATR { get; }
    }
}
