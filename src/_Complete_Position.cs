using UnityEngine;




/// <summary>
/// Moves _complete onto the pose of _point at scene start.
/// </summary>
public class _Complete_Position : MonoBehaviour
{

    public GameObject _complete;
    public GameObject _point;

	// Use this for initialization
	void Start ()
    {
        _complete.transform.position = _point.transform.position;
        _complete.transform.rotation = _point.transform.rotation;
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
