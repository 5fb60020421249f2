/*
 * Pairs four severities with two presentations, dialog or snackbar. The four dialog members take
 * values 0 to 3.
 */
namespace Selriria.Common.Interfaces.Exception
{
    public enum SiErrorLevel
    {
        ExceptionDialog,

        WarningDialog,

        InformationDialog,

        SuccessDialog,

        ExceptionSnachbar,

        WarningSnackbar,

        InformationSnackbar,

        SuccessSnackbar,
    }
}
