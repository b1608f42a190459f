/*
 * Hands the selected car back to the player: any collider entering this trigger resets the car to
 * normal scale, disables AICarScript, enables CarControl and shows MainCam instead of Cam.
 */
using UnityEngine;

[System.Serializable]
public class Switching : MonoBehaviour
{

    public GameObject Car;
    public GameObject MainCam;
    public GameObject Cam;

    public void  Start()
    {
        // Vehicle values other than 0, 1 or 2 leave Car as assigned in the Inspector.
        if (PlayerPrefs.GetInt("Vehicle") == 0)
            Car = GameObject.Find("Sport Coupe");
        else if (PlayerPrefs.GetInt("Vehicle") == 1)
            Car =GameObject.Find("DodgeChallenger(Edy)");
        else if (PlayerPrefs.GetInt("Vehicle") == 2)
            Car=GameObject.Find("SLR(Edy)");
		}
		
		    public void OnTriggerEnter(Collider box)
    {
		
		        Car.transform.localScale = new Vector3(1,1,1);
        Car.GetComponent<AICarScript>().enabled = false;
        Car.GetComponent<CarControl>().enabled = true;

        MainCam.SetActive(true);
        Cam.SetActive(false);

    }
		
    public void Main() {}
}
