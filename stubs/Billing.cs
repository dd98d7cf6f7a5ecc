// Stand-in for the in-app billing service: the component on the "StartUpGameObject" Resources
// prefab that receives the shops' Buy(sku). It answers unpaid: the purchase is refused and
// nothing is granted. Only a test may make it pay; then, as the store's callback would, it sends
// AnimInApp(sku) to the shop on the main camera.
using UnityEngine;

public class InAppBilling : MonoBehaviour
{
    /// <summary>Set by a test's own call only; Engine.Reset clears it.</summary>
    public static bool paysForTest;

    void Buy(string sku)
    {
        if (!paysForTest)
        {
            Debug.Log("Buy " + sku + ": not paid, nothing granted");
            return;
        }
        Debug.Log("Buy " + sku + ": paid");
        Camera.main.gameObject.SendMessage("AnimInApp", sku);
    }
}
