using Bunit;
using Sf_Wasm6.Pages;
using Syncfusion.Blazor.Kanban;
using Xunit;

namespace Sf_Wasm6.Tests;

public class KanbanTests : PageTest
{
    [Fact]
    public void BoardShowsOrdersUnderEmployeeCountryInSortedCustomerCountryLanes()
    {
        var cut = Render<KanbanPage>();

        cut.WaitForAssertion(() =>
        {
            Assert.Equal(new[] { "UK", "USA" }, cut.FindAll("tr:first-child th").Select(th => th.FirstChild.TextContent.Trim()));
            Assert.Equal(new[] { "France", "Belgium", "Brazil", "Germany", "Switzerland", "Venezuela" }, cut.FindAll("th[colspan]").Select(th => th.TextContent));
        }, TimeSpan.FromSeconds(10));
        // The row after the France lane header holds that lane's cells. Cell 0 is the UK column,
        // where order 10248 (customer VINET in France, employee 5 in the UK) shows its ship city
        // and address.
        var franceUk = cut.FindAll("th[colspan]")[0].ParentElement.NextElementSibling.Children[0];
        Assert.Equal("Reims59 rue de l'Abbaye", franceUk.TextContent);

        // Clicking the first column's header button collapses it, which empties that cell.
        cut.Find("th button").Click();
        cut.WaitForAssertion(() => Assert.Empty(cut.FindAll("th[colspan]")[0].ParentElement.NextElementSibling.Children[0].Children));
    }

    [Fact]
    public void SortingKeepsEveryLaneOfAShortOrEmptyList()
    {
        var args = new SwimlaneSortEventArgs { SwimlaneRows = new() };
        new KanbanPage().OnSorting(args);
        Assert.Empty(args.SwimlaneRows);

        args.SwimlaneRows = new() { new() { KeyField = "Belgium" }, new() { KeyField = "Brazil" } };
        new KanbanPage().OnSorting(args);
        Assert.Equal(new[] { "Belgium", "Brazil" }, args.SwimlaneRows.Select(r => r.KeyField));
    }
}
