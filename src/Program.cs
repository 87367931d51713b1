/*
 * Runs one batch job chosen by a single command-line argument. Main first copies the app settings
 * into static properties, then dispatches to a branch that checks the settings it needs and calls
 * the shared HRInfinityService. The createFileAbsentismo branch also reads employee code records
 * from the SOAP client and hands them to the service to write a file. Every failure is caught and
 * sent to Logger rather than rethrown, so the process ends normally even when a job fails.
 */
using Ralrolio.Core.Infraestructure.Data;
using Ralrolio.Core.Infraestructure.Utils;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;
using Ralrolio.Evolution.Interoperability.HRPortalEmpleado;
using Ralrolio.Evolution.BoundedContext;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Interoperability;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Interoperability;
using Ralrolio.Evolution.Laboral.Domain.Entities.Interoperability;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Configuration;

namespace Ralrolio.Evolution.Interoperability
{

    public class Program
    {

        /// <summary>
        /// Backing field for the lazily built service; it stays null until the property below is
        /// first read.
        /// </summary>
        private static IHRInfinityService hrInfinityService;
        public static IHRInfinityService HRInfinityService
        {
            get
            {
                // The service and its unit of work are built on first use and then reused by every
                // later call in the run.
                if (hrInfinityService == null)
                {
                    hrInfinityService = new HRInfinityService(new EFRepositoryFactory(new RalrolioUnitOfWork()));
                }

                return hrInfinityService;
            }
        }

        /// <summary>
        /// These static settings are filled by Main and read by Logger, so they must be set before
        /// any Info or Error log can email its message.
        /// </summary>
        public static string User { get; set; }

        public static string Pwd { get; set; }

        public static string ToEmail { get; set; }

        public static string Uri { get; set; }

        public static string DirectoryPathAbsentismos { get; set; }

        public static string UserAbsentismos { get; set; }

        public static string PwdAbsentismos { get; set; }

        public static string CompanyAbsentismos { get; set; }

        public static void Main(string[] args)
        {
            try
            {
                // Missing keys come back as null; nothing here rejects them, and each branch's
                // validation method checks only the values that branch uses.
                User = ConfigurationManager.AppSettings["User"];
                Pwd = ConfigurationManager.AppSettings["Pwd"];
                ToEmail = ConfigurationManager.AppSettings["ToEmail"];
                Uri = ConfigurationManager.AppSettings["Uri"];
                DirectoryPathAbsentismos = ConfigurationManager.AppSettings["DirectoryPathAbsentismos"];
                UserAbsentismos = ConfigurationManager.AppSettings["UserAbsentismos"];
                PwdAbsentismos = ConfigurationManager.AppSettings["PwdAbsentismos"];
                CompanyAbsentismos = ConfigurationManager.AppSettings["CompanyAbsentismos"];
                // Exactly one argument is required, and the comparisons below are case-sensitive,
                // so a single unknown word matches no branch and the run ends without any log
                // entry.
                if (args != null && args.Length == 1)
                {
                    if (args[0] == "preload")
                    {
                        try
                        {
                            // The validation throws on the first missing setting, so the catch
                            // below logs which one it was and the service is never called.
                            ValidationHRInfinitySync();

                            Logger.Write(TraceLevel.Info, "Preload", "Initialize preload");

                            // The count is returned by the service and only reported in the
                            // closing log line.
                            int envios = HRInfinityService.PreLoad();

                            Logger.Write(TraceLevel.Info, "Preload", "Finalize preload. " + envios + " envios");
                        }
                        catch (Exception ex)
                        {

                            Logger.Write(TraceLevel.Error, "Preload", ex.Message);
                        }


                    }
                    else if (args[0] == "status")
                    {
                        try
                        {
                            ValidationHRInfinitySync();

                            Logger.Write(TraceLevel.Info, "Status", "Initialize status");

                            // The returned number is logged as the count of records updated
                            // correctly.
                            int result = HRInfinityService.StateRegisters();


                            Logger.Write(TraceLevel.Info, "Status", "Finalize status. " + result + " registros actualizados correctamente");
                        }
                        catch (Exception ex)
                        {
                            Logger.Write(TraceLevel.Error, "Status", ex.Message);
                        }


                    }
                    else if (args[0] == "sendChanges")
                    {
                        try
                        {
                            ValidationHRInfinitySync();

                            Logger.Write(TraceLevel.Info, "SendChanges", "Initialize sendChanges");

                            int result = HRInfinityService.SendRegisters();


                            Logger.Write(TraceLevel.Info, "SendChanges", "Finalize sendChanges. " + result + " envios");
                        }
                        catch (Exception ex)
                        {
                            Logger.Write(TraceLevel.Error, "SendChanges", ex.Message);
                        }


                    }
                    else if (args[0] == "PreloadAbsentismo")
                    {
                        try
                        {
                            // This branch uses the absentee settings, not User, Pwd, ToEmail or
                            // Uri, so it can run with the sync settings left empty.
                            ValidationHRInfinityAbsentismo();

                            Logger.Write(TraceLevel.Info, "PreloadAbsentismo", "Initialize PreloadAbsentismo");

                            HRInfinityService.PreLoadAbsentismo();

                            Logger.Write(TraceLevel.Info, "PreloadAbsentismo", "Finalize PreloadAbsentismo");
                        }
                        catch (Exception ex)
                        {

                            Logger.Write(TraceLevel.Error, "PreloadAbsentismo", ex.Message);
                        }


                    }
                    else if (args[0] == "createFileAbsentismo")
                    {
                        // The client is declared outside the try so the catch can abort it; it is
                        // still null if validation throws first.
                        ws_cod_empleadosWSClient ws = null;

                        try
                        {
                            ValidationHRInfinityAbsentismo();

                            // The parameterless constructor takes its endpoint from the
                            // application configuration file.
                            ws = new ws_cod_empleadosWSClient();

                            // Returns the Records list from the response body. If the response has
                            // no Records, the loop below throws and the catch path runs.
                            var records = ws.ws_cod_empleados_TabularQuery(UserAbsentismos, PwdAbsentismos, CompanyAbsentismos);

                            IList<HRBASRalrolio> lstHRBASRalrolio = new List<HRBASRalrolio>();


                            foreach (ws_cod_empleados_TabularQueryResponseStructure record in records)
                            {
                                // Each record's COD_BAS, PRSOCI and PRMATR are passed positionally to
                                // the constructor; keep this order if either side changes.
                                lstHRBASRalrolio.Add(new HRBASRalrolio(record.COD_BAS, record.PRSOCI, record.PRMATR));
                            }

                            Logger.Write(TraceLevel.Info, "createFileAbsentismo", "Initialize createFileAbsentismo");

                            // The service is given the full list and returns the path of the file
                            // it wrote, which is logged next.
                            string path = HRInfinityService.CreateFileAbsentismo(lstHRBASRalrolio);

                            Logger.Write(TraceLevel.Info, "createFileAbsentismo", "Finalize createFileAbsentismo. Path: " + path);

                            // Close runs only after the file has been created, so a failure in
                            // CreateFileAbsentismo also reaches Abort instead of Close.
                            ws.Close();
                        }
                        catch (Exception ex)
                        {
                            // Abort tears the channel down without the graceful close, which a
                            // faulted channel would reject.
                            ws?.Abort();

                            Logger.Write(TraceLevel.Error, "createFileAbsentismo", ex.Message);
                        }


                    }
                }
                else
                {
                    // Any argument count other than one, including none, ends here.
                    Logger.Write(TraceLevel.Error, "Initialize", "Error in argumnents");
                }
            }
            catch (Exception ex)
            {
                // Catches errors raised outside the per-command handlers, such as reading the
                // configuration.
                Logger.Write(TraceLevel.Error, "Initialize", ex.Message);
            }
        }

