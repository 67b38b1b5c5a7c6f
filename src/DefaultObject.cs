using System.Collections;
using UnityEngine;

/// <summary>
/// A solid piece of the level (part of a wall, a plank) that can be shattered: it stops blocking,
/// flies off in the push direction, falls and is removed after lifeTime.
/// </summary>
public class DefaultObject : MonoBehaviour
{
    public float shatterSpeed = 6f;
    public float gravity = 9.81f;
    public float lifeTime = 3f;

    private bool hasShattered;

    /// <summary>
    /// Sends the piece flying along direction (away from what hit it). A piece shatters once;
    /// later calls do nothing.
    /// </summary>
    public void Shatter(Vector3 direction)
    {
        if (hasShattered)
        {
            return;
        }
        hasShattered = true;

        // The piece no longer blocks anything, and leaves its parent so it flies on its own.
        foreach (Collider collider in GetComponentsInChildren<Collider>())
        {
            collider.enabled = false;
        }
        transform.SetParent(null);

        StartCoroutine(ShatterCo(direction.normalized * shatterSpeed));
    }

    private IEnumerator ShatterCo(Vector3 velocity)
    {
        float elapsedTime = 0f;
        while (elapsedTime < lifeTime)
        {
            yield return null;
            velocity += Vector3.down * gravity * Time.deltaTime;
            transform.position += velocity * Time.deltaTime;
            elapsedTime += Time.deltaTime;
        }
        Destroy(gameObject);
    }
}
