namespace Selriria.Common.Interfaces.Dto
{
    /// <summary>
    /// Represents a method that is called when items are changed in an <see cref="ObservableBulkCollection{T}"/>.
    /// </summary>
    public delegate void ItemChanged();
}
