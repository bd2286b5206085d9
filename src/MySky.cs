/*
 * Picks one entry of skyboxes at random at start and sets it as the scene's skybox; the integer
 * Random.Range never returns the upper bound.
 */
using UnityEngine;

public class MySky : MonoBehaviour
{
    public Material[] skyboxes;
	// Use this for initialization
	void Start () 
    {
        ChangeMySkybox();
	}
    void Update()
    {

    }

    void ChangeMySkybox()
    {
        int index = Random.Range(0, skyboxes.Length);
        RenderSettings.skybox = skyboxes[index];

    }
}
