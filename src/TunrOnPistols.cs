/*
 * Activates weapons[0], [1] or [2] to match the saved "CurrentItemInPlay", which
 * inapppurchase.Play stores; a missing key reads as 0, and any other value activates none.
 */
using UnityEngine;

public class TunrOnPistols : MonoBehaviour
{
    public GameObject[] weapons;
    // Use this for initialization
    void Start()
    {
        pickWeapon();

    }


    public void pickWeapon()
    {
        if (PlayerPrefs.GetInt("CurrentItemInPlay") == 0)
        {
            weapons[0].SetActive(true);
        }else if (PlayerPrefs.GetInt("CurrentItemInPlay") == 1)
        {
            weapons[1].SetActive(true);
        }else if (PlayerPrefs.GetInt("CurrentItemInPlay") == 2)
        {
            weapons[2].SetActive(true);
        }
    }

    // Update is called once per frame 
    void Update()
    {
    }
}
