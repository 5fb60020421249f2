/*
 * Bindable definition of one filter field: its name, data type, allowed operators, entered values,
 * and optional lookup and editor settings. Setting Value, Value2 or LookupValue stores the new
 * value, then raises PropertyChanged and the parameterless ItemChanged event, so listeners can
 * refresh after any entry. SelectedFilter holds the chosen operator. AllowedFilter splits the
 * semicolon-separated Filter string and picks its first entry when no operator is chosen yet.
 * NeedsTwoValues reports whether the choice is Between. All other members are plain properties
 * that raise no notification.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Selriria.Annotations;
using Selriria.Common.Interfaces.Model;
using System.Runtime.CompilerServices;

namespace Selriria.Common.Interfaces.Dto
{
    using System.ComponentModel;
    using System.Dynamic;

    /// <summary>
    /// Carries no arguments, so handlers learn only that one of the three values changed, not which
    /// one or its old value.
    /// </summary>
    public delegate void ItemChanged();

    public class SiFilterDefinitionDto : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the notifying properties; the setters assign them without comparing,
        /// so assigning an equal value still raises both events.
        /// </summary>
        private object _value;
        private object _value2;
        private object _lookupValue;
        private string selectedFilter;

        public event ItemChanged ItemChanged;

        public string Name { get; set; }

        public string DisplayName { get; set; }

        public string DataType { get; set; }

        public long Order { get; set; }

        public bool Optional { get; set; }

        public string Filter { get; set; }

        public object Value
        {
            get { return _value; }
            set
            {
                this._value = value;
                // PropertyChanged fires after the field is written, and ItemChanged fires after
                // that, so handlers of either event already read the new value.
                OnPropertyChanged("Value");
                if (ItemChanged != null)
                {
                    ItemChanged();
                }
            }
        }

        public object Value2
        {
            get { return _value2; }
            set
            {
                this._value2 = value;
                OnPropertyChanged("Value2");
                if (ItemChanged != null)
                {
                    ItemChanged();
                }
            }
        }

        public object LookupValue
        {
            get { return _lookupValue; }
            set
            {
                this._lookupValue = value;
                OnPropertyChanged("LookupValue");
                if (ItemChanged != null)
                {
                    ItemChanged();
                }
            }
        }

        public object LookupDisplay { get; set; }

        public string SelectedFilter
        {
            get { return selectedFilter; }
            set
            {
                this.selectedFilter = value;
                // Announces only NeedsTwoValues, not SelectedFilter itself, and does not raise
                // ItemChanged, so a binding to SelectedFilter gets no update from this setter.
                this.OnPropertyChanged("NeedsTwoValues");
            }
        }

        public bool NeedsTwoValues
        {
            get
            {
                if (!string.IsNullOrEmpty(SelectedFilter))
                {
                    // Compares with the enum member's name exactly: "Between" yields true, while
                    // any other text, including "between" in lower case, yields false.
                    if (SelectedFilter == SiFilterType.Between.ToString())
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public List<string> AllowedFilter
        {
            get
            {
                // Throws if Filter is null. Filter "X;Y" gives ["X", "Y"]; an empty Filter gives
                // one empty entry.
                string[] aFilter = Filter.Split(';');
                // Reading this getter has a side effect. With no operator chosen, it selects the
                // first entry, which raises PropertyChanged for NeedsTwoValues.
                if (string.IsNullOrEmpty(SelectedFilter))
                {
                    this.SelectedFilter = aFilter[0];
                }
                // A new list is built on each read, so changes made to it do not alter Filter.
                return new List<string>(aFilter);
            }
        }

        public long LookupId { get; set; }

        public long LookupQuery { get; set; }

        public string LookupValueColumn { get; set; }

        public string LookupDisplayColumn { get; set; }

        public bool HasLookup { get; set; }

        public IEnumerable<SiQueryParameter> QueryParameters { get; set; }

        public long PropertyId { get; set; }

        /// <summary>
        /// Defaults to true, so a new definition is shown unless this is turned off.
        /// </summary>
        public bool Show { get; set; } = true;

        public long Id { get; set; }

        public int Editor { get; set; }

        public string KeyColumn { get; set; }

        public string NameColumn { get; set; }

        public string ParentColumn { get; set; }

        public string Format { get; set; }

        public object TemplateControl { get; set; }

        public object TemplateControl2 { get; set; }

        public ICommand LookupCommand { get; set; }

        public bool AutoIncrement { get; set; }

        public string IncrementFormat { get; set; }

        public string LastValue { get; set; }
        public bool IsEditorVisible { get; set; }

        public string StartDateColumn { get; set; }

        public string EndDateColumn { get; set; }

        public string TypeColumn { get; set; }

        public string DescriptionColumn { get; set; }

        public bool LookupAllowInsert { get; set; }

        public bool LookupAllowUpdate { get; set; }

        public bool LookupAllowDelete { get; set; }

        public bool IsFixed { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call does nothing when no handler is attached; CallerMemberName
            // supplies the name when a caller omits it.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
