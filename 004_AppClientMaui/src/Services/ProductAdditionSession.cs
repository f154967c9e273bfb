/*
 * Passes product rows to a product-addition screen and returns the accepted barrel total once;
 * Cancel drops the callback without calling it.
 */
using System.Collections.Generic;
using VeldaNex.Core.Entities;

namespace App.Client.Maui.Services;

public sealed class ProductAdditionSession
{
    public List<ProductInventoryRow> Products { get; set; } = new();
    public Action<decimal>? OnAccepted { get; set; }

    public void Accept(decimal totalBbl)
    {
        OnAccepted?.Invoke(totalBbl);
        OnAccepted = null;
    }

    public void Cancel() => OnAccepted = null;
}
