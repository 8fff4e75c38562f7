/*
 * An empty component whose Start does nothing.
 */
using UnityEngine;

public class FirebaseMessagingInitializer : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	}
}
