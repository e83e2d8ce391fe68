using Bunit;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Sf_Wasm6.Tests;

/// <summary>Renders pages with the services the app gives them: its HttpClient and the NorthwindUrl setting, here aimed at the Northwind stand-in hosted in the test.</summary>
public abstract class PageTest : BunitContext
{
    static readonly WebApplicationFactory<OrdersController> Northwind = new();

    protected PageTest()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddSingleton(Northwind.CreateClient());
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> { ["NorthwindUrl"] = "http://localhost" }).Build());
    }
}
