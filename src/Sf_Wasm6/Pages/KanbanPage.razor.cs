/*
 * Builds a Kanban board of orders in code, loading them over OData from the Orders set under the
 * NorthwindUrl configuration setting. Cards fall into columns by the employee's country and into
 * swimlanes by the customer's country, and the query expands both related entities so those dotted
 * fields have values. OnInitializedAsync fills the shared _kanbanColumns list after a one-second
 * delay, which BuildRenderTree reads on every render. Blazor renders once while that delay is
 * pending, with no columns, and again when the method completes. OnSorting is wired to the board's
 * swimlane sorting event.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor;
using Syncfusion.Blazor.Data;
using Syncfusion.Blazor.Kanban;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Sf_Wasm6.Pages
{
    [Route("/Kanban")]
    public class KanbanPage : ComponentBase
    {
        [Inject]
        IConfiguration Configuration { get; set; }

        /// <summary>
        /// An expression-bodied property, so every render builds a new Query: Customer and Employee
        /// are expanded and at most ten orders are requested.
        /// </summary>
        Query _query => new Query().Expand(new List<string> { "Customer", "Employee" }).Take(10);

        List<KanbanColumn> _kanbanColumns = new List<KanbanColumn>();

        /// <summary>
        /// Shares its name with Syncfusion.Blazor.Kanban.KanbanColumn, which is why the render code
        /// names the library type in full.
        /// </summary>
        private class KanbanColumn
        {
            public string HeaderText { get; set; }
            public List<string> KeyField { get; set; }
        }

        public class Orders
        {
            public int OrderId { get; set; }
            public string ShipAddress { get; set; }
            public string ShipCity { get; set; }
            public Customers Customer { get; set; }
            public Employees Employee { get; set; }
        }

        public class Customers
        {
            public string CustomerId { get; set; }
            public string CompanyName { get; set; }
            public string Country { get; set; }
        }

        public class Employees
        {
            public int EmployeeId { get; set; }
            public string Country { get; set; }
            public string Title { get; set; }
        }

        /// <summary>
        /// Hand-written render tree: sequence numbers are fixed per call site and only need to rise
        /// within a block, so gaps are harmless but reusing one elsewhere would confuse diffing.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SfKanban<Orders>>(0);
            builder.AddAttribute(1, "KeyField", "Employee.Country");
            builder.AddAttribute(2, "Query", _query);
            builder.AddAttribute(3, "AllowDragAndDrop", false);
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<SfDataManager>(5);
                // A missing NorthwindUrl setting makes the indexer return null, and the
                // concatenation then yields just "/Orders".
                content.AddAttribute(6, "Url", Configuration["NorthwindUrl"] + "/Orders");
                content.AddAttribute(7, "Adaptor", Adaptors.ODataV4Adaptor);
                content.CloseComponent();

                content.OpenComponent<KanbanColumns>(9);
                content.AddAttribute(10, "ChildContent", (RenderFragment)(columns =>
                {
                    // Sequence numbers repeat on each pass, as usual for loops; the list is empty
                    // on the first render.
                    foreach (var column in _kanbanColumns)
                    {
                        columns.OpenComponent<Syncfusion.Blazor.Kanban.KanbanColumn>(11);
                        columns.AddAttribute(12, "HeaderText", column.HeaderText);
                        columns.AddAttribute(13, "KeyField", column.KeyField);
                        columns.AddAttribute(14, "AllowToggle", true);
                        columns.CloseComponent();
                    }
                }));
                content.CloseComponent();

                content.OpenComponent<KanbanCardSettings>(16);
                content.AddAttribute(17, "HeaderField", "ShipCity");
                content.AddAttribute(18, "ContentField", "ShipAddress");
                content.CloseComponent();

                content.OpenComponent<KanbanSwimlaneSettings>(20);
                content.AddAttribute(21, "KeyField", "Customer.Country");
                content.AddAttribute(22, "TextField", "Customer.Country");
                content.CloseComponent();

                content.OpenComponent<KanbanEvents<Orders>>(24);
                // Because the callback is created with this page as receiver, the page re-renders
                // after OnSorting returns.
                content.AddAttribute(25, "SwimlaneSorting", EventCallback.Factory.Create<SwimlaneSortEventArgs>(this, OnSorting));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            await Task.Delay(1000).ConfigureAwait(false);
            // The only column values are "UK" and "USA", each list holding one country.
            _kanbanColumns.Add(new KanbanColumn() { HeaderText = "UK", KeyField = new List<string> { "UK" } });
            _kanbanColumns.Add(new KanbanColumn() { HeaderText = "USA", KeyField = new List<string> { "USA" } });
        }

        /// <summary>
        /// Reorders the lanes to a fixed sequence: the lane at index 2 goes first, then 0, 1 and 3,
        /// skipping those that are not there; any lane past the fourth follows in its own order.
        /// </summary>
        public void OnSorting(SwimlaneSortEventArgs args)
        {
            if (args.SwimlaneRows.Count > 0)
            {
                var sortOrder = new List<int> { 2, 0, 1, 3 };
                // Indices 2, 0, 1, 3 come first, then the range from 4 of length equal to the lane
                // count, and the filter drops indices that don't exist. With 3 lanes the sequence
                // 2,0,1,3,4,5,6 becomes 2,0,1; with 6 lanes it becomes 2,0,1,3,4,5.
                args.SwimlaneRows = sortOrder.Concat(Enumerable.Range(sortOrder.Count, args.SwimlaneRows.Count)).Where(i => i < args.SwimlaneRows.Count).Select(i => args.SwimlaneRows[i]).ToList();
            }
        }
    }
}
