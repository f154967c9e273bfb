/*
 * Holds the product rows and a one-shot callback; Accept or Cancel clears the callback, so later
 * Accept calls do nothing.
 */
using VeldaNex.Core.Entities;

namespace App.Client.Maui.Services;

public sealed class ProductAdditionSession
{
    public List<ProductInventoryRow> Products
    {
        set;
        get;
    } = new();

    public Action<decimal>? OnAccepted
    {
        set;
        get;
    }

    public void Accept(decimal totalBbl)
    {
        OnAccepted?.Invoke(totalBbl);
        OnAccepted = null;
    }

    public void Cancel() => OnAccepted = null;
}
