/*
 * Runs a five-car selection screen. Next and Previous move a 1-to-5 index with wrap-around, and
 * Update redraws the visible car, the stat bars, the price and the Buy or Play button each frame
 * from that index and the saved ownership keys. BuyCar spends the saved money float and sets a
 * car's ownership key. PlayButton saves the chosen index under "car" and loads scene 10, while
 * BacktoMain shows an interstitial ad before loading scene 0. All persistent state lives in
 * PlayerPrefs, so purchases carry over between sessions.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using StartApp;

public class Vehicle_Script : MonoBehaviour
{

    /// <summary>
    /// Warning shown when a purchase fails; Update hides it again once the timer runs out.
    /// </summary>
    public GameObject NotEoughMoney;

    /// <summary>
    /// Needs at least five entries; index carNumber - 1 is the car shown and the other four are
    /// hidden.
    /// </summary>
    public GameObject[] cars;
    /// <summary>
    /// Holds 1 to 5, not a zero-based index. Next and Previous keep it in that range, and the
    /// Update switch, BuyCar and PlayButton each test these exact values.
    /// </summary>
    private int carNumber;

    public GameObject NextButton;
    public GameObject PreviousButton;

    public GameObject BuyButton;
    public GameObject Playbutton;

    public Text Money;
    public Text Price;

    /// <summary>
    /// Three bars whose fillAmount (0 to 1) Update sets per car from fixed values written in the
    /// switch.
    /// </summary>
    public Image Engine;
    public Image Speed;
    public Image Grip;
    /// <summary>
    /// Seconds left before the warning is hidden; it counts down only while the warning is active.
    /// </summary>
    private float timer;

    // Use this for initialization
    void Start()
    {
        // Car 1 needs no purchase, so the screen opens on a car that can always be played.
        carNumber = 1;
        timer = 2;

        // Removes the banner placement named "defaultBanner" when this screen starts.
        admob.Admob.Instance().removeBanner("defaultBanner");

    }

    // Update is called once per frame
    void Update()
    {
        if (NotEoughMoney.activeInHierarchy) {
            // Counts down in frame time. For example, with timer at 2 and 60 frames per second,
            // the warning closes after about 120 frames, and the timer is then reset to 2 for the
            // next failed purchase.
            if (timer > 0) {
                timer -= Time.deltaTime;
            }
            if (timer <= 0) {
                NotEoughMoney.SetActive(false);
                timer = 2f;
            }
        }

        // A missing "money" key reads as 0 and shows as "0.00"; F2 always prints two decimals.
        Money.text = PlayerPrefs.GetFloat("money").ToString("F2");
        // The screen is rebuilt every frame from carNumber and the saved keys, so a purchase or a
        // Next or Previous press shows on the following frame without any other refresh.
        switch (carNumber)
        {
            
            // Car 1 has no ownership key and no price, so it always shows with the Play button.
            case 1:
                cars[0].SetActive(true);
                cars[1].SetActive(false);
                cars[2].SetActive(false);
                cars[3].SetActive(false);
                cars[4].SetActive(false);
                BuyButton.SetActive(false);
                Playbutton.SetActive(true);
                Price.text = string.Empty;
                Engine.fillAmount = 0.25f;
                Speed.fillAmount = 0.3f;
                Grip.fillAmount = 0.5f;
                break;
            case 2:
                cars[0].SetActive(false);
                cars[1].SetActive(true);
                cars[2].SetActive(false);
                cars[3].SetActive(false);
                cars[4].SetActive(false);

                Engine.fillAmount = 0.5f;
                Speed.fillAmount = 0.4f;
                Grip.fillAmount = 0.5f;
                // A missing "car2" key reads as 0, so the car counts as unowned until BuyCar
                // writes 1. The price text here has to match the amount BuyCar checks and
                // subtracts, 250.
                if (PlayerPrefs.GetInt("car2")==1) {
                    BuyButton.SetActive(false);
                    Playbutton.SetActive(true);
                    Price.text = string.Empty;
                }
                else {
                    BuyButton.SetActive(true);
                    Playbutton.SetActive(false);
                    Price.text = "250 $";
                }
                break;
            case 3:
                cars[0].SetActive(false);
                cars[1].SetActive(false);
                cars[2].SetActive(true);
                cars[3].SetActive(false);
                cars[4].SetActive(false);
                Engine.fillAmount = 0.7f;
                Speed.fillAmount = 0.6f;
                Grip.fillAmount = 0.65f;
                if (PlayerPrefs.GetInt("car3") == 1)
                {
                    BuyButton.SetActive(false);
                    Playbutton.SetActive(true);
                    Price.text = string.Empty;
                }
                else
                {
                    BuyButton.SetActive(true);
                    Playbutton.SetActive(false);
                    Price.text = "500 $";
                }
                break;
            case 4:
                cars[0].SetActive(false);
                cars[1].SetActive(false);
                cars[2].SetActive(false);
                cars[3].SetActive(true);
                cars[4].SetActive(false);
                Engine.fillAmount = 0.9f;
                Speed.fillAmount = 0.85f;
                Grip.fillAmount = 0.5f;
                if (PlayerPrefs.GetInt("car4") == 1)
                {
                    BuyButton.SetActive(false);
                    Playbutton.SetActive(true);
                    Price.text = string.Empty;
                }
                else
                {
                    BuyButton.SetActive(true);
                    Playbutton.SetActive(false);
                    Price.text = "750 $";
                }
                break;
            case 5:
                cars[0].SetActive(false);
                cars[1].SetActive(false);
                cars[2].SetActive(false);
                cars[4].SetActive(true);
                cars[3].SetActive(false);
                Engine.fillAmount = 0.9f;
                Speed.fillAmount = 0.85f;
                Grip.fillAmount = 0.5f;
                if (PlayerPrefs.GetInt("car5") == 1)
                {
                    BuyButton.SetActive(false);
                    Playbutton.SetActive(true);
                    Price.text = string.Empty;
                }
                else
                {
                    BuyButton.SetActive(true);
                    Playbutton.SetActive(false);
                    Price.text = "1000 $";
                }
                break;
        }


    }





    public void Next()
    {
        // Wraps around, so Next at 5 gives 1.
        if (carNumber == 5)
        {
            carNumber = 1;
        }
        else
        {
            carNumber += 1;
        }
    }

    public void Previous()
    {
        // Wraps the other way, so Previous at 1 gives 5.
        if (carNumber == 1)
        {
            carNumber = 5;
        }
        else
        {
            carNumber -= 1;
        }
    }


    /// <summary>
    /// Relies on Update hiding the Buy button for owned cars and for car 1. Car 1 matches no branch
    /// here, so calling this for it changes nothing.
    /// </summary>
    public void BuyCar()
    {

        if (carNumber == 2)
        {
            // A balance exactly equal to the price is enough. Money is read again for the
            // subtraction; for example, a balance of 300 buying car 2 leaves 50.
            if (PlayerPrefs.GetFloat("money") >= 250)
            {
                PlayerPrefs.SetInt("car2", 1);
                PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - 250);

            }
            else
            {
                // Showing the warning starts the countdown in Update.
                NotEoughMoney.SetActive(true);
            }
        }
        if (carNumber == 3)
        {
            if (PlayerPrefs.GetFloat("money") >= 500)
            {
                PlayerPrefs.SetInt("car3", 1);
                PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - 500);
            }
            else
            {
                NotEoughMoney.SetActive(true);
            }
        }
        if (carNumber == 4)
        {
            if (PlayerPrefs.GetFloat("money") >= 750)
            {
                PlayerPrefs.SetInt("car4", 1);
                PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - 750);
            }
            else
            {
                NotEoughMoney.SetActive(true);
            }
        }
        if (carNumber == 5)
        {
            if (PlayerPrefs.GetFloat("money") >= 1000)
            {
                PlayerPrefs.SetInt("car5", 1);
                PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - 1000);
            }
            else
            {
                NotEoughMoney.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Saves the chosen car as 1 to 5 under "car" before loading scene 10, so the next scene can
    /// read it. It relies on Update showing the Play button only for owned cars.
    /// </summary>
    public void PlayButton()
    {
        if (carNumber == 1)
        {
            PlayerPrefs.SetInt("car", 1);
			Application.LoadLevel(10);
        }
        if (carNumber == 2)
        {
            PlayerPrefs.SetInt("car",2);
			Application.LoadLevel(10);
        }
        if (carNumber == 3)
        {
            PlayerPrefs.SetInt("car", 3);
			Application.LoadLevel(10);
        }
        if (carNumber == 4)
        {
            PlayerPrefs.SetInt("car", 4);
			Application.LoadLevel(10);
        }
        if (carNumber == 5)
        {
            PlayerPrefs.SetInt("car", 5);
			Application.LoadLevel(10);
        }

    }

    public void BacktoMain()
    {

        // If an interstitial is ready it is shown and another is requested; otherwise the other
        // wrapper shows its ad and loads the next one.
        if (admob.Admob.Instance().isInterstitialReady()) {
            admob.Admob.Instance().showInterstitial();
            admob.Admob.Instance().loadInterstitial();
        }else
        {
            StartAppWrapper.showAd();
            StartAppWrapper.loadAd();
        }
        
        // The scene load runs right after the ad call in both branches.
        Application.LoadLevel(0);
    }



}
