using UnityEngine;

public class SectionBScript : MonoBehaviour
{
    // Use this for initialization
    int limit = 1000;
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
}
