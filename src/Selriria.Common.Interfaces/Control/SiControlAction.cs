namespace Selriria.Common.Interfaces.Control
{
    /// <summary>
    /// An action offered by a control, see <see cref="ISiControl.Actions"/>.
    /// </summary>
    public class SiControlAction
    {
    }
}
