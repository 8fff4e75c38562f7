/*
 * Keeps gameManager.windowOpen counting enabled windows, and sets the menuTab sound state to 1 on
 * enable and 2 on disable.
 */
using UnityEngine;

public class baseWindow : MonoBehaviour {

    void OnEnable()
    {
        gameManager.windowOpen++;
        GameObject.Find("menuTab").GetComponent<MainIconSound>().state = 1;
    }

    void OnDisable()
    {
        gameManager.windowOpen--;
        GameObject.Find("menuTab").GetComponent<MainIconSound>().state = 2;
    }
}
