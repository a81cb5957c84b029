/*
 * Shared UI script for every scene. Start shows the buttons that suit the active scene and wires
 * all five click handlers. Update refreshes the debt and cash, and in Maingame the countdown too.
 * The Trinket buttons pay toward the debt and then choose Victory, Defeat or another day, and the
 * Police button pays a bribe.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class uiHandler : MonoBehaviour
{
    public GameObject textDebtAmount;
    public GameObject textCashAmount;
    public GameObject textDownpaymentAmount;
    public GameObject textDayEndsInTime;
    public GameObject stoleMoneyAmount;

    public Button payTrinketMaxButton;
    public Button payTrinketMinButton;
    public Button payBribesButton;
    public Button restartButton;
    public Button skipButton;

    private bool gameVictory;
    private bool gameDefeat;

    private float initializationTime;
    private string sceneName;
    // Start is called before the first frame update
    void Start()
    {
        initializationTime = Time.timeSinceLevelLoad;

        sceneName = SceneManager.GetActiveScene().name;


        gameDefeat = false;
        gameVictory = false;

        if (sceneName == "Police")
        {
            payBribesButton.gameObject.SetActive(true);
        }
        else if (sceneName == "Trinket")
        {
            payTrinketMaxButton.gameObject.SetActive(true);
            payTrinketMinButton.gameObject.SetActive(true);
        }
        else if (sceneName == "Defeat")
        {
            restartButton.gameObject.SetActive(true);
        }
        else if (sceneName == "Intro")
        {
            skipButton.gameObject.SetActive(true);
        }
        else if (sceneName == "Maingame")
        {
            textDayEndsInTime.gameObject.SetActive(true);
            textDayEndsInTime.GetComponent<TextMeshProUGUI>().text = "40";
        }

        // Listeners are added for every button in every scene, so each button field has to be
        // assigned wherever this script is used.
        payTrinketMaxButton.onClick.AddListener(payTrinketMax);        
        payTrinketMinButton.onClick.AddListener(payTrinketMin);
        payBribesButton.onClick.AddListener(payBribes);
        restartButton.onClick.AddListener(restart);
        skipButton.onClick.AddListener(skip);

        textDownpaymentAmount.GetComponent<TextMeshProUGUI>().text = "$200";
        
    }

    public void showAmountStolen(int amount)
    {
        stoleMoneyAmount.GetComponent<TextMeshProUGUI>().text = "Stole $"+amount.ToString();
    }

    void skip()
    {
        SceneManager.LoadScene("Trinket");
    }

    void restart()
    {
        SceneManager.LoadScene("Intro");
    }

    /// <summary>
    /// Runs before payment, so it judges the cash the player arrived with against the 200 minimum.
    /// </summary>
    void checkIfDefeat()
    {
        if (GlobalStorage.Cash < 200)
        {
            gameDefeat = true;
        }
    }

    void checkIfVictory()
    {
        if (GlobalStorage.Debt <= 0)
        {
            gameVictory = true;
        }
    }

    void nextSceneFromTrinket()
    {
        // Victory is checked first, so paying off the debt wins even if cash was short.
        if (gameVictory)
        {
            SceneManager.LoadScene("Victory");
        }
        else if (gameDefeat)
        {
            SceneManager.LoadScene("Defeat");
        }
        else
        {
            SceneManager.LoadScene("Maingame");
        }
    }

    void payTrinketMax()
    {
        checkIfDefeat();

        // For example, cash 250 and debt 3000 leave debt 2750 and cash 0, and then the next day
        // starts.
        GlobalStorage.Debt -= GlobalStorage.Cash;
        GlobalStorage.Cash = 0;

        checkIfVictory();

        nextSceneFromTrinket();
    }

    void payTrinketMin()
    {
        checkIfDefeat();

        // With cash 250 this leaves cash 50 and debt 2800. With cash 150 the defeat flag is
        // already set, cash falls to -50 and Defeat loads.
        GlobalStorage.Cash -= 200;
        GlobalStorage.Debt -= 200;

        checkIfVictory();

        nextSceneFromTrinket();
    }

    void payBribes()
    {
        // Integer division rounds the removed half down, so 251 cash keeps 126.
        GlobalStorage.Cash -= GlobalStorage.Cash / 2;
        SceneManager.LoadScene("Trinket");
    }

    // Update is called once per frame
    void Update()
    {
        textDebtAmount.GetComponent<TextMeshProUGUI>().text = "$"+GlobalStorage.Debt.ToString();
        textCashAmount.GetComponent<TextMeshProUGUI>().text = "$"+GlobalStorage.Cash.ToString();
        if (sceneName == "Maingame")
        {
            // Shows the seconds left in the 40-second day, rounded down, so 12.3 seconds in shows
            // 27.
            textDayEndsInTime.GetComponent<TextMeshProUGUI>().text = (Mathf.Floor(initializationTime - Time.timeSinceLevelLoad + 40)).ToString();
        }
    }
}
