// Stand-in for RCC, the car-controller asset, which no registry serves: only the members that the
// scripts use. Both steering flags false is RCC's button steering.
using UnityEngine;

public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}

/// <summary>The camera that follows playerCar.</summary>
public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}
