/*
 * Shows a product's price on a menu button and starts its in-app purchase when touched. The button
 * stays inert until ShopController reports product data downloaded, checked at Awake and OnEnable
 * or signalled later through OnProductsDataDownloaded, which marks it ready and refreshes the
 * price text.
 */
using UnityEngine;

public class ShopButton : MenuButton
{
    public ShopController.ShopProductsEnum product;
    public TextMesh price_textMesh;

    bool ready = false;

    void Awake()
    {
        if (ShopController.Instance.productsDataDonwloaded)
        {
            OnProductsDownloaded();
        }
        else
        {
            // Before download this shows whatever GetPrice returns now but leaves the button
            // inert.
            UpdatePrice();
        }
    }

    void UpdatePrice()
    {
        price_textMesh.text = ShopController.Instance.GetPrice(product);
    }

    void OnEnable()
    {
        ShopController.Instance.OnProductsDataDownloaded += OnProductsDownloaded;

        if(ShopController.Instance.productsDataDonwloaded)
        {
            OnProductsDownloaded();
        }
    }

    void OnDisable()
    {
        if(ShopController.Instance != null)
        {
            ShopController.Instance.OnProductsDataDownloaded -= OnProductsDownloaded;
        }
    }

    void OnProductsDownloaded()
    {
        ready = true;

        UpdatePrice();
    }

    /// <summary>
    /// Executed on every click
    /// </summary>
    public override void OnTouch()
    {
        if(ready == false)
        {
            return;
        }

        // IsConsumable picks which IAP call runs; both report back through OnPurchase.
        if (ShopController.Instance.IsConsumable(product))
        {
            IAP.purchaseConsumableProduct(ShopController.Instance.GetProductId(product), OnPurchase );
        }
        else
        {
            IAP.purchaseNonconsumableProduct(ShopController.Instance.GetProductId(product), OnPurchase );
        }
    }

    void OnPurchase(bool purchased, string error)
    {
        if(purchased)
        {
            // Only a successful purchase reaches ConsumeProduct; a failure is only logged, and
            // only when showDebug is set.
            ShopController.Instance.ConsumeProduct(product);
        }
        else
        {
            if(ShopController.Instance.showDebug) Debug.Log("IAP - purchase failed: " + error);
        }
    }
}
