/*
 * Shows the intro at start when saved "Level Progression" is at most 1, including an unset key
 * (read as 0); Skip hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroScript : MonoBehaviour
{

    public GameObject Intro;

    private void Start()
    {
        int check = PlayerPrefs.GetInt("Level Progression");


        if (check <= 1)
        {
            PlayIntro();
        }
    }

    public void PlayIntro()
    {
        Intro.SetActive(true);
    }

    public void Skip()
    {
        Intro.SetActive(false);
    }
}
