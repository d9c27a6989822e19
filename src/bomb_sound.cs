using UnityEngine;
[System.Serializable]
public class bomb_sound : MonoBehaviour {

	
	public GameObject SoundOff;
	
	
	public bomb_sound(){
		
	}
	
	// Update is called once per frame
	public void Update () {
		// Read every frame; only the exact text "True" shows SoundOff, and any other value hides
		// it.
		string tt = PlayerPrefs.GetString("Sound Status");

        if (tt == "True")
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
