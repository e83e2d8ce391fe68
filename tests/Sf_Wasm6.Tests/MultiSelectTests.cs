/*
 * Opens each multiselect page by clicking its bordered box. It then checks how many items load,
 * how typing narrows them, and what selecting, clearing or ticking puts into the box.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Sf_Wasm6.Pages;
using Xunit;

namespace Sf_Wasm6.Tests;

public class MultiSelectTests : PageTest
{
    /// <summary>Opens the list by clicking the box, as a user does.</summary>
    IRenderedComponent<T> Open<T>() where T : IComponent
    {
        var cut = Render<T>();
        cut.Find("div[style='border:1px solid gray']").Click();
        return cut;
    }

    static string Box<T>(IRenderedComponent<T> cut) where T : IComponent => cut.Find("div[style='border:1px solid gray']").TextContent;

    [Fact]
    public void CustomAdaptorPageReadsTwentyOrdersByCustomerFiltersAndTicks()
    {
        var cut = Open<MultiSelectCustomPage>();

        cut.WaitForAssertion(() => Assert.Equal(20, cut.FindAll("span[title]").Count));
        // Titles read as the id, then the customer in parentheses, so the second word is the
        // customer, parentheses included; the list must already be in ordinal order of it.
        var customers = cut.FindAll("span[title]").Select(s => s.GetAttribute("title").Split(' ')[1]).ToList();
        Assert.Equal(customers.Order(StringComparer.Ordinal), customers);

        cut.Find("input:not([type])").Input("101");
        cut.WaitForAssertion(() => Assert.Equal(10, cut.FindAll("span[title]").Count));
        var order = MultiSelectCustomPage.Orders.Single(o => o.OrderID == 1013);
        var item = cut.FindAll("span[title]").Single(s => s.TextContent == "1013");
        Assert.Equal($"1013 ({order.CustomerID})", item.GetAttribute("title"));

        item.ParentElement.Click();
        Assert.StartsWith("1013", Box(cut));
        // The box's button clears the choice and brings back the placeholder text.
        cut.Find("div[style='border:1px solid gray'] button").Click();
        Assert.StartsWith("Select an order", Box(cut));
    }

    [Fact]
    public void ODataPageReadsContactsByCityAndFiltersOnContactName()
    {
        var cut = Open<MultiSelectOdataPage>();

        cut.WaitForAssertion(() => Assert.Equal(20, cut.FindAll("span[title]").Count), TimeSpan.FromSeconds(10));
        Assert.Equal("Regina Murphy (Suppliers)", cut.Find("span[title]").GetAttribute("title"));

        // Capitals still match, because the stub DataManager lowercases both field and value in
        // the $filter it sends.
        cut.Find("input:not([type])").Input("MARIA");
        cut.WaitForAssertion(() => Assert.Equal("Maria Anders (Customers)", cut.Find("span[title]").GetAttribute("title")), TimeSpan.FromSeconds(10));
        Assert.Single(cut.FindAll("span[title]"));
    }

    [Fact]
    public void GroupingPageTicksAGroupFromItsHeadingAndAllFromSelectAll()
    {
        var cut = Open<MultiselectCheckboxGrouping>();

        Assert.Equal(new[] { "Leafy and Salad", "Beans", "Bulb and Stem" }, cut.FindAll("b").Select(b => b.TextContent));
        Assert.Equal("Search Vegetables", cut.Find("input:not([type])").GetAttribute("placeholder"));
        // Ticking the second group's heading checkbox selects that group's items in list order.
        cut.FindAll("b")[1].ParentElement.QuerySelector("input").Change(true);
        Assert.StartsWith("Chickpea, Green bean, Horse gram", Box(cut));
        // The checkbox inside the label selects the items of every group, eleven in all.
        cut.Find("label input").Change(true);
        Assert.Equal(11, Box(cut).Split(", ").Length);
    }
}
