// Stand-in for the in-app purchase service (IGSSInAppPurchases, PELDERIXInAppPurchases). It answers
// unpaid: every purchase ends in PurchaseCanceled, and nothing in it can be set to pay.
using System;
using UnityEngine;

public interface IGSSInAppPurchases
{
    void PurchaseSuccessful(string Id);
    void PurchaseCanceled(string Id);
}

public class PELDERIXInAppPurchases : MonoBehaviour
{
    public class SKU
    {
        public string ID;
    }

    public SKU[] SKUS;

    public static void PurchaseItem(string id, IGSSInAppPurchases listener)
    {
        Console.WriteLine("Store: " + id + " not paid");
        listener.PurchaseCanceled(id);
    }
}
