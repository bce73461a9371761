/*
 * Carries out a trace action when a galvivia_traceaction record is created, choosing the work from
 * the record's galvivia_action option value. Reading copies the deployment's trace settings onto
 * the Target entity, while turning tracing on or off writes settings back through the deployment
 * service. Both directions translate between the deployment's Categories string and the record's
 * option set labels. Every deployment call goes through CallDeploymentService, which opens a fresh
 * channel and aborts it afterwards.
 */
using System;
using System.ServiceModel;
using GalviVia.TraceTool.Core.DeploySDk;
using GalviVia.TraceTool.Core.Helpers;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Deployment;

namespace GalviVia.TraceTool.Core
{
    /// <summary>
    /// Registered on Create of galvivia_traceaction (pre-operation): carries out the trace action
    /// that the record's galvivia_action names.
    /// </summary>
    public class TraceActionPlugin : IPlugin
    {
        #region Constants
        /// <summary>
        /// Entity whose option set metadata is read to turn labels into values and back.
        /// </summary>
        private const string EntityName = "galvivia_traceaction";
        /// <summary>
        /// These match the galvivia_action option values that Execute switches on.
        /// </summary>
        private const int TurnOn = 1;
        private const int TurnOff = 2;
        private const int LoadTraceFiles = 3;
        private const int ReadSettings = 100;
        /// <summary>
        /// Option label that stands for the "*" wildcard in the deployment's Categories string, in
        /// both directions.
        /// </summary>
        private const string AllCategories = "All Categories";
        #endregion

        #region IPlugin Members
        public void Execute(IServiceProvider serviceProvider)
        {
            IPluginExecutionContext context = (IPluginExecutionContext)serviceProvider.GetService(typeof(IPluginExecutionContext));
            IOrganizationServiceFactory factory = (IOrganizationServiceFactory)serviceProvider.GetService(typeof(IOrganizationServiceFactory));
            // Calls made through this service run as the user given in the context's UserId.
            IOrganizationService service = factory.CreateOrganizationService(context.UserId);
            Entity target = (Entity)context.InputParameters["Target"];

            // Any other action value matches no case, and the plug-in does nothing.
            switch (((OptionSetValue)target["galvivia_action"]).Value)
            {
                case ReadSettings:
                    ReadTraceSettings(target, service);
                    break;
                case TurnOn:
                case TurnOff:
                    SetTraceSettings(target, service);
                    break;
                case LoadTraceFiles:
                    TraceFileHelper.LoadTraceFiles(target, service);
                    break;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies the deployment's trace settings onto the record. Categories reads "Category:Level"
        /// ("*" for every category); only its first entry is shown.
        /// </summary>
        private static void ReadTraceSettings(Entity target, IOrganizationService service)
        {
            TraceSettings settings = (TraceSettings)CallDeploymentService(d => d.Retrieve(DeploymentEntityType.TraceSettings, new EntityInstanceId()));
            target["galvivia_traceenabled"] = settings.Enabled;

            // Example: "Platform.Sdk:Verbose;Application:Error" keeps only the first entry and
            // splits it into "Platform.Sdk" and "Verbose". A null or empty Categories yields a
            // single part, so no option is set.
            string[] parts = (settings.Categories ?? string.Empty).Split(';')[0].Split(':');
            if (parts.Length == 2)
            {
                // Dots become underscores to match the option labels, so "Platform.Sdk" is looked
                // up as "Platform_Sdk".
                string category = parts[0].Trim() == "*" ? AllCategories : parts[0].Trim().Replace(".", "_");
                int? categoryValue = WCFHelper.GetOptionSetValue(EntityName, "galvivia_tracecategory", category, service);
                int? levelValue = WCFHelper.GetOptionSetValue(EntityName, "galvivia_tracelevel", parts[1].Trim(), service);
                // A label with no matching option leaves that attribute as the record had it.
                if (categoryValue.HasValue)
                {
                    target["galvivia_tracecategory"] = new OptionSetValue(categoryValue.Value);
                }
                if (levelValue.HasValue)
                {
                    target["galvivia_tracelevel"] = new OptionSetValue(levelValue.Value);
                }
            }
        }

        /// <summary>
        /// Turns tracing on with the record's level and category, or off.
        /// </summary>
        private static void SetTraceSettings(Entity target, IOrganizationService service)
        {
            CallDeploymentService(d =>
            {
                TraceSettings settings = (TraceSettings)d.Retrieve(DeploymentEntityType.TraceSettings, new EntityInstanceId());
                // For TurnOff this is false, and Categories is then sent back as it was retrieved.
                settings.Enabled = ((OptionSetValue)target["galvivia_action"]).Value == TurnOn;
                if (settings.Enabled)
                {
                    string category = WCFHelper.GetOptionSetLabel(EntityName, "galvivia_tracecategory", ((OptionSetValue)target["galvivia_tracecategory"]).Value, service);
                    string level = WCFHelper.GetOptionSetLabel(EntityName, "galvivia_tracelevel", ((OptionSetValue)target["galvivia_tracelevel"]).Value, service);
                    // This reverses ReadTraceSettings: the label "Platform_Sdk" with level
                    // "Verbose" becomes "Platform.Sdk:Verbose", and the AllCategories label
                    // becomes "*". The whole string is replaced by this one entry.
                    settings.Categories = (category == AllCategories ? "*" : category.Replace("_", ".")) + ":" + level;
                }
                d.Update(settings);
                return settings;
            });
        }

        /// <summary>
        /// Runs one delegate on a new deployment service channel and returns whatever the delegate
        /// returns. The finally aborts the channel whether the call returns or throws.
        /// </summary>
        private static DeploymentObject CallDeploymentService(Func<IDeploymentService, DeploymentObject> call)
        {
            IDeploymentService deploymentService = WCFHelper.GetDeploymentService();
            try
            {
                return call(deploymentService);
            }
            finally
            {
                ((ICommunicationObject)deploymentService).Abort();
            }
        }
        #endregion
    }
}
