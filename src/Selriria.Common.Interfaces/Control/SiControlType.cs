/*
 * Enumerates the kinds of control that can be built. Values are implicit, starting at zero with
 * DataGrid.
 */
namespace Selriria.Common.Interfaces.Control
{
    public enum SiControlType
    {
        DataGrid,

        Browser,

        Olaf,

        TreeView,

        CoreControl,

        ComboBox,

        Diagram,

        Dashboard,

        XamlEditor,

        LookupEditor,

        Gantt,

        Kanban,

        Template,

        DashboardCard,

        History,

        User,

        Role,

        /// <summary>
        /// Because values are implicit, inserting a member above here would renumber every later
        /// member.
        /// </summary>
        BackgroundTask,
        BackgroundTaskDataMoverConfig,
        BackgroundTaskCleanupConfig
    }
}
