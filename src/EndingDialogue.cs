/*
 * Plays the closing sequence. Entering the trigger shows the ending dialogue 3 seconds later.
 * ThanksForPlaying zooms the camera and fades the panel, then shows the thanks screen after 5
 * seconds and, 7 seconds after that, shows the menu and turns the controller off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndingDialogue : MonoBehaviour
{
    public GameObject endingDialogue;
    public GameObject tFP;
    public GameObject menu;
    public GameObject controller;
    public Animator cam;
    public Animator panel;

    void OnTriggerEnter2D(Collider2D collision)
    {
        StartCoroutine(Dialogue());
    }

    public void ThanksForPlaying()
    {
        StartCoroutine(thanksFP());
    }
    
    public void BackToMenu()
    {
        // Loads the title scene by name, so that scene must be in the build settings.
        SceneManager.LoadScene("TitleS2");
    }

    IEnumerator Dialogue()
    {
        yield return new WaitForSeconds(3);
        endingDialogue.SetActive(true);
    }

    IEnumerator thanksFP()
    {
        cam.SetTrigger("zoom");
        panel.SetTrigger("Fade");
        yield return new WaitForSeconds(5);
        tFP.SetActive(true);
        yield return new WaitForSeconds(7);
        menu.SetActive(true);
        controller.SetActive(false);
    }
}
