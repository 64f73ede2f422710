/*
 * Shows the coin balance in a Text, on enable and on every coinsUpdatedEvent; the handler is
 * removed on disable so a hidden label stops updating.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsStatus : MonoBehaviour
{
    public Text txt;
    void OnEnable()
    {
        StoreManager.coinsUpdatedEvent += updateCoins;
        if (txt == null)
        {
            txt = GetComponent<Text>();
        }
        txt.text = StoreManager.GetCoins().ToString();
    }

    void updateCoins()
    {
        if (txt)
        {
            txt.text = StoreManager.GetCoins().ToString();
        }
    }

    void OnDisable()
    {
        StoreManager.coinsUpdatedEvent -= updateCoins;
    }
}
