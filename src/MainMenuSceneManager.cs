/*
 * Drives the main menu's flow from a splash, through a loading panel, to the main menu, with level
 * selection and the return to the menu started from public button methods. Each transition is a
 * coroutine that fades the screen with the Fading component, swaps which panels are active, then
 * fades back, waiting on the duration BeginFade returns. fadeTime is shared and overwritten by
 * every fade. ConsoliAds shows interstitials and a banner at fixed points. Coroutines are started
 * by string name, so renaming one means changing its string too.
 */
using UnityEngine;
using System.Collections;

public class MainMenuSceneManager : MonoBehaviour {

    public GameObject levelSelectionGO;
    public GameObject mainMenuGO;
    public GameObject loadingGO;
    public GameObject Fading;
    public float fadeTime;

    public GameObject[] EasyTweenGOs;

    public GameObject CALVAVEXSplash;

    // Use this for initialization
    void Start() {
        CALVAVEXSplash.SetActive(true);
        levelSelectionGO.SetActive(false);
        mainMenuGO.SetActive(false);
        loadingGO.SetActive(false);
        StartCoroutine("Loading");
    }

    /// <summary>
    /// Waits 4.5 s, 6.5 s, one fade, 10 s and two more fades, so the main menu appears about 21 s
    /// plus three fade durations after Start.
    /// </summary>
    IEnumerator Loading() {
        yield return new WaitForSeconds(4.5f);
        ConsoliAds.Instance.ShowInterstitial(0);
        ConsoliAds.Instance.LogScreen(Application.loadedLevelName);
        yield return new WaitForSeconds(6.5f);
        // Direction 1 comes before each panel swap and -1 after it, so the swap happens between
        // the two fades.
        fadeTime = Fading.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        CALVAVEXSplash.SetActive(false);
        loadingGO.SetActive(true);
        fadeTime = Fading.GetComponent<Fading>().BeginFade(-1);
        // The fade-in's duration is not awaited; a fixed 10 s wait keeps the loading panel up
        // instead.
        yield return new WaitForSeconds(10);
        fadeTime = Fading.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        loadingGO.SetActive(false);
        levelSelectionGO.SetActive(false);
        mainMenuGO.SetActive(true);
        ConsoliAds.Instance.ShowBanner(8);
        fadeTime = Fading.GetComponent<Fading>().BeginFade(-1);
        yield return new WaitForSeconds(fadeTime);
    }
    public void PrivacyPolicy() {
        Application.OpenURL("http://studio.example/privacy.html");
    }

    public void MoreApp() {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
    }

    public void RateUs() {
        Application.OpenURL("market://details?id=com.example.prison.escape.survival");
    }

    /// <summary>
    /// The same fade and swap pattern as Loading, but the loading panel is held for a fixed 5 s.
    /// </summary>
    public void LevelSelection() {
        ConsoliAds.Instance.ShowInterstitial(1);
        StartCoroutine("WaitForFade");
    }

    IEnumerator WaitForFade() {
        fadeTime = Fading.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        mainMenuGO.SetActive(false);
        loadingGO.SetActive(true);
        fadeTime = Fading.GetComponent<Fading>().BeginFade(-1);
        yield return new WaitForSeconds(5);
        fadeTime = Fading.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        loadingGO.SetActive(false);
        mainMenuGO.SetActive(false);
        levelSelectionGO.SetActive(true);
        fadeTime = Fading.GetComponent<Fading>().BeginFade(-1);
        yield return new WaitForSeconds(fadeTime);
    }

    /// <summary>
    /// Hides both the loading and level-selection panels, so this works from either one, and shows
    /// no ad.
    /// </summary>
    public void MainMenu() {
        StartCoroutine("MainMenuTimer");
    }

    IEnumerator MainMenuTimer() {
        fadeTime = Fading.GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        loadingGO.SetActive(false);
        levelSelectionGO.SetActive(false);
        mainMenuGO.SetActive(true);
        fadeTime = Fading.GetComponent<Fading>().BeginFade(-1);
        yield return new WaitForSeconds(fadeTime);
    }

    public void PlayEasyTweenAnimations() {
    }
}
