/*
 * Writes Unity console log lines for wallet requests, tagged with the wallet name passed to the
 * constructor; the total, award and spend calls only log, and the other setters have empty bodies.
 */
using UnityEngine;


public class WalletElement
{
    AndroidJavaObject aObj;

    /// <summary>
    /// A null name passed to the constructor appears as an empty tag in the log text.
    /// </summary>
    string walletElement = null;

    public WalletElement(string walletElement)
    {
        this.walletElement = walletElement;
    }

    public void setWalletListener()
    {

    }

    public void setCallbackHandlerName(string callbackHandlerName)
    {
    }

    public void getTotalVirtualCurrency()
    {
        Debug.Log("VMAX wallet " + walletElement + ": total asked");

    }

    public void awardVirtualCurrency(string currency)
    {
        Debug.Log("VMAX wallet " + walletElement + ": award " + currency);

    }

    public void spendVirtualCurrency(string currency)
    {
        Debug.Log("VMAX wallet " + walletElement + ": spend " + currency);

    }

    public void setCurrencyIcon(string drawableIconName)
    {
    }

}
