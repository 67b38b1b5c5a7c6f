/*
 * Shakes every furniture collider within effectRadius for effectDuration seconds by attaching a
 * FurnitureShakerEffect to it. The sphere is queried again each frame, so furniture that enters
 * the radius later also shakes. Objects that already carry an effect are skipped, which limits
 * each object to one shake at a time. The effect jitters the object's rotation for shakeDuration
 * seconds, restores its original angles and then removes itself. Paintings rotate only around
 * their forward axis.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FurnitureShaker : MonoBehaviour
{
    [SerializeField]
    private float effectRadius = 0f;
    [SerializeField]
    private float effectDuration = 5f;
    [SerializeField]
    private float shakeStrength = 1f;
    [SerializeField]
    private float shakeDuration = 2f;

    [SerializeField] private MyAudioEventData shakeSound;

    private float elapsedTime;

    private void Update()
    {
        elapsedTime += Time.deltaTime;
        // Disabling the component ends the sweep. Effects that have already started keep running
        // because they live on the furniture objects.
        if (elapsedTime >= effectDuration)
        {
            enabled = false;
            return;
        }

        var colliders = Physics.OverlapSphere(transform.position, effectRadius, LayerMask.GetMask(Layers.Furniture));
        foreach (var col in colliders)
        {
            if (col.gameObject.GetComponent<FurnitureShakerEffect>() != null)
            {
                continue;
            }
            var effect = col.gameObject.AddComponent<FurnitureShakerEffect>();
            if (col.GetComponent<WallPainting>())
            {
                // pictures are a special case, they need to rotate differently
                effect.Shake(true, shakeStrength, shakeDuration, shakeSound);
            }
            else
            {
                effect.Shake(false, shakeStrength, shakeDuration, shakeSound);
            }
        }
    }

    private void DrawGizmo(bool selected)
    {
        Color gizmoColor = new Color(0.0f, 0.7f, 1f, 0.15f);

        // The unselected call returns here, so the sphere is drawn only while the object is
        // selected.
        if (!selected)
        {
            return;
        }

        Gizmos.color = gizmoColor;
        Gizmos.matrix = transform.localToWorldMatrix;
        Gizmos.DrawSphere(Vector3.zero, effectRadius);
        gizmoColor.a = 0.5f;
        Gizmos.color = gizmoColor;
        Gizmos.DrawWireSphere(Vector3.zero, effectRadius);
    }

    void OnDrawGizmos()
    {
        DrawGizmo(false);
    }
    void OnDrawGizmosSelected()
    {
        DrawGizmo(true);
    }
}

public class FurnitureShakerEffect : MonoBehaviour
{
    private Vector3 localEulerAngles;

    public void Shake(bool isPainting, float strength, float duration, MyAudioEventData audioSound)
    {
        // The starting rotation is saved before any jitter so that ShakeCo can restore it exactly
        // at the end.
        localEulerAngles = transform.localEulerAngles;

        StartCoroutine(ShakeCo(isPainting, strength, duration, audioSound));
    }

    private IEnumerator ShakeCo(bool isPainting, float strength, float duration, MyAudioEventData audioSound)
    {
        if (audioSound != null)
        {
            MyEventController.PlayAudioEvent(audioSound, transform.position);
        }

        float elapsedTime = 0;
        while (elapsedTime < duration)
        {
            if (isPainting)
            {
                // pictures are a special case, they need to rotate differently
                transform.Rotate(Vector3.forward, UnityEngine.Random.Range(-1f, 1f) * strength);
            }
            else
            {
                // Each physics step adds a random rotation of up to strength degrees per axis. The
                // tilts build up until the end, when the rotation snaps back.
                transform.Rotate(UnityEngine.Random.insideUnitSphere * strength);
            }
            elapsedTime += Time.fixedDeltaTime;
            yield return new WaitForFixedUpdate();
        }

        transform.localEulerAngles = localEulerAngles;
        Destroy(this);
    }
}
