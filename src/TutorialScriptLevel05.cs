/*
 * Runs a two-step tutorial prompt. Two seconds after start it shows the first prompt with a random
 * voice clip. Once the ball's element becomes Water or Earth, it swaps to the second prompt, plays
 * another clip and hides that prompt eight seconds later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;



public class TutorialScriptLevel05: MonoBehaviour

{
    GameObject archytut06;
     GameObject archytut07;
    public GameObject tutSound01;
    public GameObject tutSound02;
    public GameObject tutSound03;
    public GameObject tutSound04;
    public GameObject tutSound05;
    public Ball ball;
    bool tutcomplete = false;

    void Start()
    {
        archytut06 = GameObject.Find("Tutorial06");
        archytut07 = GameObject.Find("Tutorial07");
        // Both prompts are looked up before being deactivated, since GameObject.Find only returns
        // active objects.
        archytut06.SetActive(false);
        archytut07.SetActive(false);
        StartCoroutine(Tutorial01());
     

    }

    void FixedUpdate()
    {
        if (ball.Element == Element.Water || ball.Element == Element.Earth)
        {
            archytut06.SetActive(false);
            if (tutcomplete == false)
            {
                archytut07.SetActive(true);

                // StartCoroutine runs QuitTutorial up to its first yield at once, so tutcomplete
                // turns true within this call and the coroutine starts only once.
                StartCoroutine(QuitTutorial());

            }

        }
    }

    void PlaySound()
    {
        // The integer overload excludes the upper bound, so values run 1 to 5.
        int randomnumber = Random.Range(1, 6);

        if (randomnumber == 1)
        {
            Instantiate(tutSound01);

        }
        else if (randomnumber == 2)
        {
            Instantiate(tutSound02);

        }
        else if (randomnumber == 3)
        {
            Instantiate(tutSound03);

        }
        else if (randomnumber == 4)
        {
            Instantiate(tutSound04);

        }
        else if (randomnumber == 5)
        {
            Instantiate(tutSound05);

        }
    }



        IEnumerator Tutorial01()
    {
        yield return new WaitForSeconds(2f);
        archytut06.SetActive(true);
        PlaySound();



    }

    IEnumerator QuitTutorial()
    {
        if (tutcomplete == false)
        {
            PlaySound();
            tutcomplete = true;
        }

            yield return new WaitForSeconds(8);
        archytut07.SetActive(false);
    }
}
