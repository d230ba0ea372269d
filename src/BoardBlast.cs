/*
 * On its first trigger entry the board turns off its collider, gains a Rigidbody, is flung by a
 * random impulse and is destroyed three seconds later.
 */
using UnityEngine;

public class BoardBlast : MonoBehaviour
{
    private float side = 0f;
    private void OnTriggerEnter()
    {
        // The integer overload returns 10 to 49, so 24 of the 40 values pick side 1 and 16 pick
        // -1.
        float r = Random.Range(10, 50);
        if (r > 25)
            side = 1;
        else
            side = -1;
        collider.enabled = false;
        gameObject.AddComponent<Rigidbody>();
        rigidbody.AddForce(new Vector3(Random.Range(10, 50) * side, Random.Range(10, 50), Random.Range(10, 50)), ForceMode.Impulse);
        Invoke("DestroyBoard", 3.0f);
    }

    private void DestroyBoard()
    {
        Destroy(gameObject);
    }
}
