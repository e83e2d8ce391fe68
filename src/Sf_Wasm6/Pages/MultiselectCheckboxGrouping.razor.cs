/*
 * Renders a checkbox multi-select over a fixed in-memory list of vegetables, grouped by Category.
 * Group header checkboxes and a select-all box are switched on through public bool properties that
 * are read on every render, so a change in code shows only after the next render. The value type
 * is a string array, matching the Vegetable field chosen as the value. No Value or ValueChanged is
 * bound, so the selection is kept only inside the component.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Syncfusion.Blazor.DropDowns;
using System.Collections.Generic;

namespace Sf_Wasm6.Pages
{ 
    [Route("/multiselectCheckboxGrouping")]
    public class MultiselectCheckboxGrouping : ComponentBase
    {
        /// <summary>
        /// Plain properties rather than component parameters: nothing outside this class sets them
        /// through markup.
        /// </summary>
        public bool ShowSelectAllCheckBox { get; set; } = true;
        public bool EnableSelectionOrders { get; set; } = false;
        public bool EnableCheckBox { get; set; } = true;

        /// <summary>
        /// Eleven items in three groups: Leafy and Salad has five, Beans three, Bulb and Stem
        /// three. ID is not referenced by the field settings.
        /// </summary>
        private List<Vegetables> VegetablesList = new List<Vegetables>()
        {
            new Vegetables() { Vegetable = "Cabbage" ,  Category = "Leafy and Salad" , ID= "item1"},
            new Vegetables() { Vegetable = "Chickpea" , Category = "Beans" , ID= "item2" },
            new Vegetables() { Vegetable = "Garlic" , Category = "Bulb and Stem", ID= "item3"},
            new Vegetables() { Vegetable = "Green bean" ,  Category = "Beans" , ID= "item4"},
            new Vegetables() { Vegetable = "Horse gram" , Category = "Beans" , ID= "item5"},
            new Vegetables() { Vegetable = "Nopal" ,  Category = "Bulb and Stem" , ID= "item6"},
            new Vegetables() { Vegetable = "Onion" , Category = "Bulb and Stem" , ID= "item7"},
            new Vegetables() { Vegetable = "Pumpkins" , Category = "Leafy and Salad" , ID= "item8"},
            new Vegetables() { Vegetable = "Spinach" , Category = "Leafy and Salad" , ID= "item9"},
            new Vegetables() { Vegetable = "Wheat grass" , Category = "Leafy and Salad" , ID= "item10"},
            new Vegetables() { Vegetable = "Yarrow", Category = "Leafy and Salad" , ID= "item11"},
        };
        public class Vegetables
        {
            public string Vegetable { get; set; }
            public string Category { get; set; }
            public string ID { get; set; }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // TValue is string[] because each selected item contributes its Vegetable string to
            // the value.
            builder.OpenComponent<SfMultiSelect<string[], Vegetables>>(0);
            builder.AddAttribute(1, "AllowFiltering", true);
            builder.AddAttribute(2, "Mode", VisualMode.CheckBox);
            builder.AddAttribute(3, "Width", "250px");
            builder.AddAttribute(4, "Placeholder", "Select a vegetable");
            builder.AddAttribute(5, "DataSource", VegetablesList);
            builder.AddAttribute(6, "ShowSelectAll", ShowSelectAllCheckBox);
            builder.AddAttribute(7, "EnableSelectionOrder", EnableSelectionOrders);
            builder.AddAttribute(8, "FilterBarPlaceholder", "Search Vegetables");
            // With group checkboxes, the header of a category such as Beans can check all three of
            // its items at once.
            builder.AddAttribute(9, "EnableGroupCheckBox", EnableCheckBox);
            builder.AddAttribute(10, "PopupHeight", "350px");
            builder.AddAttribute(11, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<MultiSelectFieldSettings>(12);
                // GroupBy and Value must name properties of Vegetables exactly; GroupBy yields the
                // three category headers.
                content.AddAttribute(13, "GroupBy", "Category");
                content.AddAttribute(14, "Value", "Vegetable");
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
