/*
 * Empty component: Start and Update have empty bodies.
 */
using UnityEngine;

public class baseFood : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
