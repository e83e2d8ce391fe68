/*
 * Shows a checkbox multi-select of orders that are generated in memory and served through a custom
 * DataAdaptor instead of a remote service. OnInitialized fills the static Orders list, and
 * CustomAdaptor.Read, given to the data manager as a type and so holding no page reference, reads
 * that static list for every request. Read applies the request's search, sort and filter, counts
 * the matches, then pages them. The chosen orders flow back through ValueChanged into
 * _selectedItems, which the next render passes in as Value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor;
using Syncfusion.Blazor.Data;
using Syncfusion.Blazor.DropDowns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Sf_Wasm6.Pages
{
    [Route("/multiselectCustom")]
    public class MultiSelectCustomPage : ComponentBase
    {
        /// <summary>
        /// Holds the selected Order objects, written by ValueChanged and read back as Value.
        /// </summary>
        private Order[] _selectedItems { get; set; }
        /// <summary>
        /// Requests twenty rows sorted by CustomerID ascending.
        /// </summary>
        private readonly Query LocalDataQuery = new Query().Take(20).Sort("CustomerID", "Ascending");

        public class Order
        {
            public int OrderID { get; set; }
            public string CustomerID { get; set; }
            public double Freight { get; set; }
        }

        /// <summary>
        /// Static so the adaptor can reach it; every instance of the page shares it, and each
        /// initialization replaces it.
        /// </summary>
        public static List<Order> Orders { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SfMultiSelect<Order[], Order>>(0);
            builder.AddAttribute(1, "Query", LocalDataQuery);
            builder.AddAttribute(2, "Mode", VisualMode.CheckBox);
            builder.AddAttribute(3, "Placeholder", "Select an order");
            builder.AddAttribute(4, "FloatLabelType", Syncfusion.Blazor.Inputs.FloatLabelType.Auto);
            builder.AddAttribute(5, "ShowClearButton", true);
            builder.AddAttribute(6, "ShowDropDownIcon", true);
            builder.AddAttribute(7, "AllowFiltering", true);
            builder.AddAttribute(8, "FilterType", Syncfusion.Blazor.DropDowns.FilterType.Contains);
            builder.AddAttribute(9, "EnableVirtualization", true);
            builder.AddAttribute(10, "Value", _selectedItems);
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<Order[]>(this, (Order[] value) => _selectedItems = value));
            // Completes the Value/ValueChanged/ValueExpression trio that @bind-Value would
            // produce.
            builder.AddAttribute(12, "ValueExpression", (Expression<Func<Order[]>>)(() => _selectedItems));
            builder.AddAttribute(13, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<SfDataManager>(14);
                // The adaptor is supplied as a type and paired with the CustomAdaptor mode on the
                // next line.
                content.AddAttribute(15, "AdaptorInstance", typeof(CustomAdaptor));
                content.AddAttribute(16, "Adaptor", Adaptors.CustomAdaptor);
                content.CloseComponent();

                content.OpenComponent<MultiSelectFieldSettings>(18);
                content.AddAttribute(19, "Text", "OrderID");
                content.CloseComponent();

                content.OpenComponent<MultiSelectTemplates<Order>>(21);
                content.AddAttribute(22, "ItemTemplate", (RenderFragment<Order>)(item => template =>
                {
                    template.OpenElement(23, "span");
                    // The tooltip reads, for example, "1005 (ANTON)", while the visible text is
                    // only the id.
                    template.AddAttribute(24, "title", item.OrderID.ToString() + " (" + item.CustomerID + ")");
                    template.AddContent(25, item.OrderID);
                    template.CloseElement();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // Makes 75 orders with ids 1001 to 1075 and Freight 2.1 times the index, so the first
            // has 2.1; each CustomerID is drawn at random from five codes and so changes between
            // initializations.
            Orders = Enumerable.Range(1, 75).Select(x => new Order()
            {
                OrderID = 1000 + x,
                CustomerID = new string[] { "ALFKI", "ANANTR", "ANTON", "BLONP", "BOLID" }[new Random().Next(5)],
                Freight = 2.1 * x
            }).ToList();
        }
        public class CustomAdaptor : DataAdaptor
        {
            /// <summary>
            /// The count is taken after searching, sorting and filtering but before paging, so it
            /// is the total of matches: if a filter leaves 30 of the 75 orders, Skip 20 and Take 20
            /// return the last 10 with Count 30.
            /// </summary>
            public override object Read(DataManagerRequest dm, string key = null)
            {
                Console.WriteLine($"Skip: {dm.Skip}, Take: {dm.Take}");
                IEnumerable<Order> DataSource = Orders;
                if (dm.Search != null && dm.Search.Count > 0)
                {
                    DataSource = DataOperations.PerformSearching(DataSource, dm.Search);  //Search
                }
                if (dm.Sorted != null && dm.Sorted.Count > 0) //Sorting
                {
                    DataSource = DataOperations.PerformSorting(DataSource, dm.Sorted);
                }
                if (dm.Where != null && dm.Where.Count > 0) //Filtering
                {
                    // The first predicate's Operator is passed as the condition joining all
                    // predicates.
                    DataSource = DataOperations.PerformFiltering(DataSource, dm.Where, dm.Where[0].Operator);
                }
                int count = DataSource.Cast<Order>().Count();
                // A Skip or Take of zero skips that step, so a zero Take returns every remaining
                // row.
                if (dm.Skip != 0)
                {
                    DataSource = DataOperations.PerformSkip(DataSource, dm.Skip); //Paging
                }
                if (dm.Take != 0)
                {
                    DataSource = DataOperations.PerformTake(DataSource, dm.Take);
                }
                // A DataResult carrying the total is returned only when the request asks for
                // counts; otherwise the bare sequence is returned.
                return dm.RequiresCounts ? new DataResult() { Result = DataSource, Count = count } : (object)DataSource;
            }
        }
    }
}
