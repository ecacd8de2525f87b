/*
 * Holds an Inspector-assigned array of car model GameObjects and nothing else.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour {

	public GameObject[] car_models;
}
