/*
 * Contract for an editor dialog: commands for confirming, closing, validating, looking up and
 * clearing, plus a settable boolean dialog result.
 */
namespace Selriria.Common.Interfaces.Editor
{
    using System.Windows.Input;

    public interface ISiEditor
    {
        ICommand OkCommand { get; set; }

        ICommand CloseCommand { get; set; }

        ICommand ValidateCommand { get; set; }

        ICommand LookupCommand { get; set; }

        ICommand ClearCommand { get; set; }

        bool DialogResult { get; set; }
    }
}
