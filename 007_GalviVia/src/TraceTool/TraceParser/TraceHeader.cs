using System;
using System.Linq;


namespace GalviVia.TraceTool.TraceParser
{
    /// <summary>
    /// Class contains meta information for the trace extracted from the trace file its self.
    /// </summary>
    public class TraceHeader
    {
        public string CallStackOn { get; private set; }
        public string Categories { get; private set; }
        /// <summary>
        /// Gets the computer name the trace was created on.
        /// </summary>
        public string ComputerName { get; private set; }
        /// <summary>
        /// Gets the CRM version the trace was created with.
        /// </summary>
        public string CrmVersion { get; private set; }
        /// <summary>
        /// Gets the deployment the trace was created with.
        /// </summary>
        public string DeploymentType { get; private set; }
        /// <summary>
        /// Gets the local date and time the trace was created.
        /// </summary>
        public DateTime LocalTime { get; private set; }

        public string ScaleGroup { get; private set; }
        public string ServerRole { get; private set; }
        /// <summary>
        /// Gets the trace version.
        /// </summary>
        public string TraceVersion { get; private set; }

        /// <summary>
        /// Adds a string of header information to the header.
        /// </summary>
        /// <param name="data">The header information as a string.</param>
        public void AddHeader(string data)
        {
            // Strip out the # character as we dont need it.
            data = data.Substring(1).Trim();

            // Check if the header is the trace version otherwise it will break the parser.
            if (data.StartsWith("CRM Tracing Version"))
            {
                this.TraceVersion = data;
                return;
            }

            // The rest of the headers are separated at the first colon character.
            int splitAt = data.IndexOf(':');

            if (splitAt != -1)
            {
                string key = data.Substring(0, splitAt);
                // The value is trimmed, so a space after the colon does not stay in it.
                string value = data.Substring(splitAt + 1).Trim();

                // Key matching is case-sensitive, and unknown keys are ignored.
                switch (key)
                {
                    // Check if the local time variable can be parsed as a datetime object.
                    case "LocalTime":
                        DateTime localTime;

                        if (DateTime.TryParse(value, out localTime))
                        {
                            this.LocalTime = localTime;
                        }
                        break;

                    // The rest are either public variables.
                    case "Categories":
                        this.Categories = value;
                        break;

                    case "CallStackOn":
                        this.CallStackOn = value;
                        break;

                    case "ComputerName":
                        this.ComputerName = value;
                        break;

                    case "CRMVersion":
                        this.CrmVersion = value;
                        break;

                    case "DeploymentType":
                        this.DeploymentType = value;
                        break;

                    case "ScaleGroup":
                        this.ScaleGroup = value;
                        break;

                    case "ServerRole":
                        this.ServerRole = value;
                        break;
                }
            }
        }
    }
}
