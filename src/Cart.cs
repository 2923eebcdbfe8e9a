using System.Collections.Generic;

/// <summary>
/// The visitor's shopping cart, kept in session under "cart"; the header shows how many items it holds.
/// </summary>
public class Cart
{
    public List<object> Items { get; } = new List<object>();
}
