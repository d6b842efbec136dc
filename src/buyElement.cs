/*
 * Buys a shop element with premium currency. The price comes from the element, and payment_utils
 * on the same object decides whether it can be paid. resources_control under the parent deducts
 * the price, and the element is then added to the user_storage storage that matches its storage
 * type. It returns false without charging or storing anything when the check fails.
 */
using UnityEngine;

public class buyElement : MonoBehaviour
{
    [SerializeField]
    private GameObject dataObj;

    public bool BuyElement(elementClass elementToBuy)
    {
        user_resources tmp_userResources = dataObj.GetComponent<user_resources>();

        int tmp_price = elementToBuy.GetPrice();

        payment_utils tmp_payment = gameObject.GetComponent<payment_utils>();
        if (tmp_payment.CheckForPremium(tmp_price))
        {
            resources_control tmp_resources = transform.parent.gameObject.GetComponentInChildren<resources_control>();
            // The price is passed negated so that AddResource subtracts it; a price of 10 is sent
            // as -10.
            tmp_resources.AddResource(user_resources.resTypes.premium, -tmp_price);
        }
        else
        {
            Debug.Log("Code for shop window");
            return false;
        }


        user_storage tmp_userStorage = dataObj.GetComponent<user_storage>();
        tmp_userStorage.GetStorageByType(elementToBuy.GetStorageType()).AddCargo(elementToBuy.type);

        return true;
    }

    /// <summary>
    /// Both lookup overloads resolve the element through user_resources on dataObj and then share
    /// BuyElement's payment path.
    /// </summary>
    public bool BuyElementByType(elementClass.elementTypes type)
    {
        return BuyElement(dataObj.GetComponent<user_resources>().GetElementByType(type));
    }
    public bool BuyElementByID(int elementID)
    {
        return BuyElement(dataObj.GetComponent<user_resources>().GetElementByID(elementID));
    }

}
