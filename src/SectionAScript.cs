using UnityEngine;

public class SectionAScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        int number = 10;
        // The bound is inclusive, so this logs eleven values, 10 through 20.
        for (int i = 0; i <= number; i++)
        {
            Debug.Log(number + i);
        }
    }
    // Update is called once per frame
    void Update()
    {
    }
} 
