/*
 * Runs each job through Program.Main with its command-line name and checks the outcome in two
 * ways: by the log4net events caught in a memory appender, and by database rows read back through
 * fresh contexts. Before every test the constructor empties the four tables and makes sure the
 * absences directory exists. Run clears Program's cached service and the appender, so each call
 * behaves as a fresh start and returns only its own events. RunWith changes one loaded app setting
 * for a single run and restores it afterwards. New employees get random numbers, so each row is
 * distinct.
 */
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using Microsoft.EntityFrameworkCore;
using Ralrolio.Evolution.BoundedContext;
using Ralrolio.Evolution.Interoperability.HRPortalEmpleado;
using Ralrolio.Evolution.Laboral.Domain.Entities.Interoperability;
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Ralrolio.Evolution.Interoperability.Tests
{
    /// <summary>
    /// Runs the jobs through Program.Main against the database, the HR system stand-in and the mail
    /// stand-in that the README starts.
    /// </summary>
    public class JobsTests
    {
        /// <summary>
        /// The NIF the HR system accepts; StatusSetsCorrectoOrErrorWithItsReason shows another NIF
        /// ending in Error.
        /// </summary>
        private const string GoodNif = "12345678Z";
        /// <summary>
        /// Static, so every test shares it; Run empties it before each job.
        /// </summary>
        private static readonly MemoryAppender log = new MemoryAppender();

        static JobsTests()
        {
            // Logger configures log4net on first use; the test's appender is added after that.
            Logger.Write(TraceLevel.Off, null, null);
            ((Hierarchy)LogManager.GetRepository()).Root.AddAppender(log);
        }

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with empty tables.
        /// CreateDirectory does nothing when the directory already exists.
        /// </summary>
        public JobsTests()
        {
            using (RalrolioUnitOfWork db = new RalrolioUnitOfWork())
            {
                db.Database.ExecuteSqlRaw("TRUNCATE \"HRInfinityAbsentismo\", \"Absentismo\", \"HRInfinityEnvio\", \"Empleado\"");
            }

            Directory.CreateDirectory(ConfigurationManager.AppSettings["DirectoryPathAbsentismos"]);
        }

        [Fact]
        public void ArgumentsOtherThanOneAreLoggedAsError()
        {
            // The padded source column is part of the rendered message, so these strings must keep
            // its exact width.
            Assert.Contains("ERROR Initialize                | Error in argumnents", Run());
            Assert.Contains("ERROR Initialize                | Error in argumnents", Run("preload", "status"));
        }

        [Fact]
        public void MissingSettingIsLoggedUnderTheJob()
        {
            // Each setting is emptied or pointed at a missing directory for one run only, and the
            // error is logged under that job's name.
            Assert.Contains("ERROR Preload                   | No se ha configurado User o Pwd", RunWith("Pwd", "", "preload"));
            Assert.Contains("ERROR Status                    | No se ha configurado Uri", RunWith("Uri", "", "status"));
            Assert.Contains("No existe DirectoryPathAbsentismos", RunWith("DirectoryPathAbsentismos", "no-existe", "PreloadAbsentismo"));
        }

        [Fact]
        public void PreloadAddsEmployeesWithNoEnvioOrChangedSince()
        {
            Empleado empleado = NewEmpleado(GoodNif);
            Add(empleado, NewEmpleado(GoodNif));
            Assert.Contains("Finalize preload. 2 envios", Run("preload"));
            Assert.Contains("Finalize preload. 0 envios", Run("preload"));

            // Now is later than the FechaCarga stamped by the preloads above, so this employee
            // alone is queued again.
            empleado.FechaModificacion = DateTime.Now;
            Update(empleado);
            Assert.Contains("Finalize preload. 1 envios", Run("preload"));
        }

        [Fact]
        public void SendChangesStoresTheIdsAndStopsWhenRefused()
        {
            Add(NewEmpleado(GoodNif), NewEmpleado(GoodNif));
            Run("preload");

            // The first upload is refused and nothing has been saved yet, so both envios stay
            // Pendiente.
            Assert.Contains("ERROR SendChanges               | The remote server returned an error: (401) Unauthorized.", RunWith("Pwd", "mal", "sendChanges"));
            Assert.All(Envios(), e => Assert.Equal(EstadoEnvio.Pendiente, e.Estado));

            Assert.Contains("Finalize sendChanges. 2 envios", Run("sendChanges"));
            Assert.All(Envios(), e => Assert.Equal(EstadoEnvio.Enviado, e.Estado));
            // Each envio gets its own id from the HR system.
            Assert.Equal(2, Envios().Select(e => e.IdHRInfinity).Distinct().Count());
        }

        [Fact]
        public void StatusSetsCorrectoOrErrorWithItsReason()
        {
            Empleado bueno = NewEmpleado(GoodNif), malo = NewEmpleado("12345678A");
            Add(bueno, malo);
            Run("preload");
            Run("sendChanges");

            Assert.Contains("Finalize status. 1 registros actualizados correctamente", Run("status"));
            Assert.Equal(EstadoEnvio.Correcto, Envios().Single(e => e.EmpleadoId == bueno.Id).Estado);
            HRInfinityEnvio error = Envios().Single(e => e.EmpleadoId == malo.Id);
            Assert.Equal(EstadoEnvio.Error, error.Estado);
            Assert.Equal("Nif incorrecto: 12345678A", error.Mensaje);
        }

        [Fact]
        public void PreloadAbsentismoAddsNewOrChangedAbsences()
        {
            Empleado empleado = NewEmpleado(GoodNif);
            Add(empleado);
            Absentismo absentismo = NewAbsentismo(empleado, new DateTime(2026, 11, 2), null);
            Add(absentismo);
            // The second run adds nothing, because FechaModificacion is not later than the first
            // load.
            Run("PreloadAbsentismo");
            Run("PreloadAbsentismo");
            Assert.Single(Cargas());

            absentismo.FechaModificacion = DateTime.Now;
            Update(absentismo);
            Assert.Contains("Finalize PreloadAbsentismo", Run("PreloadAbsentismo"));
            Assert.Equal(2, Cargas().Length);
        }

        [Fact]
        public void CreateFileAbsentismoFilesEachAbsenceOfAKnownEmployeeOnce()
        {
            // Only the first employee goes through preload and sendChanges; the test expects a
            // code for it and a warning for the other.
            Empleado conocido = NewEmpleado(GoodNif), desconocido = NewEmpleado(GoodNif);
            Add(conocido);
            Run("preload");
            Run("sendChanges");
            Add(desconocido);
            Add(NewAbsentismo(conocido, new DateTime(2026, 11, 2), new DateTime(2026, 11, 10)),
                NewAbsentismo(conocido, new DateTime(2026, 12, 1), null),
                NewAbsentismo(desconocido, new DateTime(2026, 10, 5), null));
            Run("PreloadAbsentismo");

            // A wrong absences password makes the job log an error instead of writing the file.
            Assert.Contains("ERROR createFileAbsentismo      | Usuario o password incorrectos", RunWith("PwdAbsentismos", "mal", "createFileAbsentismo"));

            string result = Run("createFileAbsentismo");
            Assert.Contains("WARN createFileAbsentismo      | Sin COD_BAS para el empleado 01/" + desconocido.Matricula, result);
            // A code line ends in ";company;number", and its first field is the code.
            string codigo = CodigosEmpleados().Single(l => l.EndsWith(";01;" + conocido.Matricula)).Split(';')[0];
            // The lines are in load order, and the open absence ends with an empty field.
            Assert.Equal(new[] { codigo + ";BAJA;02/11/2026;10/11/2026", codigo + ";BAJA;01/12/2026;" }, File.ReadAllLines(PathOf(result)));
            // Only the unknown employee's load stays unfiled.
            Assert.Single(Cargas(), c => c.Fichero == null);

            // Nothing is pending now, but an empty file is still written and its path logged.
            Assert.Empty(File.ReadAllLines(PathOf(Run("createFileAbsentismo"))));
        }

        [Fact]
        public void WebServiceQueryCountsOrListsTheCompanysEmployees()
        {
            Empleado empleado = NewEmpleado(GoodNif);
            Add(empleado);
            Run("preload");
            Run("sendChanges");

            string[] lineas = CodigosEmpleados();
            Assert.Contains(lineas, l => l.EndsWith(";01;" + empleado.Matricula));
            ws_cod_empleadosWSClient ws = new ws_cod_empleadosWSClient();
            // With true the query returns the count as text, which equals the number of lines it
            // lists with false.
            Assert.Equal(lineas.Length.ToString(), ws.ws_cod_empleados_Query("ralrolio", "secreto", "01", true));
            ws.Close();
        }

        [Fact]
        public void LoggerMailsInfoAndErrorEntriesOnly()
        {
            // The unique suffix ties the assertions to this run's entries even if the mail file
            // holds older ones.
            string id = Guid.NewGuid().ToString("N");
            foreach (TraceLevel level in new[] { TraceLevel.Verbose, TraceLevel.Info, TraceLevel.Warning, TraceLevel.Error })
            {
                Logger.Write(level, "Mail", level + id);
            }

            string mails = File.ReadAllText(Path.Combine(Path.GetTempPath(), "interoperability-mail.log"));
            Assert.Contains("Subject: INFO - ralrolio", mails);
            Assert.Contains("Mail                      | Info" + id, mails);
            Assert.Contains("Mail                      | Error" + id, mails);
            Assert.DoesNotContain("Verbose" + id, mails);
            Assert.DoesNotContain("Warning" + id, mails);
        }

        /// <summary>
        /// Starts a job as a new start of the program does, with no unit of work left from the last one.
        /// </summary>
        private static string Run(params string[] args)
        {
            // The field is private, so it is cleared through reflection; the existing summary says
            // why.
            typeof(Program).GetField("hrInfinityService", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            log.Clear();
            Program.Main(args);
            // Each event becomes one "LEVEL message" line, which the assertions search as plain
            // text.
            return string.Join("\n", log.GetEvents().Select(e => e.Level + " " + e.RenderedMessage));
        }

        private static string RunWith(string key, string value, string job)
        {
            // Read before the change so the finally block can put it back even when Run throws.
            string old = ConfigurationManager.AppSettings[key];
            SetSetting(key, value);
            try
            {
                return Run(job);
            }
            finally
            {
                SetSetting(key, old);
            }
        }

        /// <summary>
        /// Mono keeps the configuration it loaded and reloads none of it, so a test changes that copy.
        /// </summary>
        private static void SetSetting(string key, string value)
        {
            // These are private fields of Mono's configuration classes. The key must already
            // exist: for an unknown key the indexer returns null and the assignment throws.
            object configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Configuration config = (Configuration)configSystem.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(configSystem);
            config.AppSettings.Settings[key].Value = value;
        }

        private static string PathOf(string log)
        {
            // Takes the text after the first "Path: " up to the end of that line, so "…Path:
            // dir/a.csv\nINFO …" gives "dir/a.csv".
            return log.Substring(log.IndexOf("Path: ") + "Path: ".Length).Split('\n')[0];
        }

        private static string[] CodigosEmpleados()
        {
            ws_cod_empleadosWSClient ws = new ws_cod_empleadosWSClient();
            string lineas = ws.ws_cod_empleados_Query("ralrolio", "secreto", "01", false);
            ws.Close();
            return lineas.Split('\n');
        }

        private static Empleado NewEmpleado(string nif)
        {
            // The first eight hex digits of a new Guid give each employee its own number; the
            // company is always "01".
            string matricula = Guid.NewGuid().ToString("N").Substring(0, 8);
            return new Empleado { Sociedad = "01", Matricula = matricula, Nif = nif, Nombre = "Empleado " + matricula, FechaModificacion = DateTime.Now };
        }

        private static Absentismo NewAbsentismo(Empleado empleado, DateTime inicio, DateTime? fin)
        {
            // Reads empleado.Id, so the employee must have been saved through Add first, or the id
            // is still zero.
            return new Absentismo { EmpleadoId = empleado.Id, Tipo = "BAJA", FechaInicio = inicio, FechaFin = fin, FechaModificacion = DateTime.Now };
        }

        /// <summary>
        /// A context per call; SaveChanges writes the generated keys back into the passed objects,
        /// which the tests then use.
        /// </summary>
        private static void Add(params object[] rows)
        {
            using (RalrolioUnitOfWork db = new RalrolioUnitOfWork())
            {
                db.AddRange(rows);
                db.SaveChanges();
            }
        }

        private static void Update(object row)
        {
            using (RalrolioUnitOfWork db = new RalrolioUnitOfWork())
            {
                // Update marks every property of the detached row as modified, so the whole row is
                // written, FechaModificacion included.
                db.Update(row);
                db.SaveChanges();
            }
        }

        private static HRInfinityEnvio[] Envios()
        {
            // A fresh context, so the values come from the database and not from the context a job
            // used.
            using (RalrolioUnitOfWork db = new RalrolioUnitOfWork())
            {
                return db.HRInfinityEnvio.ToArray();
            }
        }

        private static HRInfinityAbsentismo[] Cargas()
        {
            using (RalrolioUnitOfWork db = new RalrolioUnitOfWork())
            {
                return db.HRInfinityAbsentismo.ToArray();
            }
        }
    }
}