        /// <summary>
        /// Checks the settings for the preload, status and sendChanges jobs in a fixed order,
        /// throwing a translated message for the first missing one.
        /// </summary>
        private static void ValidationHRInfinitySync()
        {
            if (string.IsNullOrEmpty(User) || string.IsNullOrEmpty(Pwd))
            {
                throw new Exception(ResourceProviderFactory.TranslateLabel("UserPwdNoConfig"));
            }
                
            // ToEmail is required here, which means the Info and Error logs of these jobs are also
            // emailed by Logger.
            if (string.IsNullOrEmpty(ToEmail))
            {
                throw new Exception(ResourceProviderFactory.TranslateLabel("ToEmailNoConfig"));
            }
                
            if (string.IsNullOrEmpty(Uri))
            {
                throw new Exception(ResourceProviderFactory.TranslateLabel("UriNoConfig"));
            }
                
        }

        /// <summary>
        /// Checks the settings for both absentee jobs, throwing for the first failed check; the
        /// translated label is formatted with the name of the setting involved.
        /// </summary>
        private static void ValidationHRInfinityAbsentismo()
        {
            if (string.IsNullOrEmpty(DirectoryPathAbsentismos))
            {
                throw new Exception(ResourceProviderFactory.TranslateLabel("XNoConfig").Format("DirectoryPathAbsentismos"));
            }
                
            // The directory must already exist on disk; it is not created here.
            if (!Directory.Exists(DirectoryPathAbsentismos))
            {
               throw new Exception(ResourceProviderFactory.TranslateLabel("XNoExiste").Format("DirectoryPathAbsentismos"));
            }
                
            if (string.IsNullOrEmpty(UserAbsentismos) || string.IsNullOrEmpty(PwdAbsentismos))
            {
                throw new Exception(ResourceProviderFactory.TranslateLabel("XNoConfig").Format("UserAbsentismos o PwdAbsentismos"));
            }
                
            if (string.IsNullOrEmpty(CompanyAbsentismos))
            {
                throw new Exception(ResourceProviderFactory.TranslateLabel("XNoConfig").Format("CompanyAbsentismos"));
            }
                
        }

    }
}
