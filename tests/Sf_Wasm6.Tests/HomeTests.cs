/*
 * Renders the whole App and checks the home heading, the survey prompt and the nav links in order,
 * starting with the home page's empty href.
 */
using Bunit;
using Xunit;

namespace Sf_Wasm6.Tests;

public class HomeTests : PageTest
{
    [Fact]
    public void AppShowsHomePageWithSurveyPromptAndLinksToEveryPage()
    {
        var cut = Render<App>();

        Assert.Equal("Hello, world!", cut.Find("h1").TextContent);
        Assert.Equal("How is Blazor working for you?", cut.Find("div[role=alert] strong").TextContent);
        Assert.Equal(new[] { "", "GridCustomFilter", "GridMenuFilter", "Kanban", "multiselectCustom", "multiselect", "multiselectCheckboxGrouping" },
            cut.FindAll("nav a").Select(a => a.GetAttribute("href")));
    }
}
