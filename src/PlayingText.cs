/*
 * Types the current level's message (index LevelNumber minus 1) one letter every letterPause
 * seconds with a sound per letter, while Update copies the growing string into myText each frame;
 * after the last letter the game freezes at Time.timeScale 0 until okClick restores it and hides
 * this panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayingText : MonoBehaviour
{


    public string[] message;
    private string currentWord;
    public float letterPause;
    public Text myText;

    public static bool Checkjoystick, hideEverything;

    int i;

    void Start()
    {
        letterPause = 0.1f;
        i = LevelHandler.LevelNumber - 1;
        hideEverything = false;
        Checkjoystick = false;
        StartCoroutine(TypeText());
    }
    void Update()
    {
        myText.text = currentWord;

    }
    public void okClick()
    {
        Time.timeScale = 1f;
        Debug.Log("Time.timeScale == " + Time.timeScale);

        gameObject.SetActive(false);
    }
    IEnumerator TypeText()
    {
        print("TypeText Called");
        foreach (char letter in message[i].ToCharArray())
        {
            yield return new WaitForSeconds(letterPause);
            currentWord += letter;
            GetComponent<AudioSource>().Play();

            // Pausing waits for the final letter because WaitForSeconds runs on scaled time.
            if (currentWord.Length == message[i].Length)
            {
                Time.timeScale = 0;
            }

        }
        yield return 0;
    }
}
