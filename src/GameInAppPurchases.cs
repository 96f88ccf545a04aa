/*
 * Sells in-game items through the IAPCross billing plugin and copies each grant to a web server,
 * so purchases can later be restored by email. On Awake it subscribes to the plugin's four
 * completion events, connects with the product id list and then loads the inventory. Purchase(id)
 * stores the chosen product id; OnPurchaseComplete matches that stored id, applies the reward
 * through the Main component and records it in the purchase* fields. MakePurchase then sends those
 * fields to the server under the saved or newly entered email and zeroes them. Restoring sends the
 * entered email, reads back a comma-separated row of totals and flags, and reapplies coins,
 * diamonds, doublers and pets.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using IAPC.Android.Core;
using IAPC.Android.Util;
using UnityEngine.UI;

public class GameInAppPurchases : MonoBehaviour
{
    /// <summary>
    /// Item indices. Each value is the position of the matching id in productIdentifiers, so
    /// Purchase(ITEM_LION) buys the entry at index 13. Reordering either list breaks the mapping.
    /// SendNonConsumableTransactionToServer also uses these values to choose its endpoint.
    /// </summary>
    public static readonly int
            ITEM_300_COINS            = 0,
            ITEM_X2_COINS             = 1,
            ITEM_1200_COINS           = 2,
            ITEM_5000_COINS           = 3,
            ITEM_20000_COINS          = 4,
            ITEM_60_DIAMONDS          = 5,
            ITEM_X2_DIAMONDS          = 6,
            ITEM_100_DIAMONDS         = 7,
            ITEM_500_DIAMONDS         = 8,
            ITEM_2000_DIAMONDS        = 9,

            ITEM_BULL                 = 10,
            ITEM_CROCODILE            = 11,
            ITEM_FOX                  = 12,
            ITEM_LION                 = 13,
            ITEM_RHINO                = 14,
            ITEM_SKUNK                = 15,
            ITEM_TIGER                = 16,
            ITEM_X2_CLICK_FOREVER     = 17,
            ITEM_3000_BOX_CLICKS      = 18;

    /// <summary>
    /// Latest status text. Each plugin callback overwrites it and then prints it.
    /// </summary>
    public string resultStr;
    public GameObject formSavePurchases;
    public TMPro.TextMeshPro textSavePurchasesInvalidEmail;
    public InputField inputSavePurchasesEmail;
    public GameObject formRestorePurchases;
    public TMPro.TextMeshPro textRestorePurchasesInvalidEmail;
    public InputField inputRestorePurchasesEmail;
    /// <summary>
    /// Set in Awake. Every reward and restore path goes through this reference, so Awake must run
    /// before any plugin callback arrives.
    /// </summary>
    private Main main;
    public GameObject restorePurchasesPanelCoins;
    public GameObject restorePurchasesPanelDiamonds;
    public GameObject loadingPurchases;
    public static readonly string TEXT_INVALID_EMAIL_ADDRESS            = "* INVALID EMAIL ADDRESS";
    /// <summary>
    /// The exact reply that SendRestoreTimesToServer needs before it starts a restore. The
    /// comparison is an exact string match.
    /// </summary>
    public static readonly string RETURN_NEW_RECORD                     = "1 record added";

    /// <summary>
    /// While this is false, a successful purchase goes on to ShowFormSavePurchases. It is reset to
    /// false after every successful purchase.
    /// </summary>
    private bool restorePurchases = false;
    /// <summary>
    /// Pending grants waiting to be sent to the server. purchaseCoins and purchaseDiamonds hold the
    /// amount of the latest pack, because they are assigned rather than added to. The other fields
    /// are 0/1 flags. MakePurchase sends every nonzero field and then zeroes them all.
    /// </summary>
    private int purchaseCoins = 0;
    private int purchaseDiamonds = 0;
    private int purchaseRhino = 0;
    private int purchaseFox = 0;
    private int purchaseTiger = 0;
    private int purchaseSkunk = 0;
    private int purchaseLion = 0;
    private int purchaseCrocodile = 0;
    private int purchaseBull = 0;
    private int purchaseX2ClickFOREVER = 0;
    private int purchase3000BoxClicks = 0;
    private int purchaseX2Coins = 0;
    private int purchaseX2Diamonds = 0;

    /// <summary>
    /// Product id of the purchase in flight. Purchase sets it. OnPurchaseComplete reads it to pick
    /// the reward and then passes it to Consume.
    /// </summary>
    private string tempProductIdentifierID = string.Empty;

    /// <summary>
    /// Store product ids, indexed by the ITEM_ constants. The whole array is passed to Connect, and
    /// OnInventoryLoadComplete walks through it.
    /// </summary>
    private static readonly string[] productIdentifiers =
    {
        "com.belreno.growapet.buy.300coins",
        "com.belreno.growapet.buy.x2coins",
        "com.belreno.growapet.buy.1200coins",
        "com.belreno.growapet.buy.5000coins",
        "com.belreno.growapet.buy.20000coins",
        "com.belreno.growapet.buy.60diamonds",
        "com.belreno.growapet.buy.x2diamonds",
        "com.belreno.growapet.buy.100diamonds",
        "com.belreno.growapet.buy.500diamonds",
        "com.belreno.growapet.buy.2000diamonds",
        "com.belreno.growapet.buy.bull",
        "com.belreno.growapet.buy.crocodile",
        "com.belreno.growapet.buy.fox",
        "com.belreno.growapet.buy.lion",
        "com.belreno.growapet.buy.rhino",
        "com.belreno.growapet.buy.skunk",
        "com.belreno.growapet.buy.tiger",
        "com.belreno.growapet.buy.x2click",
        "com.belreno.growapet.buy.3000boxclicks"
    };

    /// <summary>
    /// Looks up Main, hooks the plugin events and starts the connection. This order matters because
    /// the handlers need both main and the subscriptions.
    /// </summary>
    private void Awake()
    {
        // GameObject.Find returns null when no object has that name, so this line fails unless the
        // main camera object exists in the scene.
        main = GameObject.Find(MainPrefs.MAIN_CAMERA).GetComponent<Main>();

        IAPCross.Instance.IsDebugEnable = true;
        IAPCross.Instance.FakeResultInEditor = global::IAPC.Android.Core.IAPCross.FakeResults.SUCCESS;

        // Subscribing before ConnectToGoogleInAppPurchases runs means a completion raised during
        // Connect still reaches these handlers.
        IAPCross.Instance.OnConnectCompleteEvent        += OnConnectComplete;
        IAPCross.Instance.OnInventoryLoadCompleteEvent  += OnInventoryLoadComplete;
        IAPCross.Instance.OnPurchaseCompleteEvent       += OnPurchaseComplete;
        IAPCross.Instance.OnConsumeCompleteEvent        += OnConsumeComplete;

        ConnectToGoogleInAppPurchases();
    }

    /// <summary>
    /// If the plugin is not connected, this connects, and OnConnectComplete then loads the
    /// inventory. If it is already connected, the inventory is loaded directly. Either way a load
    /// follows.
    /// </summary>
    void ConnectToGoogleInAppPurchases()
    {
        print("------------------------| ConnectToGoogleInAppPurchases |------------------------");

        if (!IAPCross.Instance.IsConnected)
        {
            resultStr = "Connecting...";
            IAPCross.Instance.Connect(productIdentifiers, "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY");
        }
        else
        {
            IAPCross.Instance.LoadInventory();
        }

        // When already connected, resultStr is not reassigned here, so this prints whatever status
        // was stored last.
        print(resultStr);
    }

    /// <summary>
    /// Records success or the failure message. It then requests the inventory in both cases, so a
    /// failed connection still leads to a LoadInventory call.
    /// </summary>
    private void OnConnectComplete(IAPCrossResult result)
    {
        print("------------------------| OnConnectComplete |------------------------");

        resultStr = (result.IsSuccess) ? "Connection Success" : (string.Format("Connection failed : {0} ", result.Message));
        print(resultStr);

        IAPCross.Instance.LoadInventory();
    }

    /// <summary>
    /// On success it builds a multi-line status listing each product's SKU, type and price. On
    /// failure it stores the error message. It then applies the ads check below whatever the
    /// outcome.
    /// </summary>
    private void OnInventoryLoadComplete(IAPCrossResult result, List<Purchase> purchases, List<SkuDetail> products)
    {
        print("------------------------| OnInventoryLoadComplete |------------------------");

        if (result.IsSuccess)
        {
            resultStr = "Inventory load success.\nSku Details :";

            foreach (SkuDetail product in products)
            {
                resultStr += string.Format("\nSKU: {0} ItemType: {1} Price:{2}", product.ProductId, product.ItemType, product.Price);
            }
        }
        else
        {
            resultStr = "Inventory load failed : " + result.Message;
        }

        // Reads the Show value of the ShowAds component on the object named MainPrefs.ADS. When
        // that value is 1, every product id in productIdentifiers is passed to Consume, whether or
        // not the inventory load succeeded.
        int data = GameObject.Find(MainPrefs.ADS).GetComponent<ShowAds>().Show;

        if (data == 1)
        {
            for (int i = 0; i < productIdentifiers.Length; i++)
            {
                IAPCross.Instance.Consume(productIdentifiers[i]);
            }
        }

        print(resultStr);
    }

    void OnApplicationQuit()
    {
        IAPCross.Instance.Dispose();
    }

    /// <summary>
    /// The reward is chosen from tempProductIdentifierID, the id that Purchase stored. Because the
    /// ids are all distinct, at most one branch matches. The matched grant is then reported or
    /// queued for the server and passed to Consume.
    /// </summary>
    private void OnPurchaseComplete(IAPCrossResult result, Purchase purchase)
    {
        print("------------------------| OnPurchaseComplete |------------------------");

        // The loading panel is hidden before the success check, so it also closes when the
        // purchase fails.
        loadingPurchases.SetActive(false);

        if (result.IsSuccess)
        {
            resultStr = string.Format("purchase success. Sku:{0} Token:{1} ", purchase.ProductId, purchase.Token);

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_300_COINS]))
            {
                Consume300Coins();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_X2_COINS]))
            {
                ConsumeX2Coins();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_1200_COINS]))
            {
                Consume1200Coins();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_5000_COINS]))
            {
                Consume5000Coins();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_20000_COINS]))
            {
                Consume20000Coins();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_60_DIAMONDS]))
            {
                Consume60Diamonds();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_X2_DIAMONDS]))
            {
                ConsumeX2Diamonds();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_100_DIAMONDS]))
            {
                Consume100Diamonds();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_500_DIAMONDS]))
            {
                Consume500Diamonds();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_2000_DIAMONDS]))
            {
                Consume2000Diamonds();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_X2_CLICK_FOREVER]))
            {
                // These two items are granted inline instead of through a Consume method. Setting
                // the flag still lets MakePurchase send them to the server.
                purchaseX2ClickFOREVER = 1;
                main.GetComponentsStore().BuyX2ClickForever();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_3000_BOX_CLICKS]))
            {
                purchase3000BoxClicks = 1;
                main.GetComponentsStore().BuyTab3BoxCapacity3000();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_RHINO]))
            {
                ConsumeRhino();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_FOX]))
            {
                ConsumeFox();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_TIGER]))
            {
                ConsumeTiger();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_SKUNK]))
            {
                ConsumeSkunk();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_LION]))
            {
                ConsumeLion();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_CROCODILE]))
            {
                ConsumeCrocodile();
            }

            if (tempProductIdentifierID.Equals(productIdentifiers[ITEM_BULL]))
            {
                ConsumeBull();
            }

            // ShowFormSavePurchases either sends the pending grants at once under the saved email
            // or opens the email form, which holds them until the user submits.
            if (restorePurchases == false)
            {
                ShowFormSavePurchases();
            }

            restorePurchases = false;

            // Every successful purchase is passed to Consume after its reward, including pets and
            // doublers.
            IAPCross.Instance.Consume(tempProductIdentifierID);
        }
        else
        {
            resultStr = "purchase failed : " + result.Message;
        }

        print(resultStr);
    }

    /// <summary>
    /// Only hides the loading panel and logs the outcome. Rewards were already applied in
    /// OnPurchaseComplete.
    /// </summary>
    private void OnConsumeComplete(IAPCrossResult result, Purchase purchase)
    {
        print("------------------------| OnConsumeComplete |------------------------");

        loadingPurchases.SetActive(false);

        if (result.IsSuccess)
        {
            resultStr = string.Format("Consume success. Sku:{0} Orjinal Json:{1} ", purchase.ProductId, purchase.OriginalJson);
        }
        else
        {
            resultStr = "Consume failed : " + result.Message;
        }

        print(resultStr);
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    #region product purchased, purchase cancelled, restore transactions blocks

    /// <summary>
    /// These three handlers only log the message and hide the loading panel. None of them touches
    /// the pending purchase fields.
    /// </summary>
    void purchaseFailedEvent(string error)
    {
        Debug.Log("purchaseFailedEvent: " + error);

        loadingPurchases.SetActive(false);
    }

    void purchaseCancelledEvent(string error)
    {
        Debug.Log("purchaseCancelledEvent: " + error);

        loadingPurchases.SetActive(false);
    }

    void restoreTransactionsFinishedEvent()
    {
        Debug.Log("restoreTransactionsFinished");

        loadingPurchases.SetActive(false);
    }

    #endregion

    /// <summary>
    /// id must be a valid index into productIdentifiers (0 to 18). An out-of-range id throws after
    /// the loading panel has been shown. The panel is hidden again by OnPurchaseComplete.
    /// </summary>
    public void Purchase(int id)
    {
        Debug.Log("preparing to purchase product: " + id);

        loadingPurchases.SetActive(true);

        tempProductIdentifierID = productIdentifiers[id];

        // The same product id string is passed as both arguments.
        IAPCross.Instance.Purchase(tempProductIdentifierID, tempProductIdentifierID);
    }

    #region Consumables SQL

    /// <summary>
    /// Runs as a coroutine. The email is URL-escaped, the coroutine waits for the request to
    /// finish, and it prints the reply without checking it. For example, after the 1200-coin pack
    /// it sends coins=1300.
    /// </summary>
    public IEnumerator SendCoinsTransactionToServer(string email, int coins)
    {
        WWW www = new WWW("http://game-server.example/pet_clicker/pet_ins_cns.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email) + "&coins=" + coins);
        yield return www;
        print(www.text);
    }

    public IEnumerator SendDiamondsTransactionToServer(string email, int diamonds)
    {
        WWW www = new WWW("http://game-server.example/pet_clicker/pet_ins_dmnds.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email) + "&diamonds=" + diamonds);
        yield return www;
        print(www.text);
    }

    #endregion

    #region Non-Consumable SQL

    /// <summary>
    /// Only the eleven ITEM_ values tested below select an endpoint. For any other value, www stays
    /// null.
    /// </summary>
    public IEnumerator SendNonConsumableTransactionToServer(string email, int item)
    {
        WWW www = null;

        if (item == ITEM_RHINO)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_rhino.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        if (item == ITEM_FOX)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_fox.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        if (item == ITEM_TIGER)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_tiger.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        if (item == ITEM_SKUNK)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_skunk.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        if (item == ITEM_LION)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_lion.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        if (item == ITEM_CROCODILE)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_crocodile.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        if (item == ITEM_BULL)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_bull.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        if (item == ITEM_X2_CLICK_FOREVER)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_x2_click_forever.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        if (item == ITEM_3000_BOX_CLICKS)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_3000_box_clicks.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        if (item == ITEM_X2_COINS)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_x2coins.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        if (item == ITEM_X2_DIAMONDS)
            www = new WWW("http://game-server.example/pet_clicker/pet_ins_x2diamonds.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(email));

        yield return www;
        print(www.text);
    }

    #endregion

    #region Server-User Email for restore purchases

    /// <summary>
    /// Starts one server coroutine per nonzero pending field. The coroutines run side by side. The
    /// fields can be zeroed straight away because each coroutine already received its email and
    /// amount as arguments. For example, purchaseCoins = 1300 starts
    /// SendCoinsTransactionToServer(email, 1300).
    /// </summary>
    private void MakePurchase(string email)
    {
        if (purchaseCoins != 0)
            StartCoroutine(SendCoinsTransactionToServer(email, purchaseCoins));

        if (purchaseDiamonds != 0)
            StartCoroutine(SendDiamondsTransactionToServer(email, purchaseDiamonds));

        if (purchaseRhino != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_RHINO));

        if (purchaseFox != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_FOX));

        if (purchaseTiger != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_TIGER));

        if (purchaseSkunk != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_SKUNK));

        if (purchaseLion != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_LION));

        if (purchaseCrocodile != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_CROCODILE));

        if (purchaseBull != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_BULL));

        if (purchaseX2ClickFOREVER != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_X2_CLICK_FOREVER));

        if (purchase3000BoxClicks != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_3000_BOX_CLICKS));

        if (purchaseX2Coins != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_X2_COINS));

        if (purchaseX2Diamonds != 0)
            StartCoroutine(SendNonConsumableTransactionToServer(email, ITEM_X2_DIAMONDS));

        // Clearing every field means a later purchase does not send these grants again.
        purchaseCoins = 0;
        purchaseDiamonds = 0;
        purchaseRhino = 0;
        purchaseFox = 0;
        purchaseTiger = 0;
        purchaseSkunk = 0;
        purchaseLion = 0;
        purchaseCrocodile = 0;
        purchaseBull = 0;
        purchaseX2ClickFOREVER = 0;
        purchase3000BoxClicks = 0;
        purchaseX2Coins = 0;
        purchaseX2Diamonds = 0;
    }

    /// <summary>
    /// With no stored email, the form opens and the pending fields stay set until
    /// UserEnterEmailAndMakePurchase runs. With a stored email, the fields are sent immediately.
    /// </summary>
    private void ShowFormSavePurchases()
    {
        string email = PlayerPrefs.GetString(MainPrefs.PREFS_USER_EMAIL, string.Empty);

        if (email.Equals(string.Empty))
        {
            formSavePurchases.SetActive(true);
        }
        else
        {
            MakePurchase(email);
        }
    }

    /// <summary>
    /// Stores the typed email as entered, so later purchases skip the form. It sends the pending
    /// grants and sets the flag that HideRestorePurchasesButton checks.
    /// </summary>
    public void UserEnterEmailAndMakePurchase()
    {
        string email = inputSavePurchasesEmail.text;

        PlayerPrefs.SetString(MainPrefs.PREFS_USER_EMAIL, email);

        MakePurchase(email);

        PlayerPrefs.SetInt(MainPrefs.PREFS_RESTORE_PURCHASES_SHOW, 1);
    }

    public void HideFormSavePurchases()
    {
        formSavePurchases.SetActive(false);
    }

    #endregion

    #region Restore purchases Coroutines

    /// <summary>
    /// Clears the error text each time the form opens. The restore coroutine writes its message
    /// after calling this method, so that message stays visible.
    /// </summary>
    public void ShowFormRestorePurchases()
    {
        formRestorePurchases.SetActive(true);

        textRestorePurchasesInvalidEmail.text = string.Empty;
    }

    public void HideFormRestorePurchases()
    {
        formRestorePurchases.SetActive(false);
    }

    /// <summary>
    /// Entry point for the restore flow. It first logs the attempt on the server, and only an
    /// accepted log leads to the actual restore.
    /// </summary>
    public void StartCoroutineSendRestoreTimesToServer()
    {
        StartCoroutine(SendRestoreTimesToServer());
    }

    /// <summary>
    /// Sends the email from the restore form. Only the exact RETURN_NEW_RECORD reply continues to
    /// RestorePurchases. Any other reply is printed and nothing else happens.
    /// </summary>
    IEnumerator SendRestoreTimesToServer()
    {
        WWW www = new WWW("http://game-server.example/pet_clicker/pet_ins_times.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(inputRestorePurchasesEmail.text));
        yield return www;
        print(www.text);

        if (www.text.Equals(RETURN_NEW_RECORD))
        {
            RestorePurchases();
        }
    }

    /// <summary>
    /// The reply is expected to be 14 comma-separated integers in a fixed order: coins, diamonds,
    /// restore count, rhino, fox, tiger, skunk, lion, crocodile, bull, x2 click, 3000 box clicks,
    /// x2 coins, x2 diamonds. For example, "500,70,2,1,0,..." adds 500 coins and 70 diamonds and
    /// unlocks the rhino.
    /// </summary>
    IEnumerator RestoreConsumableNonConsumablePurchasesFromServer()
    {
        WWW www = new WWW("http://game-server.example/pet_clicker/pet_s_version_2.php?username=YOUR_SQL_USERNAME&password=YOUR_SQL_PASSWORD&email=" + WWW.EscapeURL(inputRestorePurchasesEmail.text));
        yield return www;
        print(www.text);
        string[] data = www.text.Split(',');

        // A reply with no comma is treated as an unknown email. int.Parse throws FormatException
        // if a field is not a plain integer.
        if (data.Length > 1)
        {
            int serverCoins = int.Parse(data[0]);
            int serverDiamonds = int.Parse(data[1]);
            int serverRestoreTimes = int.Parse(data[2]);
            int serverRhino = int.Parse(data[3]);
            int serverFox = int.Parse(data[4]);
            int serverTiger = int.Parse(data[5]);
            int serverSkunk = int.Parse(data[6]);
            int serverLion = int.Parse(data[7]);
            int serverCrocodile = int.Parse(data[8]);
            int serverBull = int.Parse(data[9]);
            int serverX2ClickFOREVER = int.Parse(data[10]);
            int server3000BoxClicks = int.Parse(data[11]);
            int serverX2Coins = int.Parse(data[12]);
            int serverX2Diamonds = int.Parse(data[13]);

            // A restore count of 5 is still allowed and 6 is refused. Even when refused, the email
            // is saved and RemoveInterstitial is called.
            if (serverRestoreTimes > 5)
            {
                ShowFormRestorePurchases();
                textRestorePurchasesInvalidEmail.text = "*YOU COULD NOT RESTORE MORE \nTHAN 5 TIMES YOUR PURCHASES.";
                PlayerPrefs.SetString(MainPrefs.PREFS_USER_EMAIL, inputRestorePurchasesEmail.text);
                main.RemoveInterstitial();
            }
            else
            {
                // Server totals are added to the current balances, not assigned. The lifetime
                // statistics counters are not changed here.
                main.GetPlayer().Coins += serverCoins;
                main.GetPlayer().Diamonds += serverDiamonds;

                main.UpdateCoinsGUI();
                main.UpdateDiamondsGUI();

                // Flags count only when they are exactly 1, so any other number leaves the item
                // locked.
                if (serverX2ClickFOREVER == 1)
                    main.GetComponentsStore().BuyX2ClickForever();

                if (server3000BoxClicks == 1)
                    main.GetComponentsStore().BuyTab3BoxCapacity3000();

                // Each pet is unlocked in the avatar form and persisted through its bought pref.
                // Unlike ConsumeRhino and the other pet methods, this path plays no sound, does
                // not reselect the avatar and does not set a pending server flag.
                if (serverRhino == 1)
                {
                    main.componentsFormAvatar.prefRhino = 1;
                    PlayerPrefs.SetInt(MainPrefs.PREF_RHINO_BOUGHT, 1);
                }

                if (serverFox == 1)
                {
                    main.componentsFormAvatar.prefFox = 1;
                    PlayerPrefs.SetInt(MainPrefs.PREF_FOX_BROWN_BOUGHT, 1);
                }

                if (serverTiger == 1)
                {
                    main.componentsFormAvatar.prefTiger = 1;
                    PlayerPrefs.SetInt(MainPrefs.PREF_TIGER_BOUGHT, 1);
                }

                if (serverSkunk == 1)
                {
                    main.componentsFormAvatar.prefSkunk = 1;
                    PlayerPrefs.SetInt(MainPrefs.PREF_SKUNK_BOUGHT, 1);
                }

                if (serverLion == 1)
                {
                    main.componentsFormAvatar.prefLion = 1;
                    PlayerPrefs.SetInt(MainPrefs.PREF_LION_BOUGHT, 1);
                }

                if (serverCrocodile == 1)
                {
                    main.componentsFormAvatar.prefCrocodile = 1;
                    PlayerPrefs.SetInt(MainPrefs.PREF_CROCODILE_BOUGHT, 1);
                }

                if (serverBull == 1)
                {
                    main.componentsFormAvatar.prefBull = 1;
                    PlayerPrefs.SetInt(MainPrefs.PREF_BULL_BOUGHT, 1);
                }

                // Reusing ConsumeX2Coins also sets purchaseX2Coins to 1. That flag stays set until
                // the next MakePurchase.
                if (serverX2Coins == 1)
                    ConsumeX2Coins();

                if (serverX2Diamonds == 1)
                    ConsumeX2Diamonds();

                // Marks the restore panels for hiding and saves the email, so later purchases go
                // straight to MakePurchase through ShowFormSavePurchases.
                PlayerPrefs.SetInt(MainPrefs.PREFS_RESTORE_PURCHASES_SHOW, 1);
                PlayerPrefs.SetString(MainPrefs.PREFS_USER_EMAIL, inputRestorePurchasesEmail.text);
                main.RemoveInterstitial();
            }
        }
        else
        {
            ShowFormRestorePurchases();
            textRestorePurchasesInvalidEmail.text = "*WE COULD NOT FIND YOUR\nEMAIL ADDRESS. TRY AGAIN.";
        }
    }

    #endregion

    public void HideRestorePurchasesButton()
    {
        // The flag is set both after a successful restore and after an email is submitted with a
        // purchase. Once it is 1, both restore panels are hidden.
        int data = PlayerPrefs.GetInt(MainPrefs.PREFS_RESTORE_PURCHASES_SHOW, 0);

        if (data == 1)
        {
            restorePurchasesPanelCoins.SetActive(false);
            restorePurchasesPanelDiamonds.SetActive(false);
        }
    }

    // Consumables

    #region Consume 300Coins - 310Coins

    private void Consume300Coins()
    {
        // The 300-coin pack grants 310. The amount is queued for the server, added to both the
        // balance and the lifetime coin count, and shown. The method then closes all forms and
        // calls RemoveInterstitial.
        purchaseCoins = 310;

        main.player.Coins += 310;
        main.player.StatisticsAllCoinsCount += 310;
        main.UpdateCoinsGUI();

        main.HideAllForms();
        main.RemoveInterstitial();
    }

    #endregion

    #region Consume X2Coins

    /// <summary>
    /// The doubler is persisted in PlayerPrefs and also set on the live player, so it takes effect
    /// now and after a restart. Its pending flag reports it to the server as a non-consumable.
    /// </summary>
    private void ConsumeX2Coins()
    {
        purchaseX2Coins = 1;

        PlayerPrefs.SetInt(MainPrefs.PREFS_DOUBLE_COINS, 1);
        main.player.IsDoubleCoins = true;

        main.HideAllForms();
        main.RemoveInterstitial();

        print("X2 Coins");
    }

    #endregion

    #region Consume 1200Coins - 1300Coins

    private void Consume1200Coins()
    {
        // The 1200-coin pack grants 1300, using the same steps as Consume300Coins.
        purchaseCoins = 1300;

        main.player.Coins += 1300;
        main.player.StatisticsAllCoinsCount += 1300;
        main.UpdateCoinsGUI();

        main.HideAllForms();
        main.RemoveInterstitial();
    }

    #endregion

    #region Consume 5000Coins - 5500Coins

    private void Consume5000Coins()
    {
        // The 5000-coin pack grants 5500.
        purchaseCoins = 5500;

        main.player.Coins += 5500;
        main.player.StatisticsAllCoinsCount += 5500;
        main.UpdateCoinsGUI();

        main.HideAllForms();
        main.RemoveInterstitial();
    }

    #endregion

    #region Consume 20000Coins - 21000Coins

    private void Consume20000Coins()
    {
        // The 20000-coin pack grants 21000.
        purchaseCoins = 21000;

        main.player.Coins += 21000;
        main.player.StatisticsAllCoinsCount += 21000;
        main.UpdateCoinsGUI();

        main.HideAllForms();
        main.RemoveInterstitial();
    }

    #endregion

    #region Consume 60Diamonds - 70Diamonds

    private void Consume60Diamonds()
    {
        // The 60-diamond pack grants 70. The amount is queued, added to the balance and the
        // lifetime diamond count, and shown.
        purchaseDiamonds = 70;

        main.player.Diamonds += 70;
        main.player.StatisticsAllDiamondsCount += 70;
        main.UpdateDiamondsGUI();

        main.HideAllForms();
        main.RemoveInterstitial();
    }

    #endregion

    #region Consume X2Diamonds

    /// <summary>
    /// Same as ConsumeX2Coins, but for diamonds and PREFS_DOUBLE_DIAMONDS. It is also reused by the
    /// server restore.
    /// </summary>
    private void ConsumeX2Diamonds()
    {
        purchaseX2Diamonds = 1;

        PlayerPrefs.SetInt(MainPrefs.PREFS_DOUBLE_DIAMONDS, 1);
        main.player.IsDoubleDiamonds = true;

        main.HideAllForms();
        main.RemoveInterstitial();

        print("X2 Diamonds");
    }

    #endregion

    #region Consume 100Dimaonds - 125Diamonds

    private void Consume100Diamonds()
    {
        // The 100-diamond pack grants 125.
        purchaseDiamonds = 125;

        main.player.Diamonds += 125;
        main.player.StatisticsAllDiamondsCount += 125;
        main.UpdateDiamondsGUI();

        main.HideAllForms();
        main.RemoveInterstitial();
    }

    #endregion

    #region Consume 500Diamonds - 575Diamonds

    private void Consume500Diamonds()
    {
        // The 500-diamond pack grants 575.
        purchaseDiamonds = 575;

        main.player.Diamonds += 575;
        main.player.StatisticsAllDiamondsCount += 575;
        main.UpdateDiamondsGUI();

        main.HideAllForms();
        main.RemoveInterstitial();
    }

    #endregion

    #region Consume 2000Diamonds - 2250Diamonds

    private void Consume2000Diamonds()
    {
        // The 2000-diamond pack grants 2250.
        purchaseDiamonds = 2250;

        main.player.Diamonds += 2250;
        main.player.StatisticsAllDiamondsCount += 2250;
        main.UpdateDiamondsGUI();

        main.HideAllForms();
        main.RemoveInterstitial();
    }

    #endregion

    // Nonconsumables

    #region Restore Purchases

    public void RestorePurchases()
    {
        // Called only after SendRestoreTimesToServer gets RETURN_NEW_RECORD. It starts the fetch
        // and apply coroutine.
        StartCoroutine(RestoreConsumableNonConsumablePurchasesFromServer());
    }

    public void RestoreNonConsumablePurchases()
    {
    }

    #endregion

    #region Consume Rhino

    /// <summary>
    /// Queues the rhino for the server, persists its bought pref, plays a click and marks it owned
    /// in the avatar form. It then reselects the avatar. The pet methods that follow use the same
    /// steps, each with its own pref and field.
    /// </summary>
    public void ConsumeRhino()
    {
        purchaseRhino = 1;

        PlayerPrefs.SetInt(MainPrefs.PREF_RHINO_BOUGHT, 1);

        main.GetSounds().Play(Sounds.MENU_CLICK);

        main.componentsFormAvatar.prefRhino = 1;
        main.SelectAvatarAfterClickButonPrice();
    }

    #endregion

    #region Consume Fox

    public void ConsumeFox()
    {
        // The fox is stored under PREF_FOX_BROWN_BOUGHT, the same key the server restore sets.
        purchaseFox = 1;

        PlayerPrefs.SetInt(MainPrefs.PREF_FOX_BROWN_BOUGHT, 1);

        main.GetSounds().Play(Sounds.MENU_CLICK);

        main.componentsFormAvatar.prefFox = 1;
        main.SelectAvatarAfterClickButonPrice();
    }

    #endregion

    #region Consume Tiger

    public void ConsumeTiger()
    {
        purchaseTiger = 1;

        PlayerPrefs.SetInt(MainPrefs.PREF_TIGER_BOUGHT, 1);

        main.GetSounds().Play(Sounds.MENU_CLICK);

        main.componentsFormAvatar.prefTiger = 1;
        main.SelectAvatarAfterClickButonPrice();
    }

    #endregion

    #region Consume Skunk

    public void ConsumeSkunk()
    {
        purchaseSkunk = 1;

        PlayerPrefs.SetInt(MainPrefs.PREF_SKUNK_BOUGHT, 1);

        main.GetSounds().Play(Sounds.MENU_CLICK);

        main.componentsFormAvatar.prefSkunk = 1;
        main.SelectAvatarAfterClickButonPrice();
    }

    #endregion

    #region Consume Lion

    public void ConsumeLion()
    {
        purchaseLion = 1;

        PlayerPrefs.SetInt(MainPrefs.PREF_LION_BOUGHT, 1);

        main.GetSounds().Play(Sounds.MENU_CLICK);

        main.componentsFormAvatar.prefLion = 1;
        main.SelectAvatarAfterClickButonPrice();
    }

    #endregion

    #region Consume Crocodile

    public void ConsumeCrocodile()
    {
        purchaseCrocodile = 1;

        PlayerPrefs.SetInt(MainPrefs.PREF_CROCODILE_BOUGHT, 1);

        main.GetSounds().Play(Sounds.MENU_CLICK);

        main.componentsFormAvatar.prefCrocodile = 1;
        main.SelectAvatarAfterClickButonPrice();
    }

    #endregion

    #region Consume Bull

    public void ConsumeBull()
    {
        purchaseBull = 1;

        PlayerPrefs.SetInt(MainPrefs.PREF_BULL_BOUGHT, 1);

        main.GetSounds().Play(Sounds.MENU_CLICK);

        main.componentsFormAvatar.prefBull = 1;
        main.SelectAvatarAfterClickButonPrice();
    }

    #endregion
}
