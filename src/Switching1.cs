/*
 * Hands the selected car to the AI: any collider entering this trigger doubles the car's scale,
 * enables AICarScript, disables CarControl and shows Cam instead of MainCam.
 */
using UnityEngine;

[System.Serializable]
public class Switching1 : MonoBehaviour
{

    public GameObject Car;
    public GameObject MainCam;
    public GameObject Cam;

    public void  Start()
    {

        // Cam starts hidden, so only MainCam shows until the trigger fires; Car is then picked
        // from the saved Vehicle setting.
        Cam.SetActive(false);
        if (PlayerPrefs.GetInt("Vehicle") == 0)
            Car = GameObject.Find("Sport Coupe");
        else if (PlayerPrefs.GetInt("Vehicle") == 1)
            Car = GameObject.Find("DodgeChallenger(Edy)");
        else if (PlayerPrefs.GetInt("Vehicle") == 2)
            Car = GameObject.Find("SLR(Edy)");
    }
	
	
	
	
    public void OnTriggerEnter(Collider box)
    {
		
		
		
        Car.transform.localScale = new Vector3(2,2,2);
        Car.GetComponent<AICarScript>().enabled = true;
        Car.GetComponent<CarControl>().enabled = false;
        MainCam.SetActive(false);
        Cam.SetActive(true);

    }
	

    public void Main() {}
}
