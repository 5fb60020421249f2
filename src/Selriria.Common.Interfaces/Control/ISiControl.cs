/*
 * Declares the contract for a data-bound UI control. It extends ISiQueryable with events for
 * selection changes and for item insert, update and delete. It also adds refresh and close
 * commands, parent/child linking, filter state, permission flags, column-name mappings and a
 * shared context. The four delegates at the top define the event signatures: Deleted identifies an
 * item by an integer key, while Inserted carries the filter parameters of the new item.
 */
namespace Selriria.Common.Interfaces.Control
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Input;
    using Selriria.Common.Interfaces.Dto;
    using Selriria.Common.Interfaces.Metadata;
    using Selriria.Common.Interfaces.Model;

    public delegate void Inserted(ISiControl sender, SiFilterParameter[] parameters);
    public delegate void Deleted(ISiControl sender, int key);
    public delegate void Update(ISiControl sender, string columnName, object value);
    /// <summary>
    /// Unlike the other three delegates, this one has no sender argument and passes the old and new
    /// items untyped.
    /// </summary>
    public delegate void SelectionChanged(object oldItem, object newItem);

    public interface ISiControl : ISiQueryable
    {
        event SelectionChanged ControlSelectionChanged;

        event Inserted ItemInserted;

        event Update ItemUpdated;

        event Deleted ItemDeleted;

        string ControlName { get; set; }

        ICommand RefreshCommand { get; set; }

        ICommand CloseCommand { get; set; }

        int ControlId { get; set; }

        SiControlType ControlType { get; set; }

        /// <summary>
        /// Paired with ParentControl, this lets controls form a linked chain. Nothing in the
        /// contract makes the two sides agree, so an implementation setting one should keep the
        /// other consistent.
        /// </summary>
        ISiControl ChildControl { get; set; }

        ISiControl ParentControl { get; set; }

        SiControlOrientation ControlOrientation { get; set; }

        /// <summary>
        /// ParentColumn and ChildColumn are plain column names. They are not checked against the
        /// schema here.
        /// </summary>
        string ParentColumn { get; set; }

        string ChildColumn { get; set; }

        SiFilterParameter[] FilterParameters { get; set; }

        SiFilterParameter[] Relations { get; set; }

        SiQueryParameterMapping[] QueryParameterMappings { get; set; }

        ObservableCollection<SiFilterDefinitionDto> CurrentFilter { get; set; }

        ObservableCollection<SiFilterDefinitionDto> SavedFilter { get; set; }

        bool HasFilter { get; set; }

        bool FilterShowed { get; set; }

        void Open();

        void Close();

        void Refresh();

        /// <summary>
        /// Takes a DataTable supplied from outside, whereas Execute on ISiQueryable produces one
        /// from filter parameters.
        /// </summary>
        void ApplyData(DataTable data);

        ObservableCollection<SiControlAction> Actions { get; set; }

        ObservableCollection<SiNavigationDto> Navigations { get; set; }

        ObservableCollection<object> Tools { get; set; }

        bool ShowSettings { get; set; }

        bool AllowInsert { get; set; }

        bool AllowUpdate { get; set; }

        bool AllowDelete { get; set; }

        bool ForceInsert { get; set; }

        bool ForceUpdate { get; set; }

        bool ForceDelete { get; set; }

        /// <summary>
        /// The key, parent, name, start date, end date and description members are column names
        /// given as strings. A wrong name is not caught by this contract.
        /// </summary>
        string KeyMember { get; set; }

        string ParentMember { get; set; }

        string NameMember { get; set; }

        string StartDateMember { get; set; }

        string EndDateMember { get; set; }

        string DescriptionMember { get; set; }

        SiFormat FormatObject { get; set; }

        BackgroundWorker RefreshWorker { get; set; }

        /// <summary>
        /// Shared context object, holding a stack of controls and a dictionary of shared data.
        /// </summary>
        SiControlContext ControlContext { get; set; }

        double ControlRatio { get; set; }
    }
}
