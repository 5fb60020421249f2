/*
 * Read-only view-model contract exposing a control's id, query id and type, plus open, close and
 * refresh operations.
 */
namespace Selriria.Common.Interfaces.Control
{
    public interface ISiControlViewModel
    {
        int ControlId { get; }

        int QueryId { get; }

        SiControlType ControlType { get; }

        void Open();

        void Close();

        void Refresh();
    }
}
