/*
 * Plain data holder for an import job's progress, success flag, error text and code, and processed
 * flag, with no logic tying them together.
 */
using System;

namespace GalviVia.UI.Modules.Configuration.Model
{
    public class ImportJob
    {
        public double Progress { get; set; }
 
        public bool ImportSuccessful { get; set; }

        public string ErrorText { get; set; }

        public string ErrorCode { get; set; }

        public bool Processed { get; set; }
    }
}
