using Microsoft.Win32;

namespace GalviVia.TraceTool.Core.Helpers
{
    /// <summary>
    /// Reads the values that CRM setup writes under the CRM server's registry key.
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// The CRM server's key under HKEY_LOCAL_MACHINE.
        /// </summary>
        public const string CRMRegKey = @"SOFTWARE\Microsoft\MSCRM";
        /// <summary>
        /// Value holding the CRM install folder; its Trace subfolder holds the .log files.
        /// </summary>
        public const string InstallDirValue = "CRM_Server_InstallDir";
        /// <summary>
        /// Value holding the CRM server address; the deployment service is found from it.
        /// </summary>
        public const string ServerUrlValue = "ServerUrl";

        /// <summary>
        /// Returns the named value of the CRM key, or null when the key or value is missing.
        /// </summary>
        public static object ReadCRMRegKey(string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(CRMRegKey))
            {
                return key == null ? null : key.GetValue(valueName);
            }
        }
    }
}
