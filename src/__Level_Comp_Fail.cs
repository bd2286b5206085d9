/*
 * Makes the RCC camera follow this object whenever it is enabled, and ends the level on tagged
 * triggers. "levelComplete" enables the level camera and, after one scaled second, shows the end
 * panel for level 10 or the complete panel otherwise. "levelFail" shows the fail panel at once and
 * requests the fail ad. Both paths set Time.timeScale to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class __Level_Comp_Fail : MonoBehaviour
{
    public GameObject _Complete;
    public GameObject _Fail;
    public GameObject _camera;
    public GameObject _End;

    void OnEnable()
    {
        GameObject.FindWithTag("camera").GetComponent<RCC_Camera>().playerCar = this.gameObject.transform;
    }

	// Update is called once per frame
	void Update () 
    {

	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("levelComplete"))
        {
            GameObject.FindWithTag("levelCamera").GetComponent<Camera>().enabled =  true;
            StartCoroutine("levelComplet");
        }

        if (other.gameObject.CompareTag("levelFail"))
        {
            _Fail.SetActive(true);
            Time.timeScale = 0;
            AdsManager.Instance.FailAd_Heyzapp_Unity_Admob();
        }
    }
    IEnumerator levelComplet()
    {
        yield return new WaitForSeconds(1);
        if(MainMenu.LevelSelected == 10)
        {
            _End.SetActive(true);
            Time.timeScale = 0;
        }
        else
        _Complete.SetActive(true);

        Time.timeScale = 0;

    }

}
