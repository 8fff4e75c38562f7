/*
 * Start, Update and OnEnable are all empty, so attaching this component has no effect.
 */
using UnityEngine;


public class connectCheck : MonoBehaviour {



    void Start()
    {
	
	}
	
    void Update()
    {
	
	}


    void OnEnable()
    {


        
    }

   
}
