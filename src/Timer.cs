/*
 * Counts startTime down each frame and shows it as minutes:seconds. When it reaches zero it
 * freezes time, shows levelFail and requests the fail ad once.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour 
{
	public Text timeText;
	public static bool stop;
	public float startTime;
    public GameObject levelFail;
    bool adds;

	void Start () 
    {
        adds = true;
	}

	// Update is called once per frame
	void Update () 
    {
		startTime -= Time.deltaTime;

		// Rounds to the nearest second first: 75.3 becomes 75, shown as 1:15.
		string minutes = ((int) (startTime + 0.5f) / 60).ToString();
		string seconds = ((int) (startTime + 0.5f) % 60).ToString();

		timeText.text = minutes + ":" + seconds;

		if(startTime <= 0)
		{
            Time.timeScale = 0;
			levelFail.SetActive (true);

            if(adds)
            {
                AdsManager.Instance.FailAd_Heyzapp_Unity_Admob();
            }

            adds = false;
		}
    }
}
