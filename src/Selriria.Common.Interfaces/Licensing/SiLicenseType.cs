/*
 * Categories a license can cover: users, dialogs, workflows, dashboards and reports.
 */
namespace Selriria.Common.Interfaces.Licensing
{
    public enum SiLicenseType
    {
        User,

        Dialog,

        Workflow,

        Dashboard,

        Report
    }
}
