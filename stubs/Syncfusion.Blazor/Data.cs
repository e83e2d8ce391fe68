// Stand-in for the data layer of the Syncfusion.Blazor suite: what the pages and the stand-in components call.
using System.Collections;
using System.Net.Http.Json;
using System.Reflection;
using System.Text.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.Data;

namespace Syncfusion.Blazor
{
    public enum Adaptors { CustomAdaptor, ODataV4Adaptor }

    /// <summary>A component whose parts (columns, settings, its SfDataManager) register with it.</summary>
    public class SfDataBoundComponent : ComponentBase
    {
        public List<object> Parts = new();
        public T Part<T>() => Parts.OfType<T>().FirstOrDefault();
        public void Register(object part) { Parts.Add(part); StateHasChanged(); }
        protected static string Text(object item, string field) => DataOperations.GetValue(item, field)?.ToString();
        protected virtual Task Load() => Task.CompletedTask;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender) { await Load(); StateHasChanged(); }
        }

        protected async Task<(List<T> Rows, int Count)> ReadAsync<T>(IEnumerable<T> local, DataManagerRequest dm)
        {
            var result = Part<DataManager>() is { } manager ? await manager.ReadAsync<T>(dm) : DataOperations.Execute(local, dm);
            return (result.Result.Cast<T>().ToList(), result.Count);
        }
    }

    public class SfPart : ComponentBase
    {
        [CascadingParameter] public SfDataBoundComponent Owner { get; set; }
        protected override void OnInitialized() => Owner.Register(this);
    }

    public class SfContent : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }
        protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
    }
}

namespace Syncfusion.Blazor.Data
{
    public class Query
    {
        public List<string> Expands = new();
        public int TakeCount;
        public List<Sort> Sorts = new();
        public Query Expand(List<string> fields) { Expands.AddRange(fields); return this; }
        public Query Take(int count) { TakeCount = count; return this; }
        public Query Sort(string field, string direction) { Sorts.Add(new Sort { Name = field, Direction = direction }); return this; }
    }

    public class Sort { public string Name, Direction; }
    /// <summary>
    /// Filters here are flat: they lack the nested predicates and the and/or condition that
    /// Syncfusion's WhereFilter carries.
    /// </summary>
    public class WhereFilter { public string Field, Operator; public object Value; public bool IgnoreCase; }
    public class SearchFilter { public List<string> Fields; public string Key, Operator; }
    public class DataResult { public IEnumerable Result; public int Count; }

    public class DataManagerRequest
    {
        public int Skip, Take;
        public bool RequiresCounts;
        public List<Sort> Sorted;
        public List<WhereFilter> Where;
        public List<SearchFilter> Search;
        public List<string> Expand;
    }

    public class DataAdaptor
    {
        public virtual object Read(DataManagerRequest dm, string key = null) => null;
        public virtual object Insert(DataManager dm, object value, string key) => null;
        public virtual object Remove(DataManager dm, object value, string keyField, string key) => null;
        public virtual object Update(DataManager dm, object value, string keyField, string key) => null;
        public virtual object BatchUpdate(DataManager dm, object Changed, object Added, object Deleted, string KeyField, string Key, int? dropIndex) => null;
    }

    public static class DataOperations
    {
        /// <summary>The value at a dotted path of properties, matched without regard to case.</summary>
        public static object GetValue(object item, string path)
        {
            foreach (var name in path.Split('.'))
                item = item?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.GetValue(item);
            return item;
        }

        static bool Matches(object value, string op, object key, bool ignoreCase)
        {
            string text = $"{value}", keyText = $"{key}";
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            // Any operator other than contains and startswith falls back to equality of the text
            // forms here, so 4 matches "4". Syncfusion also handles comparisons such as
            // greaterthan and notequal.
            return op switch { "contains" => text.Contains(keyText, comparison), "startswith" => text.StartsWith(keyText, comparison), _ => text.Equals(keyText, comparison) };
        }

        public static IEnumerable<T> PerformSearching<T>(IEnumerable<T> data, List<SearchFilter> search) =>
            search.Aggregate(data, (rows, s) => rows.Where(i => s.Fields.Any(f => Matches(GetValue(i, f), s.Operator, s.Key, true))));

        /// <summary>Stable sorts from the last key to the first.</summary>
        public static IEnumerable<T> PerformSorting<T>(IEnumerable<T> data, List<Sort> sorted) => Enumerable.Reverse(sorted).Aggregate(data, (rows, s) =>
            s.Direction == "Descending" ? rows.OrderByDescending(i => GetValue(i, s.Name)) : rows.OrderBy(i => GetValue(i, s.Name)));

        /// <summary>Keeps the rows that match every filter, or any of them when op is "or".</summary>
        public static IEnumerable<T> PerformFiltering<T>(IEnumerable<T> data, List<WhereFilter> where, string op)
        {
            Func<WhereFilter, bool> matches(T i) => w => Matches(GetValue(i, w.Field), w.Operator, w.Value, w.IgnoreCase);
            return data.Where(i => op == "or" ? where.Any(matches(i)) : where.All(matches(i)));
        }

        public static IEnumerable<T> PerformSkip<T>(IEnumerable<T> data, int skip) => data.Skip(skip);
        public static IEnumerable<T> PerformTake<T>(IEnumerable<T> data, int take) => data.Take(take);

        public static DataResult Execute<T>(IEnumerable<T> data, DataManagerRequest dm)
        {
            if (dm.Where?.Count > 0) data = PerformFiltering(data, dm.Where, "and");
            if (dm.Sorted?.Count > 0) data = PerformSorting(data, dm.Sorted);
            return new DataResult { Result = data.Skip(dm.Skip).Take(dm.Take > 0 ? dm.Take : int.MaxValue), Count = data.Count() };
        }
    }

    public class DataManager : SfPart
    {
        [Parameter] public string Url { get; set; }
        [Parameter] public Adaptors Adaptor { get; set; }
        [Parameter] public Type AdaptorInstance { get; set; }
        [Inject] HttpClient Http { get; set; }
        public DataAdaptor Instance;

        public async Task<DataResult> ReadAsync<T>(DataManagerRequest dm)
        {
            if (Adaptor == Adaptors.CustomAdaptor) return (DataResult)(Instance ??= (DataAdaptor)Activator.CreateInstance(AdaptorInstance)).Read(dm);
            var query = new List<string> { "$count=true" };
            if (dm.Expand?.Count > 0) query.Add("$expand=" + string.Join(",", dm.Expand));
            if (dm.Sorted?.Count > 0) query.Add("$orderby=" + string.Join(",", dm.Sorted.Select(s => s.Name + (s.Direction == "Descending" ? " desc" : ""))));
            // Only the multiselect filters here: on its text, ignoring case.
            if (dm.Where?.Count > 0) query.Add("$filter=" + Uri.EscapeDataString(string.Join(" and ", dm.Where.Select(w => $"{w.Operator}(tolower({w.Field}),'{$"{w.Value}".ToLower().Replace("'", "''")}')"))));
            if (dm.Skip > 0) query.Add("$skip=" + dm.Skip);
            if (dm.Take > 0) query.Add("$top=" + dm.Take);
            var reply = await Http.GetFromJsonAsync<JsonElement>(Url + "?" + string.Join("&", query));
            return new DataResult { Result = reply.GetProperty("value").Deserialize<List<T>>(JsonSerializerOptions.Web), Count = reply.GetProperty("@odata.count").GetInt32() };
        }
    }

    public class SfDataManager : DataManager { }
}
