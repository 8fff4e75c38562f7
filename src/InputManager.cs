/*
 * Holds no state and its Start method does nothing.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {



	public void Start() {

	}

}
