// Stand-in for the settings, columns and enums of the Syncfusion.Blazor suite that the pages use.
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor.Grids
{
    /// <summary>
    /// The grid FilterType here has only Menu; Syncfusion's also offers FilterBar, Excel and
    /// CheckBox.
    /// </summary>
    public enum FilterType { Menu }
    /// <summary>
    /// TextAlign here has only Left and Right; Syncfusion's also has Center and Justify.
    /// </summary>
    public enum TextAlign { Left, Right }
    public enum ColumnType { None, Date }
    public enum EditMode { Normal }

    public class PredicateModel<T> { public T Value { get; set; } }

    public class GridColumns : SfContent { }

    public class GridColumn : SfPart
    {
        [Parameter] public string Field { get; set; }
        [Parameter] public string HeaderText { get; set; }
        [Parameter] public string Width { get; set; }
        [Parameter] public TextAlign TextAlign { get; set; }
        [Parameter] public ColumnType Type { get; set; }
        [Parameter] public string Format { get; set; }
        [Parameter] public bool IsPrimaryKey { get; set; }
        [Parameter] public RenderFragment<object> FilterTemplate { get; set; }
    }

    public class GridFilterSettings : ComponentBase { [Parameter] public FilterType Type { get; set; } }
    public class GridPageSettings : SfPart { [Parameter] public int PageSize { get; set; } }

    public class GridEditSettings : ComponentBase
    {
        [Parameter] public bool AllowEditing { get; set; }
        [Parameter] public bool AllowDeleting { get; set; }
        [Parameter] public bool AllowAdding { get; set; }
        [Parameter] public EditMode Mode { get; set; }
    }
}

namespace Syncfusion.Blazor.Kanban
{
    public class KanbanColumns : SfContent { }

    public class KanbanColumn : SfPart
    {
        [Parameter] public string HeaderText { get; set; }
        [Parameter] public List<string> KeyField { get; set; }
        [Parameter] public bool AllowToggle { get; set; }
    }

    public class KanbanCardSettings : SfPart
    {
        [Parameter] public string HeaderField { get; set; }
        [Parameter] public string ContentField { get; set; }
    }

    public class KanbanSwimlaneSettings : SfPart
    {
        [Parameter] public string KeyField { get; set; }
        [Parameter] public string TextField { get; set; }
    }

    public class KanbanEvents<TValue> : SfPart { [Parameter] public EventCallback<SwimlaneSortEventArgs> SwimlaneSorting { get; set; } }

    public class SwimlaneRow { public string KeyField, TextField; }
    public class SwimlaneSortEventArgs { public List<SwimlaneRow> SwimlaneRows; }
}

namespace Syncfusion.Blazor.DropDowns
{
    /// <summary>
    /// Syncfusion's dropdown FilterType also has EndsWith.
    /// </summary>
    public enum FilterType { StartsWith, Contains }
    public enum VisualMode { Default, CheckBox }

    public class DropDownListFieldSettings : SfPart
    {
        [Parameter] public string Value { get; set; }
        [Parameter] public string Text { get; set; }
    }

    public class MultiSelectFieldSettings : SfPart
    {
        [Parameter] public string Text { get; set; }
        [Parameter] public string Value { get; set; }
        [Parameter] public string GroupBy { get; set; }
    }

    public class MultiSelectTemplates<TItem> : SfPart { [Parameter] public RenderFragment<TItem> ItemTemplate { get; set; } }
}

namespace Syncfusion.Blazor.Inputs
{
    public enum FloatLabelType { Never, Auto }
}
