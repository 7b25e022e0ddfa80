/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class level4rescuehandler : MonoBehaviour {

	void Start ()
	{
		
	}
	

	 
	void Update ()
	{
		
	}
}
