/*
 * Wraps an arbitrary object for a property grid and raises PropertyChanged when it changes. The
 * companion Property class describes each listed property by collection name, name, data type and
 * lookup query.
 */
namespace Selriria.Common.Interfaces.Control
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public class SiPropertyGridModel : INotifyPropertyChanged
    {
        private object model;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string info)
        {
            // Checks for subscribers first, since invoking a null delegate would throw
            // NullReferenceException.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        public object Model
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
                // Raises the notification on every assignment, even when the same object is set
                // again.
                this.NotifyPropertyChanged("Model");
            }
        }

        /// <summary>
        /// Replacing this collection raises no change notification, unlike Model.
        /// </summary>
        public ObservableCollection<Property> Properties { get; set; }

        /// <summary>
        /// Raises the Model notification without replacing the object, so bindings re-read it after
        /// its inner state changed in place.
        /// </summary>
        public void UpdateModel()
        {
            this.NotifyPropertyChanged("Model");
        }
    }

    public class Property
    {
        // Gets or sets category name
        public string CollectionName { get; set; }

        // Gets or sets property name
        public string Name { get; set; }

        // Gets or sets a value indicating whether has lookup
        public bool HasLookup { get; set; }

        public string DataType { get; set; }

        public long LookupQuery { get; set; }
    }
}
