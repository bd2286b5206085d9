using UnityEngine;
using UnityEngine.UI;

public class __Button_Anim : MonoBehaviour
{

    public Image _anim;

	// Update is called once per frame
	void Update ()
    {
        // Fills at half a unit per second, 0 to full in 2 seconds; Image clamps fillAmount to 1.
        _anim.fillAmount += 0.5f * Time.deltaTime;
	}
}
