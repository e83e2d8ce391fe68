/*
 * Shows a checkbox multi-select over customers and suppliers fetched through the OData v4 adaptor
 * rather than held in memory. The query asks for twenty rows sorted by City, filtering matches
 * typed text with Contains, and virtualization is switched on. Each item shows its ContactName and
 * carries a tooltip with the contact's name and Relationship. Selected rows are bound two-way to
 * _selectedItems via Value, ValueChanged and ValueExpression.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor;
using Syncfusion.Blazor.Data;
using Syncfusion.Blazor.DropDowns;
using System;
using System.Linq.Expressions;

namespace Sf_Wasm6.Pages
{
    [Route("/multiselect")]
    public class MultiSelectOdataPage : ComponentBase
    {
        [Inject]
        IConfiguration Configuration { get; set; }

        /// <summary>
        /// Holds the selected rows as whole objects, because the component's value type is an array
        /// of the row class.
        /// </summary>
        private CustomersAndSuppliers[] _selectedItems { get; set; }
        /// <summary>
        /// Asks for twenty rows ordered by City ascending; the name must match the service's City
        /// field.
        /// </summary>
        private readonly Query LocalDataQuery = new Query().Take(20).Sort("City", "Ascending");

        /// <summary>
        /// Row shape for the service's entity set; City and ContactName are the fields the query
        /// and field settings refer to.
        /// </summary>
        public class CustomersAndSuppliers
        {
            public string City { get; set; }
            public string CompanyName { get; set; }
            public string ContactName { get; set; }
            public string Relationship { get; set; }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SfMultiSelect<CustomersAndSuppliers[], CustomersAndSuppliers>>(0);
            builder.AddAttribute(1, "Query", LocalDataQuery);
            builder.AddAttribute(2, "Mode", VisualMode.CheckBox);
            builder.AddAttribute(3, "Placeholder", "Select a customer/supplier");
            builder.AddAttribute(4, "FloatLabelType", Syncfusion.Blazor.Inputs.FloatLabelType.Auto);
            builder.AddAttribute(5, "ShowClearButton", true);
            builder.AddAttribute(6, "ShowDropDownIcon", true);
            builder.AddAttribute(7, "AllowFiltering", true);
            builder.AddAttribute(8, "FilterType", Syncfusion.Blazor.DropDowns.FilterType.Contains);
            builder.AddAttribute(9, "EnableVirtualization", true);
            builder.AddAttribute(10, "Value", _selectedItems);
            // Each selection change stores the new array, and the next render passes it back as
            // Value.
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<CustomersAndSuppliers[]>(this, (CustomersAndSuppliers[] value) => _selectedItems = value));
            // Completes the Value/ValueChanged/ValueExpression trio that @bind-Value would
            // produce.
            builder.AddAttribute(12, "ValueExpression", (Expression<Func<CustomersAndSuppliers[]>>)(() => _selectedItems));
            builder.AddAttribute(13, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<SfDataManager>(14);
                // Rows come from the Northwind service at the NorthwindUrl setting.
                content.AddAttribute(15, "Url", Configuration["NorthwindUrl"] + "/Customer_and_Suppliers_by_Cities/");
                content.AddAttribute(16, "Adaptor", Adaptors.ODataV4Adaptor);
                content.CloseComponent();

                content.OpenComponent<MultiSelectFieldSettings>(18);
                // ContactName is the text shown for selected items and the text that filtering
                // runs against.
                content.AddAttribute(19, "Text", "ContactName");
                content.CloseComponent();

                content.OpenComponent<MultiSelectTemplates<CustomersAndSuppliers>>(21);
                content.AddAttribute(22, "ItemTemplate", (RenderFragment<CustomersAndSuppliers>)(item => template =>
                {
                    template.OpenElement(23, "span");
                    // A missing Relationship leaves empty parentheses after the name, since
                    // concatenating null adds nothing.
                    template.AddAttribute(24, "title", item.ContactName + " (" + item.Relationship + ")");
                    template.AddContent(25, item.ContactName);
                    template.CloseElement();
                }));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
