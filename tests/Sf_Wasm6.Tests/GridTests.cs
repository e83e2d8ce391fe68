/*
 * Drives the two grid pages through bUnit, checking row counts, the custom filter dropdown, and
 * add, edit and delete through the menu-filter page's adaptor. It also calls that adaptor's Read
 * directly to check the order of filtering, sorting, counting and paging.
 */
using Bunit;
using Sf_Wasm6.Pages;
using Syncfusion.Blazor.Data;
using Xunit;

namespace Sf_Wasm6.Tests;

public class GridTests : PageTest
{
    [Fact]
    public void CustomFilterPageFiltersOnTheOrderPickedInItsDropdown()
    {
        var cut = Render<GridCustomFilterPage>();
        // Row counts include the header row, so 76 means the header plus 75 orders.
        cut.WaitForAssertion(() => Assert.Equal(76, cut.FindAll("tr").Count));

        cut.Find("th button").Click();
        var option = cut.FindAll("select#OrderID option").Single(o => o.TextContent == "1042");
        cut.Find("select#OrderID").Change(option.GetAttribute("value"));
        cut.FindAll("button").Single(b => b.TextContent == "Filter").Click();

        // Two rows remain: the header and the single order 1042.
        Assert.Equal(2, cut.FindAll("tr").Count);
        Assert.Equal("1042", cut.Find("td").TextContent);
    }

    [Fact]
    public void MenuFilterPagePagesAndEditsThroughItsAdaptor()
    {
        var cut = Render<GridWithMenuFilterPage>();
        // The header plus one page of eight rows; 75 items at eight a page make ten pages.
        cut.WaitForAssertion(() => Assert.Equal(9, cut.FindAll("tr").Count));
        Assert.Contains("Page 1 of 10 (75 items)", cut.Markup);
        void Toolbar(string item) => cut.FindAll("button").Single(b => b.TextContent == item).Click();

        Toolbar("Add");
        cut.FindAll("td input")[0].Change("2000");
        cut.FindAll("td input")[1].Change("NEWCO");
        cut.FindAll("td input")[2].Change("9.5");
        Toolbar("Update");
        // The added order goes to the front of the static list, so it heads the first page.
        var added = GridWithMenuFilterPage.Orders[0];
        Assert.Equal((2000, "NEWCO", 9.5), (added.OrderID, added.CustomerID, added.Freight));
        Assert.Equal("2000", cut.Find("td").TextContent);

        // Index 1 skips the header row; a double click opens that row for editing.
        cut.FindAll("tr")[1].DoubleClick();
        cut.FindAll("td input")[1].Change("EDITED");
        Toolbar("Update");
        Assert.Equal("EDITED", added.CustomerID);
        Assert.Equal("EDITED", cut.FindAll("td")[1].TextContent);

        cut.FindAll("tr")[1].Click();
        Toolbar("Delete");
        Assert.DoesNotContain(GridWithMenuFilterPage.Orders, o => o.OrderID == 2000);
        Assert.Equal("1001", cut.Find("td").TextContent);
    }

    [Fact]
    public void AdaptorReadSortsFiltersAndPagesCountingBeforePaging()
    {
        // Even ids get ALFKI and odd ones BOLID, with Freight equal to the id.
        GridWithMenuFilterPage.Orders = Enumerable.Range(1, 6).Select(i => new GridWithMenuFilterPage.Order { OrderID = i, CustomerID = i % 2 == 0 ? "ALFKI" : "BOLID", Freight = i }).ToList();
        var adaptor = new GridWithMenuFilterPage.CustomAdaptor();
        var request = new DataManagerRequest
        {
            Sorted = new() { new Sort { Name = "Freight", Direction = "Descending" } },
            Where = new() { new WhereFilter { Field = "CustomerID", Operator = "startswith", Value = "al", IgnoreCase = true } },
            Skip = 1, Take = 1, RequiresCounts = true
        };

        // The filter keeps 2, 4 and 6, and the count of 3 is taken before paging. The descending
        // sort gives 6, 4, 2, and skip 1, take 1 leaves 4.
        var result = (DataResult)adaptor.Read(request);
        Assert.Equal(3, result.Count);
        Assert.Equal(4, Assert.Single(result.Result.Cast<GridWithMenuFilterPage.Order>()).OrderID);

        request.RequiresCounts = false;
        request.Skip = 0;
        request.Where.Add(new WhereFilter { Field = "OrderID", Operator = "equal", Value = 4 });
        // With counts off, the adaptor returns the bare rows rather than a DataResult, and the
        // added OrderID equal to 4 filter narrows them to that one order.
        Assert.Equal(4, Assert.Single((IEnumerable<GridWithMenuFilterPage.Order>)adaptor.Read(request)).OrderID);
    }
}
