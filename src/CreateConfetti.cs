/*
 * Spawns 100 confetti objects in one burst, within ±100 of the camera's x and between y -150 and
 * 300. It then destroys itself, so each instance fires exactly once.
 */
using UnityEngine;

public class CreateConfetti : MonoBehaviour
{
    public GameObject confettiObj;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < 100; i++)
        {
            Instantiate(
                confettiObj,
                new Vector3(Camera.main.transform.position.x + Random.Range(-100f, 100f), Random.Range(-150f, 300f), 0),
                Quaternion.identity
                );
        }

        // Destroying the spawner leaves the spawned confetti alive.
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
