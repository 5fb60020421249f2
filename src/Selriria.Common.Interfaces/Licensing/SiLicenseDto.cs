/*
 * License summary: a validity flag; integer counts for users, controls, workflows, dashboards and
 * reports, each paired with a Max counterpart; server, holder and project details; and a list of
 * error messages.
 */
using System.Collections.Generic;

namespace Selriria.Common.Interfaces.Licensing
{
    public class SiLicenseDto
    {
        public bool Valid { get; set; }

        public int User { get; set; }

        public int Control { get; set; }

        public int Workflow { get; set; }

        public int Dashboard { get; set; }

        public int Report { get; set; }

        public int MaxUser { get; set; }

        public int MaxControl { get; set; }

        public int MaxWorkflow { get; set; }

        public int MaxDashboard { get; set; }

        public int MaxReport { get; set; }

        public string ServerId { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public string ProjectName { get; set; }

        /// <summary>
        /// Initialized to an empty list, so errors can be added without a null check.
        /// </summary>
        public List<string> Errors { get; set; } = new List<string>();
    }
}
