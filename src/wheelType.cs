/*
 * Four serializable values a wheel can be tagged with: Steer, SteerAndMotor, Motor and JustAWheel.
 */
using UnityEngine;

[System.Serializable]
public enum wheelType
{
 Steer,
 SteerAndMotor,
 Motor,
 JustAWheel,
}
