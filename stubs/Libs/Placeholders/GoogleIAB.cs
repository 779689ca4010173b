// Stand-in of the Google Play in-app billing plugin (GoogleIAB): no store is reached, nothing is ever bought, so no purchase is owned to consume.
using System.Collections.Generic;

public static class GoogleIAB
{
    private static readonly HashSet<string> ownedProducts = new HashSet<string>();

    public static void consumeProduct(string productId)
    {
        if (productId != null)
        {
            ownedProducts.Remove(productId);
        }
    }
}
