/*
 * Handles the player's triggers and collisions. A "complete" trigger shows the complete panel, or
 * the end panel when MainMenu.LevelSelected is 10, after two real-time seconds. A "trailer"
 * trigger reveals the hitch button, and touching a "Finish" object shows the fail panel.
 * JointButton swaps the dummy trailer for the real one, enables _Complete_Cube, which Start hides,
 * and destroys the button one second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class _Complete_Manager : MonoBehaviour
{
    public GameObject _C_Panel;
    public GameObject _F_Panel;
    public GameObject dumytrailer;
    public GameObject trailer;
    public GameObject button;

    public GameObject gameend;
    public GameObject _Complete_Cube;


	// Use this for initialization
	void Start ()
    {

        button.SetActive(false);
        _Complete_Cube.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    /// <summary>
    /// Runs on each physics step while inside a trigger, so each step starts another copy of the
    /// coroutine, and each copy repeats the same activation after its own delay.
    /// </summary>
    public void OnTriggerStay(Collider obj)
    {
        if (obj.gameObject.tag == "complete")
        {
            StartCoroutine("Complete");
        }

        if (obj.gameObject.tag == "trailer")
        {
            StartCoroutine("Trailer");
        }
    }
    public void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.tag == "Finish")
        {
            _F_Panel.SetActive(true);
            // A near-zero time scale stops play while the fail panel is shown.
            Time.timeScale = 0.0000000001f; //0.0000000001
            AdsManager.Instance.FailAd_Heyzapp_Unity_Admob();
        }
    }

    IEnumerator Complete()
    {
        yield return new WaitForSecondsRealtime(2);

        if(MainMenu.LevelSelected == 10)
        {
            gameend.SetActive(true);
        } else
        _C_Panel.SetActive(true);

        Debug.Log("Complete");
        Time.timeScale = 0.0000000001f; //0.0000000001
    }

    IEnumerator Trailer()
    {
        yield return new WaitForSecondsRealtime(2);

        // JointButton destroys the button while the car may still be in the trigger.
        if (button != null)
        button.SetActive(true);
    }

    public void JointButton()
    {
        GetComponent<AudioSource>().Play();
        trailer.SetActive(true);
        dumytrailer.SetActive(false);

        _Complete_Cube.SetActive(true);
        Destroy(button, 1);
    }
}
