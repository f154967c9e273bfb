/*
 * Converts catalog products, packages and services to and from editable rows whose bindable
 * properties the toolkit generates from the private fields. Numbers are kept as text so users can
 * type freely. From copies an entity into a new row and formats nullable numbers as text. ToEntity
 * builds a new entity from the row, trims text and parses numbers with DecimalText.Parse. A field
 * copied in only one direction is lost on a round trip.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using App.Core.Data;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.ViewModels;

public partial class InventoryProductRow : ObservableObject
{
    [ObservableProperty]
    private int _id;

    [ObservableProperty]
    private string _product = "";

    [ObservableProperty]
    private string _unit = "";

    [ObservableProperty]
    private string _group = "";

    [ObservableProperty]
    private string _priceText = "";

    [ObservableProperty]
    private string _specificGravityText = "";

    [ObservableProperty]
    private string _initialText = "";

    [ObservableProperty]
    private bool _display = true;

    [ObservableProperty]
    private bool _volumeAddition;

    [ObservableProperty]
    private bool _concentration;

    [ObservableProperty]
    private bool _tax;

    /// <summary>
    /// From never sets RowNumber and ToEntity never reads it, so it stays in the row and never
    /// reaches the entity.
    /// </summary>
    [ObservableProperty]
    private int _rowNumber;

    /// <summary>
    /// The format drops trailing zeros but keeps every significant digit, so 12.50 shows as "12.5"
    /// and 3 as "3". A null value becomes an empty string.
    /// </summary>
    public static InventoryProductRow From(WellCatalogProduct p) => new()
    {
        Id = p.Id,
        Product = p.Product,
        Unit = p.Unit,
        Group = p.Group ?? "",
        PriceText = p.Price?.ToString("0.############################") ?? "",
        SpecificGravityText = p.SpecificGravity?.ToString("0.############################") ?? "",
        InitialText = p.Initial?.ToString("0.############################") ?? "",
        Display = p.Display,
        VolumeAddition = p.VolumeAddition,
        Concentration = p.Concentration,
        Tax = p.Tax
    };

    public WellCatalogProduct ToEntity() => new()
    {
        Id = Id,
        Product = Product.Trim(),
        Unit = Unit.Trim(),
        Group = NullIfEmpty(Group),
        Price = DecimalText.Parse(PriceText),
        SpecificGravity = DecimalText.Parse(SpecificGravityText),
        Initial = DecimalText.Parse(InitialText),
        Display = Display,
        VolumeAddition = VolumeAddition,
        Concentration = Concentration,
        Tax = Tax
    };

    /// <summary>
    /// A blank or whitespace-only group is saved as null rather than as text. Any other group is
    /// trimmed.
    /// </summary>
    private static string? NullIfEmpty(string? s) => string.IsNullOrWhiteSpace(s) ? null : s.Trim();
}

public partial class InventoryPackageRow : ObservableObject
{
    [ObservableProperty]
    private string _package = "";

    [ObservableProperty]
    private string _unit = "";

    [ObservableProperty]
    private string _priceText = "";

    [ObservableProperty]
    private string _initialText = "";

    [ObservableProperty]
    private bool _tax;

    /// <summary>
    /// Unlike the other members, Id is init-only and not observable, so it is fixed when From
    /// creates the row.
    /// </summary>
    public int Id { get; init; }

    public static InventoryPackageRow From(WellCatalogPackage p) => new()
    {
        Id = p.Id,
        Package = p.Package,
        Unit = p.Unit,
        PriceText = p.Price?.ToString("0.############################") ?? "",
        InitialText = p.Initial?.ToString("0.############################") ?? "",
        Tax = p.Tax
    };

    public WellCatalogPackage ToEntity() => new()
    {
        Id = Id,
        Package = Package.Trim(),
        Unit = Unit.Trim(),
        Price = DecimalText.Parse(PriceText),
        Initial = DecimalText.Parse(InitialText),
        Tax = Tax
    };
}

public partial class InventoryServiceRow : ObservableObject
{
    [ObservableProperty]
    private string _name = "";

    [ObservableProperty]
    private string _unit = "";

    [ObservableProperty]
    private string _priceText = "";

    [ObservableProperty]
    private bool _tax;

    public static InventoryServiceRow From(WellCatalogService s) => new()
    {
        Name = s.Name,
        Unit = s.Unit,
        PriceText = s.Price?.ToString("0.############################") ?? "",
        Tax = s.Tax
    };

    /// <summary>
    /// Service rows have no Id, so ToEntity sets only the name, unit, price and tax.
    /// </summary>
    public WellCatalogService ToEntity() => new()
    {
        Name = Name.Trim(),
        Unit = Unit.Trim(),
        Price = DecimalText.Parse(PriceText),
        Tax = Tax
    };
}
