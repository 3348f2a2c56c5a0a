/*
 * Serializable class holding a single float value.
 */
using UnityEngine;

[System.Serializable]
public class FloatContainter{

	public float value;
}
