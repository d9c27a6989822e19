/*
 * Every frame, SoundOff is shown only while the PlayerPrefs key "Sound Status" holds exactly
 * "True"; a missing key or any other value hides it.
 */
using UnityEngine;
[System.Serializable]
public class bomb_sound : MonoBehaviour {

	
	public GameObject SoundOff;
	
	
	// Update is called once per frame
	public void Update () {
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            SoundOff.SetActive(true);
        }
        else
        {
            SoundOff.SetActive(false);
        }
	
	}
    public void Main()
    {
    }
}
