using UnityEngine;


public class WalletElement : MonoBehaviour
{
    AndroidJavaObject aObj;

    string walletElement = null;

    public void setWalletListener()
    {

    }

    public void setCallbackHandlerName(string callbackHandlerName)
    {
    }

    public void getTotalVirtualCurrency()
    {

    }

    public void awardVirtualCurrency(string currency)
    {

    }

    public void spendVirtualCurrency(string currency)
    {

    }

    public void setCurrencyIcon(string drawableIconName)
    {
    }

}
