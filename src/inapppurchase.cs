/*
 * Runs an item shop in which a camera slides between display items. Each item's owned flag is
 * stored in PlayerPrefs under "item" plus its name. Buying debits the balance kept under the key
 * named in PlayerPreference. NextItem and PreviousItem move currentItem and switch between the Buy
 * and Play buttons. Play saves currBuy as "CurrentItemInPlay" and then loads SceneName.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class inapppurchase : MonoBehaviour
{

    [Header("Items to purchase")]
    public GameObject[] items;

    [Header("Animations if Exist")]
    public string[] Animations;

    [Header("Items Price (Follow Same Order)")]
    public int[] Prices;

    [Header("Text Section")]
    public Text price;

    [Header("Button Section")]
    public GameObject BuyButton;
    public GameObject PlayButton;

    [Header("Player Preference Variable")]
    public string PlayerPreference;

    [Header("Canvas Section")]
    public GameObject Buy_canvas;

    [Header("Scene To Navigate on Play")]
    public string SceneName;

    /// <summary>
    /// Index of the item the camera is showing.
    /// </summary>
    private int currentItem;

    public GameObject camera_using;
    /// <summary>
    /// Index of the owned item that Play will hand to the next scene.
    /// </summary>
    private int currBuy;
    public Text cash;

    // Use this for initialization 
    void Start()
    {
        camera_using.transform.position = items[0].transform.position;
        camera_using.transform.rotation = items[0].transform.rotation;
        price.text = Prices[0].ToString();
        currentItem = 0;
        currBuy = 0;
        // Item 0 is marked owned on every start, and currBuy is 0, so Play works before any
        // navigation.
        PlayerPrefs.SetInt("item" + items[0].name, 1);
    }
        // Update is called once per frame 
        void Update()
    {
        // Shows the "cash" preference each frame, defaulting to 0; it matches the purchase balance
        // only if PlayerPreference is "cash".
        cash.text = PlayerPrefs.GetInt("cash",0).ToString();

    }

    public void NavigateBetween(int currItem)
    {
        camera_using.transform.rotation = items[currItem].transform.rotation;
        // Rotation snaps at once, while the position glides over 2 seconds.
        StartCoroutine(MoveToPosition(camera_using.transform, items[currItem].transform.position, 2f));
    }

    public void NextItem()
    {
        // Stops at the last item; there is no wrap-around.
        if (currentItem < items.Length - 1)
        {
            currentItem++;
            if (PlayerPrefs.GetInt("item" + items[currentItem].name, 0) == 0)
            {
                NavigateBetween(currentItem);
                BuyButton.SetActive(true);
                PlayButton.SetActive(false);
                price.text = Prices[currentItem].ToString();
            }
            else
            {
                NavigateBetween(currentItem);
                PlayButton.SetActive(true);
                BuyButton.SetActive(false);
                // Reaching an owned item makes it the one Play launches; passing unowned items
                // leaves currBuy unchanged.
                currBuy = currentItem;
                price.text = "0";
            }
        }
    }


    public void PreviousItem()
    {
        if (currentItem > 0)
        {
            currentItem--;
            if (PlayerPrefs.GetInt("item" + items[currentItem].name, 0) == 0)
            {
                NavigateBetween(currentItem);
                BuyButton.SetActive(true);
                PlayButton.SetActive(false);
                price.text = Prices[currentItem].ToString();
            }
            else
            {
                NavigateBetween(currentItem);
                PlayButton.SetActive(true);
                BuyButton.SetActive(false);
                currBuy = currentItem;
                price.text = "0";
            }
        }
    }

    public void Buy()
    {
        // GetInt returns 0 for a missing key, so with no saved balance only items priced 0 can be
        // bought.
        if (PlayerPrefs.GetInt(PlayerPreference) >= Prices[currentItem])
        {
            PlayerPrefs.SetInt("item" + items[currentItem].name, 1);
            PlayerPrefs.SetInt(PlayerPreference, PlayerPrefs.GetInt(PlayerPreference) - Prices[currentItem]);
            BuyButton.SetActive(false);
            PlayButton.SetActive(true);
            currBuy = currentItem;
        }
        else
        {
            // Not enough balance shows Buy_canvas; WatchVideo and HideBuy both hide it again.
            Buy_canvas.SetActive(true);
        }

    }

    public void Play()
    {
        PlayerPrefs.SetInt("CurrentItemInPlay", currBuy);
        SceneManager.LoadScene(SceneName);
    }

    public void Reset()
    {
        // Clears every preference, including owned items, balances and "CurrentItemInPlay".
        PlayerPrefs.DeleteAll();

    }


    public void WatchVideo()
    {
        GameObject.Find("AdsManager").GetComponent<unityAdManager>().ShowRewardedAd();
        Buy_canvas.SetActive(false);
    }

    public void HideBuy()
    {
        Buy_canvas.SetActive(false);
    }

    public IEnumerator MoveToPosition(Transform transform, Vector3 position, float timeToMove)
    {
        var currentPos = transform.position;
        var t = 0f;
        while (t < 1)
        {
            // t grows by frame time divided by timeToMove. For example, with 2 s and 0.5 s frames
            // it reaches 1 after four frames. Any overshoot past 1 is clamped by Lerp.
            t += Time.deltaTime / timeToMove;
            transform.position = Vector3.Lerp(currentPos, position, t);
            yield return null;
        }
    }

    public void Home()
    {
       GameObject.Find("AdsManager").GetComponent<AdsCreater>().onclick();
        SceneManager.LoadScene("MainMenu");



    }
}
