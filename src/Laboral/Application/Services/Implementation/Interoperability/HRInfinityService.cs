/*
 * Queues rows of the HR database for the HR system and carries them through it. PreLoad adds a
 * Pendiente envio for each employee that is new or changed since its newest envio. SendRegisters
 * posts each pending employee and keeps the returned id, and StateRegisters turns those ids into
 * Correcto or Error. PreLoadAbsentismo and CreateFileAbsentismo do the same for absences, where a
 * null Fichero marks a load not yet written to a file. All methods share the unit of work behind
 * repositoryFactory, and each job only finds the rows left by the one before it.
 */
using Microsoft.EntityFrameworkCore;
using Ralrolio.Core.Infraestructure.Data;
using Ralrolio.Evolution.Interoperability;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Interoperability;
using Ralrolio.Evolution.Laboral.Domain.Entities.Interoperability;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Ralrolio.Evolution.Laboral.Application.Services.Implementation.Interoperability
{
    /// <summary>
    /// Moves employees and absences of the HR database to the HR system, which is reached at
    /// Program.Uri with Program.User and Program.Pwd.
    /// </summary>
    public class HRInfinityService : IHRInfinityService
    {
        /// <summary>
        /// Day, month and four-digit year, written with the invariant culture so the separator is a
        /// slash whatever the machine's culture.
        /// </summary>
        private const string DateFormat = "dd/MM/yyyy";

        private readonly EFRepositoryFactory repositoryFactory;

        public HRInfinityService(EFRepositoryFactory repositoryFactory)
        {
            this.repositoryFactory = repositoryFactory;
        }

        /// <summary>
        /// Loads each employee's modification time and, for each employee, the newest FechaCarga of
        /// its envios, both into memory. Modificados then picks the ids to queue. FechaCarga is set
        /// to now, so an employee is not queued again until its FechaModificacion passes that
        /// moment.
        /// </summary>
        public int PreLoad()
        {
            DbSet<HRInfinityEnvio> envios = repositoryFactory.GetRepository<HRInfinityEnvio>();
            List<int> empleados = Modificados(
                repositoryFactory.GetRepository<Empleado>().ToDictionary(e => e.Id, e => e.FechaModificacion),
                envios.GroupBy(h => h.EmpleadoId).Select(g => new { g.Key, FechaCarga = g.Max(h => h.FechaCarga) }).ToDictionary(c => c.Key, c => c.FechaCarga));

            foreach (int empleadoId in empleados)
            {
                envios.Add(new HRInfinityEnvio { EmpleadoId = empleadoId, FechaCarga = DateTime.Now, Estado = EstadoEnvio.Pendiente });
            }

            repositoryFactory.SaveChanges();
            return empleados.Count;
        }

        /// <summary>
        /// Works through the oldest loads first, with Id breaking ties. Each envio is saved as soon
        /// as its upload succeeds, so when an upload throws (a 401, say), earlier envios stay
        /// Enviado and the rest stay Pendiente for the next run.
        /// </summary>
        public int SendRegisters()
        {
            List<HRInfinityEnvio> pendientes = repositoryFactory.GetRepository<HRInfinityEnvio>()
                .Where(h => h.Estado == EstadoEnvio.Pendiente).OrderBy(h => h.FechaCarga).ThenBy(h => h.Id).ToList();

            using (WebClient client = NewWebClient())
            {
                foreach (HRInfinityEnvio envio in pendientes)
                {
                    Empleado empleado = repositoryFactory.GetRepository<Empleado>().Find(envio.EmpleadoId);
                    NameValueCollection registro = new NameValueCollection
                    {
                        { "Sociedad", empleado.Sociedad },
                        { "Matricula", empleado.Matricula },
                        { "Nif", empleado.Nif },
                        { "Nombre", empleado.Nombre }
                    };

                    // UploadValues posts the four fields as a form and returns the response body;
                    // decoded as UTF-8, that body is the id StateRegisters later appends to
                    // Program.Uri.
                    envio.IdHRInfinity = Encoding.UTF8.GetString(client.UploadValues(Program.Uri, registro));
                    envio.Estado = EstadoEnvio.Enviado;
                    repositoryFactory.SaveChanges();
                }
            }

            return pendientes.Count;
        }

        /// <summary>
        /// "OK" makes an envio Correcto and counts it. "ERROR Nif incorrecto: X" makes it Error
        /// with Mensaje "Nif incorrecto: X". Any other answer leaves it Enviado, to be asked again.
        /// Changes are saved once at the end, so an exception inside the loop saves none of them.
        /// </summary>
        public int StateRegisters()
        {
            int correctos = 0;
            using (WebClient client = NewWebClient())
            {
                foreach (HRInfinityEnvio envio in repositoryFactory.GetRepository<HRInfinityEnvio>().Where(h => h.Estado == EstadoEnvio.Enviado).ToList())
                {
                    string estado = client.DownloadString(Program.Uri + "/" + envio.IdHRInfinity);
                    if (estado == "OK")
                    {
                        envio.Estado = EstadoEnvio.Correcto;
                        correctos++;
                    }
                    else if (estado.StartsWith("ERROR "))
                    {
                        envio.Estado = EstadoEnvio.Error;
                        envio.Mensaje = estado.Substring("ERROR ".Length);
                    }
                }
            }

            repositoryFactory.SaveChanges();
            return correctos;
        }

        public void PreLoadAbsentismo()
        {
            DbSet<HRInfinityAbsentismo> cargas = repositoryFactory.GetRepository<HRInfinityAbsentismo>();
            List<int> absentismos = Modificados(
                repositoryFactory.GetRepository<Absentismo>().ToDictionary(a => a.Id, a => a.FechaModificacion),
                cargas.GroupBy(h => h.AbsentismoId).Select(g => new { g.Key, FechaCarga = g.Max(h => h.FechaCarga) }).ToDictionary(c => c.Key, c => c.FechaCarga));

            foreach (int absentismoId in absentismos)
            {
                cargas.Add(new HRInfinityAbsentismo { AbsentismoId = absentismoId, FechaCarga = DateTime.Now });
            }

            repositoryFactory.SaveChanges();
        }

        /// <summary>
        /// Writes one line per unfiled load, in load Id order, and stamps each written load with
        /// the file name, which is built from the current time to the second. A load whose employee
        /// has no code matching on Sociedad and Matricula is only logged and keeps its null
        /// Fichero, so the next call tries it again.
        /// </summary>
        public string CreateFileAbsentismo(IList<HRBASRalrolio> lstHRBASRalrolio)
        {
            string fichero = "Absentismos_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".csv";
            var pendientes = from h in repositoryFactory.GetRepository<HRInfinityAbsentismo>()
                             join a in repositoryFactory.GetRepository<Absentismo>() on h.AbsentismoId equals a.Id
                             join e in repositoryFactory.GetRepository<Empleado>() on a.EmpleadoId equals e.Id
                             where h.Fichero == null
                             orderby h.Id
                             select new { Carga = h, Absentismo = a, Empleado = e };
            List<string> lineas = new List<string>();

            foreach (var pendiente in pendientes.ToList())
            {
                HRBASRalrolio codigo = lstHRBASRalrolio.FirstOrDefault(c => c.PRSOCI == pendiente.Empleado.Sociedad && c.PRMATR == pendiente.Empleado.Matricula);
                if (codigo == null)
                {
                    Logger.Write(TraceLevel.Warning, "createFileAbsentismo", "Sin COD_BAS para el empleado " + pendiente.Empleado.Sociedad + "/" + pendiente.Empleado.Matricula);
                    continue;
                }

                // The fields are code;type;start;end. string.Join writes a null as empty, so an
                // open absence ends in a bare semicolon.
                lineas.Add(string.Join(";", codigo.COD_BAS, pendiente.Absentismo.Tipo,
                    pendiente.Absentismo.FechaInicio.ToString(DateFormat, CultureInfo.InvariantCulture),
                    pendiente.Absentismo.FechaFin?.ToString(DateFormat, CultureInfo.InvariantCulture)));
                pendiente.Carga.Fichero = fichero;
            }

            string path = Path.GetFullPath(Path.Combine(Program.DirectoryPathAbsentismos, fichero));
            // The file is written even when it has no lines. Because it is written before the
            // save, a failed write leaves every load unstamped.
            File.WriteAllLines(path, lineas);
            repositoryFactory.SaveChanges();
            return path;
        }

        /// <summary>
        /// Ids of the rows that have no load yet, or that were modified after their newest load.
        /// </summary>
        private static List<int> Modificados(Dictionary<int, DateTime> modificaciones, Dictionary<int, DateTime> ultimasCargas)
        {
            // Modifications {1: 10:00, 2: 10:00, 3: 10:00} against loads {2: 09:00, 3: 11:00} give
            // [1, 2]. The comparison is strict, so a load at the same instant counts as current;
            // ids found only in ultimasCargas are ignored.
            return modificaciones.Where(m => !ultimasCargas.TryGetValue(m.Key, out DateTime carga) || m.Value > carga).Select(m => m.Key).ToList();
        }

        private static WebClient NewWebClient()
        {
            return new WebClient { Credentials = new NetworkCredential(Program.User, Program.Pwd), Encoding = Encoding.UTF8 };
        }
    }
}
