/*
 * Mirrors the server's trace logs into galvivia_tracefile and galvivia_traceentry records.
 * LoadTraceFiles resolves the Trace folder under the install directory from the registry and turns
 * the request entity's optional fields (file name, category, level, file type, user, date range)
 * into filters. It parses each matching .log file and creates or reuses one galvivia_tracefile per
 * file name through FindTraceFile. It then creates one galvivia_traceentry per surviving entry.
 * LoadTraceFilesWithoutData records header data only, and DeleteTraceFilesFromCRM removes the file
 * records it retrieves.
 */
using GalviVia.TraceTool.TraceParser;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GalviVia.TraceTool.Core.Helpers
{
    /// <summary>
    /// Static helpers that read the server's trace folder and mirror files and entries into
    /// galvivia_tracefile and galvivia_traceentry records.
    /// </summary>
    public static class TraceFileHelper
    {
        /// <summary>
        /// Parses every matching log and writes its filtered entries. The file record is created
        /// only when the file has at least one entry left after all filters, and no file record is
        /// created for a file that has none.
        /// </summary>
        public static void LoadTraceFiles(Entity InputEntity, IOrganizationService Service)
        {
            // Convert.ToString gives an empty string for a missing value, which the check below
            // turns into the plugin exception.
            string crmInstallDir = Convert.ToString(RegistryHelper.ReadCRMRegKey("CRM_Server_InstallDir"));

            // Stops before any file access when the registry gives no install directory, so
            // nothing is written to the organization.
            if (string.IsNullOrEmpty(crmInstallDir))
            {
                throw new InvalidPluginExecutionException("Unable to locate or read CRM trace directory.");
            }

            // Appends the Trace subfolder, so an install directory of "D:\Crm" becomes
            // "D:\Crm\Trace".
            crmInstallDir = string.Format(@"{0}\Trace", crmInstallDir);
            // Only .log files directly in the Trace folder are enumerated; subfolders are not
            // searched. A Trace folder that does not exist raises DirectoryNotFoundException here,
            // not the plugin exception above.
            IEnumerable<string> traceFiles = Directory.EnumerateFiles(crmInstallDir, "*.log", SearchOption.TopDirectoryOnly);

            if (traceFiles != null)
            {
                //If Trace Filename was indicated, is the only file that will be parsed
                string Filename = InputEntity.Contains("galvivia_tracefilename") ?
                    Convert.ToString(InputEntity["galvivia_tracefilename"]) : string.Empty;

                //If Trace Category was indicated, filter by that Category
                string Category = string.Empty;
                if (InputEntity.Contains("galvivia_tracecategory"))
                {
                    // Underscores in the returned text are turned into dots before the comparison
                    // below, so a returned "A_B" is compared with entry categories as "A.B",
                    // ignoring case.
                    Category = WCFHelper.GetOptionSetLabel("galvivia_traceaction", "galvivia_tracecategory", 
                        ((OptionSetValue)InputEntity["galvivia_tracecategory"]).Value, Service).Replace("_", ".");
                }

                //If Trace Level was indicated, filter by that Level
                string Level = string.Empty;
                if (InputEntity.Contains("galvivia_tracelevel"))
                {
                    // The returned text is compared with each entry's Level ignoring case; when
                    // the field is absent, Level stays empty and no level filter is applied.
                    Level = WCFHelper.GetOptionSetLabel("galvivia_traceaction", "galvivia_tracelevel",
                        ((OptionSetValue)InputEntity["galvivia_tracelevel"]).Value, Service);
                }

                OptionSetValue filetype = null;
                string filter = string.Empty;
                // Maps the requested file type to a substring of the log path. Values outside 1 to
                // 8 leave filter empty, and an empty filter lets every file through.
                if (InputEntity.Contains("galvivia_filetype"))
                {
                    filetype = (OptionSetValue)InputEntity["galvivia_filetype"];
                    if (filetype.Value == 1)
                    {
                        filter = "CRMWeb";
                    }
                    else if (filetype.Value == 2)
                    {
                        filter = "CrmAsyncService(Maintenance";
                    }
                    else if (filetype.Value == 3)
                    {
                        filter = "CrmAsyncService(Server";
                    }
                    else if (filetype.Value == 4)
                    {
                        filter = "Sandbox.WorkerProcess";
                    }
                    else if (filetype.Value == 5)
                    {
                        filter = "Sandbox.HostService";
                    }
                    else if (filetype.Value == 6)
                    {
                        filter = "xrmdeployment";
                    }
                    else if (filetype.Value == 7)
                    {
                        filter = "Help";
                    }
                    else if (filetype.Value == 8)
                    {
                        filter = "UnZip";
                    }
                }

                foreach (string file in traceFiles)
                {
                    // This keeps just the file name, which is what gets matched against
                    // galvivia_tracefilename and stored as galvivia_name.
                    string infile = Path.GetFileName(file);
                    // Because | binds tighter than &&, this reads as (exact name or no name given)
                    // and (filter found in the full path or no filter). For example, with no name
                    // and file type 4, only paths containing "Sandbox.WorkerProcess" are parsed.
                    if ((infile == Filename) | string.IsNullOrEmpty(Filename) && file.Contains(filter) | string.IsNullOrEmpty(filter))
                    {
                        TraceFile trace = new TraceFile(file);
                        // Parse must run before Entries is read; files that yield zero entries are
                        // skipped with no service calls.
                        trace.Parse();
                        if (trace.Entries.Count > 0)
                        {
                            // The header record is built for every parsed file but is sent to
                            // Create only when FindTraceFile finds no record with this name. When
                            // a record already exists, these header values are not written.
                            Entity Trace_File = new Entity("galvivia_tracefile");
                            Trace_File["galvivia_name"] = infile;
                            Trace_File["galvivia_callstackon"] = trace.Header.CallStackOn;
                            Trace_File["galvivia_categories"] = trace.Header.Categories;
                            Trace_File["galvivia_computername"] = trace.Header.ComputerName;
                            Trace_File["galvivia_crmversion"] = trace.Header.CrmVersion;
                            Trace_File["galvivia_deploymenttype"] = trace.Header.DeploymentType;
                            Trace_File["galvivia_scalegroup"] = trace.Header.ScaleGroup;
                            Trace_File["galvivia_serverrole"] = trace.Header.ServerRole;
                            Trace_File["galvivia_traceversion"] = trace.Header.TraceVersion;

                            if (trace.Header != null)
                            {
                                // A LocalTime of DateTime.MinValue means no time was read, so
                                // galvivia_localtime is left unset instead of being written.
                                if (trace.Header.LocalTime != DateTime.MinValue)
                                {
                                    Trace_File["galvivia_localtime"] = trace.Header.LocalTime;
                                }
                            }

                            // Reverses the filter mapping above from the file name. The first
                            // substring that matches wins, so a name containing both "CRMWeb" and
                            // "Help" gets type 1. A name matching none of the eight leaves
                            // galvivia_filetype unset.
                            if (infile.Contains("CRMWeb"))
                            {
                                Trace_File["galvivia_filetype"] = new OptionSetValue(1);     //WebServer
                            }
                            else if (infile.Contains("CrmAsyncService(Maintenance"))
                            {
                                Trace_File["galvivia_filetype"] = new OptionSetValue(2);     //Async Maintenance
                            }
                            else if (infile.Contains("CrmAsyncService(Server"))
                            {
                                Trace_File["galvivia_filetype"] = new OptionSetValue(3);     //Async Server
                            }
                            else if (infile.Contains("Sandbox.WorkerProcess"))
                            {
                                Trace_File["galvivia_filetype"] = new OptionSetValue(4);     //Sandbox WorkerProcess
                            }
                            else if (infile.Contains("Sandbox.HostService"))
                            {
                                Trace_File["galvivia_filetype"] = new OptionSetValue(5);     //Sandbox HostService
                            }
                            else if (infile.Contains("xrmdeployment"))
                            {
                                Trace_File["galvivia_filetype"] = new OptionSetValue(6);     //xrmDeployment
                            }
                            else if (infile.Contains("Help"))
                            {
                                Trace_File["galvivia_filetype"] = new OptionSetValue(7);     //Help
                            }
                            else if (infile.Contains("UnZip"))
                            {
                                Trace_File["galvivia_filetype"] = new OptionSetValue(8);     //Unzip
                            }


                            //Get Trace Entries
                            IEnumerable<TraceEntry> entries = trace.Entries;

                            //A user was indicated, filter entries by that user
                            if (InputEntity.Contains("galvivia_traceuserid"))
                            {
                                // Compares with Guid.ToString(), which yields lowercase hyphenated
                                // text, using case-sensitive string equality. An entry whose User
                                // holds the same id in another format does not match.
                                entries = entries.Where(entry => entry.User == ((EntityReference)InputEntity["galvivia_traceuserid"]).Id.ToString());
                            }

                            //If Trace Category (or "All Categories" wasn't indicaed, filter by that Category
                            if (!string.IsNullOrEmpty(Category) && Category != "All Categories")
                            {
                                // "All Categories" disables the category filter even when a
                                // category was chosen.
                                entries = entries.Where(entry => entry.Category.ToLower() == Category.ToLower());
                            }

                            //If Trace Level was indicated, filter by that Level
                            if (!string.IsNullOrEmpty(Level))
                            {
                                entries = entries.Where(entry => entry.Level.ToLower() == Level.ToLower());
                            }

                            //Filter by dates indicated
                            if (InputEntity.Contains("galvivia_startdate") & InputEntity.Contains("galvivia_enddate"))
                            {
                                // Both bounds are inclusive and are converted to server local time
                                // before comparing with entry.Date. For example, a start and an
                                // end on the same instant keep only entries stamped at exactly
                                // that instant.
                                entries = entries.Where(entry =>
                                    entry.Date >= ((DateTime)InputEntity["galvivia_startdate"]).ToLocalTime() &
                                    entry.Date <= ((DateTime)InputEntity["galvivia_enddate"]).ToLocalTime());
                            }
                            else if (InputEntity.Contains("galvivia_startdate"))
                            {
                                entries = entries.Where(entry => entry.Date >= ((DateTime)InputEntity["galvivia_startdate"]).ToLocalTime());
                            }
                            else if (InputEntity.Contains("galvivia_enddate"))
                            {
                                entries = entries.Where(entry => entry.Date <= ((DateTime)InputEntity["galvivia_enddate"]).ToLocalTime());
                            }

                            // The Where filters are deferred, so Count() runs them all here and
                            // the foreach below runs them again. The count only decides whether
                            // any record is written for this file.
                            if (entries.Count() > 0)
                            {
                                // Lookup is by file name alone, so running the load again for the
                                // same file adds entries to the existing record. Entries written
                                // earlier under that record are left in place.
                                Guid tracefileid = FindTraceFile(infile, Service);

                                if (tracefileid == Guid.Empty)
                                {
                                    tracefileid = Service.Create(Trace_File);
                                }

                                // Guards the entry loop so entries are created only under a file
                                // record id that was found or created.
                                if (tracefileid != Guid.Empty)
                                {
                                    foreach (TraceEntry entry in entries)
                                    {
                                        Entity Trace_Entry = new Entity("galvivia_traceentry");
                                        // Each entry is linked to the file record found or created
                                        // above.
                                        Trace_Entry["galvivia_tracefileid"] = new EntityReference("galvivia_tracefile", tracefileid);
                                        Trace_Entry["galvivia_action"] = entry.Action;
                                        Trace_Entry["galvivia_category"] = entry.Category;
                                        Trace_Entry["galvivia_details"] = entry.Details;
                                        Trace_Entry["galvivia_method"] = entry.Method;
                                        Trace_Entry["galvivia_organization"] = entry.Organization;
                                        Trace_Entry["galvivia_process"] = entry.Process;
                                        Trace_Entry["galvivia_thread"] = entry.Thread;
                                        Trace_Entry["galvivia_user"] = entry.User;

                                        // Entries with no parsed date leave galvivia_date unset
                                        // rather than writing DateTime.MinValue.
                                        if (entry.Date != DateTime.MinValue)
                                        {
                                            Trace_Entry["galvivia_date"] = entry.Date;
                                        }

                                        // Matching is exact and case-sensitive. Any level other
                                        // than these four strings leaves galvivia_level unset,
                                        // while the entry itself is still created.
                                        switch (entry.Level)
                                        {
                                            case "Error":
                                                Trace_Entry["galvivia_level"] = new OptionSetValue(1);   //Error
                                                break;
                                            case "Info":
                                                Trace_Entry["galvivia_level"] = new OptionSetValue(2);   //Info
                                                break;
                                            case "Verbose":
                                                Trace_Entry["galvivia_level"] = new OptionSetValue(3);   //Verbose
                                                break;
                                            case "Warning":
                                                Trace_Entry["galvivia_level"] = new OptionSetValue(4);   //Warning
                                                break;
                                        }

                                        // One Create call per entry. A failure partway leaves the
                                        // file record and the entries already created in place.
                                        Service.Create(Trace_Entry);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates one galvivia_tracefile per .log file, filled from header data only. It applies
        /// none of the request's filters, and the input entity is not read. Parse is never called,
        /// so only what the TraceFile constructor itself fills is recorded.
        /// </summary>
        public static void LoadTraceFilesWithoutData(Entity InputEntity, IOrganizationService Service)
        {
            string crmInstallDir = Convert.ToString(RegistryHelper.ReadCRMRegKey("CRM_Server_InstallDir"));

            if (string.IsNullOrEmpty(crmInstallDir))
            {
                throw new InvalidPluginExecutionException("Unable to locate or read CRM trace directory.");
            }

            crmInstallDir = string.Format(@"{0}\Trace", crmInstallDir);
            IEnumerable<string> traceFiles = Directory.EnumerateFiles(crmInstallDir, "*.log", SearchOption.TopDirectoryOnly);

            if (traceFiles != null)
            {
                foreach (string file in traceFiles)
                {
                    //Initial Trace file object
                    TraceFile trace = new TraceFile(file);
                    string infile = Path.GetFileName(file);

                    //Insert Header information into CRM
                    Entity Trace_File = new Entity("galvivia_tracefile");
                    Trace_File["galvivia_name"] = infile;
                    // Header fields are read directly after construction. The same header fields
                    // are copied as in LoadTraceFiles.
                    Trace_File["galvivia_callstackon"] = trace.Header.CallStackOn;
                    Trace_File["galvivia_categories"] = trace.Header.Categories;
                    Trace_File["galvivia_computername"] = trace.Header.ComputerName;
                    Trace_File["galvivia_crmversion"] = trace.Header.CrmVersion;
                    Trace_File["galvivia_deploymenttype"] = trace.Header.DeploymentType;
                    Trace_File["galvivia_scalegroup"] = trace.Header.ScaleGroup;
                    Trace_File["galvivia_serverrole"] = trace.Header.ServerRole;
                    Trace_File["galvivia_traceversion"] = trace.Header.TraceVersion;

                    if (trace.Header != null)
                    {
                        if (trace.Header.LocalTime != DateTime.MinValue)
                        {
                            Trace_File["galvivia_localtime"] = trace.Header.LocalTime;
                        }
                    }

                    if (infile.Contains("CRMWeb"))
                    {
                        Trace_File["galvivia_filetype"] = new OptionSetValue(1);     //WebServer
                    }
                    else if (infile.Contains("CrmAsyncService(Maintenance"))
                    {
                        Trace_File["galvivia_filetype"] = new OptionSetValue(2);     //Async Maintenance
                    }
                    else if (infile.Contains("CrmAsyncService(Server"))
                    {
                        Trace_File["galvivia_filetype"] = new OptionSetValue(3);     //Async Server
                    }
                    else if (infile.Contains("Sandbox.WorkerProcess"))
                    {
                        Trace_File["galvivia_filetype"] = new OptionSetValue(4);     //Sandbox WorkerProcess
                    }
                    else if (infile.Contains("Sandbox.HostService"))
                    {
                        Trace_File["galvivia_filetype"] = new OptionSetValue(5);     //Sandbox HostService
                    }
                    else if (infile.Contains("xrmdeployment"))
                    {
                        Trace_File["galvivia_filetype"] = new OptionSetValue(6);     //xrmDeployment
                    }
                    else if (infile.Contains("Help"))
                    {
                        Trace_File["galvivia_filetype"] = new OptionSetValue(7);     //Help
                    }
                    else if (infile.Contains("UnZip"))
                    {
                        Trace_File["galvivia_filetype"] = new OptionSetValue(8);     //Unzip
                    }

                    // No FindTraceFile lookup is made here, so each call adds a new record for
                    // every file, even when one with the same name already exists.
                    Guid tracefileid = Service.Create(Trace_File);
                }
            }
        }

        /// <summary>
        /// Returns the id of the first galvivia_tracefile whose name equals Filename, or Guid.Empty
        /// when there is none.
        /// </summary>
        public static Guid FindTraceFile(string Filename, IOrganizationService Service)
        {
            Guid tracefileid = Guid.Empty;

            QueryExpression qt = new QueryExpression("galvivia_tracefile");
            qt.ColumnSet = new ColumnSet(new string[] { "galvivia_tracefileid" });
            // The match is an exact equality on galvivia_name. Files from different servers that
            // share a name therefore resolve to the same record.
            qt.Criteria.AddCondition("galvivia_name", ConditionOperator.Equal, new string[] { Filename });

            EntityCollection records = Service.RetrieveMultiple(qt);

            // With several records of the same name, the first one returned is used.
            if (records.Entities.Count > 0 && records[0].Contains(qt.EntityName + "id"))
            {
                tracefileid = records[0].Id;
            }

            return tracefileid;
        }

        /// <summary>
        /// Deletes galvivia_tracefile records one Delete call at a time. The NotNull condition on
        /// the primary key matches every record the query returns.
        /// </summary>
        public static void DeleteTraceFilesFromCRM(IOrganizationService Service)
        {
            QueryExpression qt = new QueryExpression("galvivia_tracefile");
            qt.ColumnSet = new ColumnSet(new string[] { "galvivia_tracefileid" });
            qt.Criteria.AddCondition("galvivia_tracefileid", ConditionOperator.NotNull);

            EntityCollection records = Service.RetrieveMultiple(qt);

            foreach (Entity rec in records.Entities)
            {
                // qt.EntityName + "id" builds "galvivia_tracefileid", the primary key requested in
                // the column set.
                if (rec.Contains(qt.EntityName + "id"))
                {
                    // Each record is removed by its own Delete call, so a failure stops the loop
                    // and leaves the remaining records in place.
                    Service.Delete(qt.EntityName, (Guid)rec.Id);
                }
            }
        }
    }
}
