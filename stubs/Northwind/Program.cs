// Stand-in for the public Northwind OData sample service: the two entity sets that this app reads, with a few of the sample's rows.
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.OData;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Routing.Controllers;
using Microsoft.OData.ModelBuilder;

var model = new ODataConventionModelBuilder();
model.EntitySet<Order>("Orders");
model.EntitySet<Customer_and_Suppliers_by_City>("Customer_and_Suppliers_by_Cities");
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddCors();
builder.Services.AddControllers().AddOData(options => options.EnableQueryFeatures().AddRouteComponents(model.GetEdmModel()));
var app = builder.Build();
app.UseCors(policy => policy.AllowAnyOrigin().AllowAnyHeader());
app.MapControllers();
app.Run();

/// <summary>
/// Orders here carry five properties and ten fixed rows; the public Northwind Orders set has many
/// more of each, with fields such as OrderDate and Freight.
/// </summary>
public class Order
{
    public int OrderID { get; set; }
    public string ShipAddress { get; set; }
    public string ShipCity { get; set; }
    public Customer Customer { get; set; }
    public Employee Employee { get; set; }
}

/// <summary>
/// Customer keeps only three of the public entity's fields.
/// </summary>
public class Customer
{
    public string CustomerID { get; set; }
    public string CompanyName { get; set; }
    public string Country { get; set; }
}

/// <summary>
/// Employee lacks the names and other fields of the public entity, and its rows are only the five
/// employees that the orders refer to.
/// </summary>
public class Employee
{
    public int EmployeeID { get; set; }
    public string Country { get; set; }
    public string Title { get; set; }
}

public class Customer_and_Suppliers_by_City
{
    public string City { get; set; }
    [Key] public string CompanyName { get; set; }
    public string ContactName { get; set; }
    public string Relationship { get; set; }
}

public class OrdersController : ODataController
{
    static readonly Dictionary<string, Customer> Customers = """
        VINET|Vins et alcools Chevalier|France
        TOMSP|Toms Spezialitäten|Germany
        HANAR|Hanari Carnes|Brazil
        VICTE|Victuailles en stock|France
        SUPRD|Suprêmes délices|Belgium
        CHOPS|Chop-suey Chinese|Switzerland
        RICSU|Richter Supermarkt|Switzerland
        WELLI|Wellington Importadora|Brazil
        HILAA|HILARION-Abastos|Venezuela
        """.Split('\n').Select(r => r.Split('|')).ToDictionary(f => f[0], f => new Customer { CustomerID = f[0], CompanyName = f[1], Country = f[2] });

    static readonly Dictionary<string, Employee> Employees = """
        3|USA|Sales Representative
        4|USA|Sales Representative
        5|UK|Sales Manager
        6|UK|Sales Representative
        9|UK|Sales Representative
        """.Split('\n').Select(r => r.Split('|')).ToDictionary(f => f[0], f => new Employee { EmployeeID = int.Parse(f[0]), Country = f[1], Title = f[2] });

    static readonly List<Order> Orders = """
        10248|VINET|5|59 rue de l'Abbaye|Reims
        10249|TOMSP|6|Luisenstr. 48|Münster
        10250|HANAR|4|Rua do Paço, 67|Rio de Janeiro
        10251|VICTE|3|2, rue du Commerce|Lyon
        10252|SUPRD|4|Boulevard Tirou, 255|Charleroi
        10253|HANAR|3|Rua do Paço, 67|Rio de Janeiro
        10254|CHOPS|5|Hauptstr. 31|Bern
        10255|RICSU|9|Starenweg 5|Genève
        10256|WELLI|3|Rua do Mercado, 12|Resende
        10257|HILAA|4|Carrera 22 con Ave. Carlos Soublette #8-35|San Cristóbal
        """.Split('\n').Select(r => r.Split('|')).Select(f => new Order { OrderID = int.Parse(f[0]), Customer = Customers[f[1]], Employee = Employees[f[2]], ShipAddress = f[3], ShipCity = f[4] }).ToList();

    [EnableQuery]
    public IQueryable<Order> Get() => Orders.AsQueryable();
}

public class Customer_and_Suppliers_by_CitiesController : ODataController
{
    static readonly List<Customer_and_Suppliers_by_City> Rows = """
        Berlin|Alfreds Futterkiste|Maria Anders|Customers
        México D.F.|Ana Trujillo Emparedados y helados|Ana Trujillo|Customers
        México D.F.|Antonio Moreno Taquería|Antonio Moreno|Customers
        London|Around the Horn|Thomas Hardy|Customers
        Luleå|Berglunds snabbköp|Christina Berglund|Customers
        Mannheim|Blauer See Delikatessen|Hanna Moos|Customers
        Strasbourg|Blondesddsl père et fils|Frédérique Citeaux|Customers
        Madrid|Bólido Comidas preparadas|Martín Sommer|Customers
        Marseille|Bon app'|Laurence Lebihan|Customers
        Tsawassen|Bottom-Dollar Markets|Elizabeth Lincoln|Customers
        London|B's Beverages|Victoria Ashworth|Customers
        Buenos Aires|Cactus Comidas para llevar|Patricio Simpson|Customers
        México D.F.|Centro comercial Moctezuma|Francisco Chang|Customers
        Bern|Chop-suey Chinese|Yang Wang|Customers
        São Paulo|Comércio Mineiro|Pedro Afonso|Customers
        London|Consolidated Holdings|Elizabeth Brown|Customers
        London|Exotic Liquids|Charlotte Cooper|Suppliers
        New Orleans|New Orleans Cajun Delights|Shelley Burke|Suppliers
        Ann Arbor|Grandma Kelly's Homestead|Regina Murphy|Suppliers
        Tokyo|Tokyo Traders|Yoshi Nagase|Suppliers
        Oviedo|Cooperativa de Quesos 'Las Cabras'|Antonio del Valle Saavedra|Suppliers
        Osaka|Mayumi's|Mayumi Ohno|Suppliers
        Melbourne|Pavlova, Ltd.|Ian Devling|Suppliers
        Manchester|Specialty Biscuits, Ltd.|Peter Wilson|Suppliers
        Göteborg|PB Knäckebröd AB|Lars Peterson|Suppliers
        Sao Paulo|Refrescos Americanas LTDA|Carlos Diaz|Suppliers
        """.Split('\n').Select(r => r.Split('|')).Select(f => new Customer_and_Suppliers_by_City { City = f[0], CompanyName = f[1], ContactName = f[2], Relationship = f[3] }).ToList();

    [EnableQuery]
    public IQueryable<Customer_and_Suppliers_by_City> Get() => Rows.AsQueryable();
}
