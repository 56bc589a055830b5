/*
 * Runs a timed arithmetic quiz over a playing movie. Update advances a timer, poses a random
 * question shortly before each timeStamps entry, records a held digit key, and grades it once that
 * timestamp passes. Correct or Fail then flashes the first text mesh's colour, plays a sound, and
 * after 0.8 seconds clears the text and resets the shared question flag. Zero lives loads scene 2;
 * the movie ending loads scene 3.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class World : MonoBehaviour
{
    public AudioSource aud;

    public MovieTexture mov;

    public TextMesh[] textMeshes;

    public TextMesh[] textMeshesAnswer;

    public float[] timeStamps;

    public float timer;

    public AudioClip sfxCorrect;

    public AudioClip sfxFail;

    public Color[] colours;

    public int currentIndex = 0;

    /// <summary>
    /// The player's current digit, 0 meaning none entered; reset to 0 whenever a question is posed.
    /// </summary>
    public int num = 0;

    /// <summary>
    /// True from posing until Correct or Fail resets it; blocks posing the next question.
    /// </summary>
    public bool question = false;

    public int answer = 0;

    public int lives = 3;

    private bool win = false;

    public void Awake()
    {
        UpdateText(string.Empty);
    }

    public void Start()
    {
        textMeshes[0].renderer.sharedMaterial.color = colours[0];
        aud.Stop();
        mov.Stop();
        mov.Play();
        aud.Play();
    }

    public void Update()
    {
        if (!mov.isPlaying)
            Win();        
        if (lives == 0)
            Lose();
        // Freezing the timer at zero lives stops further questions and grading.
        if (lives > 0)
            timer += Time.deltaTime;
        if (Input.anyKey && question)
        {
            // Replaces the last character of each text mesh, turning "4 + 3 =  " into "4 + 3 = 7".
            GetNumber();
            if (num != 0)
            {
                UpdateAnswer(num.ToString());
            }
        }
        // A question is posed four seconds before its timestamp and answered at it. timeStamps
        // must be ascending; after its last entry no question is posed.
        if (currentIndex < timeStamps.Length && timer + 4 > timeStamps[currentIndex] && question == false)
        {
            int right;
            int left;
            if (currentIndex < 2)
            {
                // Range with ints excludes the maximum, so answer is 3 to 9 and left at least 1;
                // answer 7 with right 3 shows "4 + 3 =  ".
                answer = Random.Range(3, 10);
                right = Random.Range(1, answer);
                left = answer - right;
                UpdateText(left + " + " + right + " =  ");
            }
            else if (currentIndex < 6)
            {
                // Answer 2 to 9, right 4 to 38; answer 5 with right 20 shows "25 - 20 =  ".
                answer = Random.Range(2, 10);
                right = Random.Range(4, 39);
                left = answer + right;
                UpdateText(left + " - " + right + " =  ");
            }
            else
            {
                // Left is an exact multiple of right; answer 7 with right 6 shows "42 ÷ 6 =  ".
                answer = Random.Range(3, 10);
                right = Random.Range(4, 12);
                left = answer * right;
                UpdateText(left + " ÷ " + right + " =  ");
            }
            num = 0;
            question = true;
        }
        if (currentIndex < timeStamps.Length && timer > timeStamps[currentIndex])
        {
            // Anything else, including 0 for no input, fails.
            if (num == answer)
            {
                StartCoroutine_Auto(Correct());
            }
            else
            {
                StartCoroutine_Auto(Fail());
            }
            currentIndex++;
        }
    }

    public void Win()
    {
        // Update keeps calling Win while the movie is stopped, so the flag limits loading to once.
        if (win)
            return;

        win = true;

        Debug.Log("Win! Yay!");
        Application.LoadLevel(3);
    }

    public void Lose()
    {
        mov.Pause();
        Debug.Log("LOSE!");
        Application.LoadLevel(2);
    }

    public IEnumerator Correct()
    {
        textMeshes[0].renderer.sharedMaterial.color = colours[1];
        audio.PlayOneShot(sfxCorrect);
        yield return new WaitForSeconds(0.8f);
        UpdateText(string.Empty);
        question = false;
        textMeshes[0].renderer.sharedMaterial.color = colours[0];
    }

    public IEnumerator Fail()
    {
        textMeshes[0].renderer.sharedMaterial.color = colours[2];
        audio.PlayOneShot(sfxFail);
        // Lives drop before the wait, so Update sees zero lives on the next frame.
        lives--;
        yield return new WaitForSeconds(0.8f);
        UpdateText(string.Empty);
        question = false;
        textMeshes[0].renderer.sharedMaterial.color = colours[0];
    }

    public bool GetNumber()
    {
        // Later checks win: of held digits the highest counts, keypad over top row; without one,
        // num keeps its value.
        if (Input.GetKey("1"))
        {
            num = 1;
        }
        if (Input.GetKey("2"))
        {
            num = 2;
        }
        if (Input.GetKey("3"))
        {
            num = 3;
        }
        if (Input.GetKey("4"))
        {
            num = 4;
        }
        if (Input.GetKey("5"))
        {
            num = 5;
        }
        if (Input.GetKey("6"))
        {
            num = 6;
        }
        if (Input.GetKey("7"))
        {
            num = 7;
        }
        if (Input.GetKey("8"))
        {
            num = 8;
        }
        if (Input.GetKey("9"))
        {
            num = 9;
        }
        if (Input.GetKey(KeyCode.Keypad1))
        {
            num = 1;
        }
        if (Input.GetKey(KeyCode.Keypad2))
        {
            num = 2;
        }
        if (Input.GetKey(KeyCode.Keypad3))
        {
            num = 3;
        }
        if (Input.GetKey(KeyCode.Keypad4))
        {
            num = 4;
        }
        if (Input.GetKey(KeyCode.Keypad5))
        {
            num = 5;
        }
        if (Input.GetKey(KeyCode.Keypad6))
        {
            num = 6;
        }
        if (Input.GetKey(KeyCode.Keypad7))
        {
            num = 7;
        }
        if (Input.GetKey(KeyCode.Keypad8))
        {
            num = 8;
        }
        if (Input.GetKey(KeyCode.Keypad9))
        {
            num = 9;
        }
        if (num != 0)
        {
            return true;
        }
        return false;
    }

    public void UpdateAnswer(string str)
    {
        // Each text must hold at least one character, which the trailing spaces of a posed
        // question provide.
        for (int i = 0; i < textMeshes.Length; i++)
        {
            string text = textMeshes[i].text;
            textMeshes[i].text = text.Substring(0, text.Length - 1);
            textMeshes[i].text = textMeshes[i].text + str;
        }
    }

    public void UpdateText(string str)
    {
        for (int i = 0; i < textMeshes.Length; i++)
        {
            textMeshes[i].text = str;
        }
    }
}
