/*
 * Tracks a character's stamina and health, drains stamina while its Animator reports kicking,
 * punching or running, and refills it slowly while idle. Update drives it all: it redraws both
 * bars, then uses boolean latches that coroutines clear later, so each drain or refill step fires
 * at most once per delay. When a value falls into a low band, time pauses and a rewarded-ad offer
 * appears. OnYesAd grants 50 points through an ad listener, and OnNoAd plays death and then shows
 * game over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Heyzap;
using UnityEngine.Analytics;
public class AttributesHandler : MonoBehaviour
{

    public GameObject spiderman;

    /// <summary>
    /// Static values that the ad listener and this component share; Start seeds them from the
    /// inspector fields.
    /// </summary>
    public static float remainingStamina;
    public static float remainingHealth;

    public float stamina = 100;
    public float health = 100;
    public GameObject gameSaveAds;
    public Image staminaBar;
    public Image healthBar;
    public GameObject gameOver;

    /// <summary>
    /// Names the value that raised the ad prompt; the reward switch reads it, and null grants
    /// nothing.
    /// </summary>
    public static string nameofString;
    public AudioClip buttonClip;
    public GameObject canvasButtons;
    // Use this for initialization
    void Start()
    {
        HZIncentivizedAd.Fetch();
        remainingHealth = health;
        remainingStamina = stamina;
        once = false;
        refillOnce = false;
        adOnce = false;
        deathonce = false;
        nameofString = null;
    }
    bool once;
    bool refillOnce;
    bool adOnce;
    bool deathonce;
    // Update is called once per frame
    void Update()
    {
        // The bars assume a 0–100 scale, so 75 stamina gives a fill of 0.75.
        healthBar.fillAmount = remainingHealth / 100;
        staminaBar.fillAmount = remainingStamina / 100;
        
        // Keeps one refill coroutine in flight, started only when all three animator flags are
        // false.
        if (refillOnce == false)
        {
            if (spiderman.GetComponent<Animator>().GetBool("Kicking") == false && spiderman.GetComponent<Animator>().GetBool("Punching") == false && spiderman.GetComponent<Animator>().GetBool("isRunning")==false)
            {
                refillOnce = true;
                StartCoroutine(WaitbeforeRefill());
            }
        }
        
        // All three actions share one latch, so a single drain happens until its coroutine clears
        // it: kick or punch costs 1 point per second, running costs 0.5 per 0.3 seconds.
        if (spiderman.GetComponent<Animator>().GetBool("Kicking") == true && once == false)
        {
            remainingStamina--;
            once = true;
            StartCoroutine(Waitbeforetoggle());
        }
        if (spiderman.GetComponent<Animator>().GetBool("Punching") == true && once == false)
        {
            remainingStamina--;
            once = true;
            StartCoroutine(Waitbeforetoggle());
        }
        if (spiderman.GetComponent<Animator>().GetBool("isRunning") == true && once == false)
        {
            remainingStamina = remainingStamina - 0.5f;
            // This nudge lasts one frame, because the next Update recomputes the fill from
            // remainingStamina.
            staminaBar.fillAmount = staminaBar.fillAmount - 0.005f;
            once = true;
            StartCoroutine(RunWait());
        }

        // Stamina must be strictly between 0 and 4, so a drop straight to 0 skips the prompt; the
        // health band includes 0.
        if (remainingStamina > 0 && remainingStamina < 4)
        {
            if (adOnce == false)
            {
                // With timeScale at 0, WaitForSeconds coroutines stall until a button sets it back
                // to 1.
                Time.timeScale = 0;
                nameofString = "Stamina";
                gameSaveAds.SetActive(true);
                adOnce = true;
            }
        }
        if (remainingHealth >= 0 && remainingHealth < 5)
        {
            if (adOnce == false)
            {
                Time.timeScale = 0;
                nameofString = "Health";
                gameSaveAds.SetActive(true);
                adOnce = true;
            }
        }
    }
    public void OnYesAd()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
            rewardforvideo();
            
        }
        gameSaveAds.SetActive(false);
        StartCoroutine(WaitForAdOnce());
        
        Time.timeScale = 1f;
    }

    public void rewardforvideo()
    {
       
        HZIncentivizedAd.AdDisplayListener listener = delegate (string adState, string adTag)
        {
            // A completed ad adds 50 with no cap, and an incomplete one takes the same path as
            // declining.
            if (adState.Equals("incentivized_result_complete"))
            {
                switch (nameofString)
                {
                    case "Health":
                        remainingHealth = remainingHealth + 50;
                        break;
                    case "Stamina":
                        remainingStamina = remainingStamina + 50;
                        break;
                    default:
                        break;
                }
                    
            }
          else if (adState.Equals("incentivized_result_incomplete"))
            {
                OnNoAd();
            }
            
            
        };

        HZIncentivizedAd.SetDisplayListener(listener);
    }
    IEnumerator WaitForAdOnce()
    {
        // Blocks another prompt for 5 seconds after accepting.
        yield return new WaitForSeconds(5f);
        adOnce = false;
    }
    public void OnNoAd()
    {
        GameObject.Find("Canvas").GetComponent<AudioSource>().PlayOneShot(buttonClip);
        canvasButtons.SetActive(false);
        spiderman.GetComponent<Animator>().Play("Death");
        gameSaveAds.SetActive(false);
        StartCoroutine(GameOverWait());
        
        Time.timeScale = 1f;
    }

    IEnumerator GameOverWait()
    {
        yield return new WaitForSeconds(6f);
        
        gameOver.SetActive(true);
    }
    IEnumerator RunWait()
    {
        yield return new WaitForSeconds(0.3f);
        once = false;
    }
    IEnumerator WaitbeforeRefill()
    {
        yield return new WaitForSeconds(2f);
        // Each idle pass adds 0.2, so one point takes 10 seconds, and 99.9 can rise to 100.1.
        if (remainingStamina < 100)
        {
            staminaBar.fillAmount = staminaBar.fillAmount + 0.002f;
            remainingStamina = remainingStamina + 0.2f;
        }
        refillOnce = false;
    }
    IEnumerator Waitbeforetoggle()
    {
        staminaBar.fillAmount = staminaBar.fillAmount - 0.01f;
        yield return new WaitForSeconds(1f);
        once = false;
    }
}
