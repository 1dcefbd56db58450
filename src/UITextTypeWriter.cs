/*
 * On Start, shows a panel and, for saved levels 1 to 3, waits half a second and types a level
 * briefing into a Text one character at a time, revealing an OK button once the text is complete.
 * For any other level the panel is hidden at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class UITextTypeWriter : MonoBehaviour {

    public Text txt;
    public GameObject Obj;
    string story;
    public GameObject OkButton;
    int number;
  
  

    void Start()
    {
        Obj.SetActive(true);
        // GetInt without a default returns 0 when the key is unset, so a fresh save hides the
        // panel here.
        if (PlayerPrefs.GetInt(Constants._CurrentLevel).Equals(1) || PlayerPrefs.GetInt(Constants._CurrentLevel).Equals(2) || PlayerPrefs.GetInt(Constants._CurrentLevel).Equals(3))
        {
            Invoke("assigCurrentLevelText", 0.5f);
            return;
        }
        else
        {
            OkClick();
        }
    }

    void assigCurrentLevelText()
    {
        switch (PlayerPrefs.GetInt (Constants._CurrentLevel, 1))
        {
            case 1:
                txt.text = "Welcome panther stickman hero," + "Robot attacked on newyork city. You will take action against them.";
                break;
            case 2:
                txt.text = "Its time to fight against gangster.";
                break;
            case 3:
                txt.text = "you need to destroy least 4 vehicle.";
                break;

            case 4:
                
                break;

            case 5:
                
                break;

            case 6:
                
                break;

            case 7:
                
                break;

            case 8:
               
                break;

            case 9:
                
                break;
            case 10:
                
                break;



        }


     

        // The chosen text is stored in story and the Text is cleared, so PlayText can rebuild it
        // from empty.
        story = txt.text;
        txt.text = string.Empty;
        StartCoroutine("PlayText");

    }

    IEnumerator PlayText()
	{
		foreach (char c in story) 
		{
			txt.text += c;
			// number counts typed characters, so the button appears only after the last one and
			// its wait: a 36-character story shows it after about 3.6 seconds.
			yield return new WaitForSeconds(0.1f);
            number++;
            if(number == story.Length)
            {
                OkButton.SetActive(true);
            }
           
           
            // A typing sound plays once per character, skipped when no AudioManager instance
            // exists.
            if(AudioManager._Instance != null)
                 AudioManager._Instance.txtWriteSound();
        
        }
	}

    public void OkClick()
    {

        Obj.SetActive(false);
    }
}
