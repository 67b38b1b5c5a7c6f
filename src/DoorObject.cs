using System.Collections;
using UnityEngine;

/// <summary>
/// A hinged door. It swings open away from whoever opens it and back shut, can be locked by a key,
/// and rattles a little in its frame while small enemies crawl under it.
/// </summary>
public class DoorObject : MonoBehaviour, IHighlightableObject
{
    public bool isLockedByKey;
    public float openAngle = 90f;
    /// <summary>
    /// Degrees per second while swinging open or shut.
    /// </summary>
    public float swingSpeed = 180f;
    /// <summary>
    /// Degrees a rattle of intensity 1 turns the door from its closed angle, so a rattle of 0.05
    /// turns it 1.5 degrees.
    /// </summary>
    public float rattleAngle = 30f;

    private bool hasBeenOpened;
    private bool isOpen;
    private bool isOpening;
    private bool isSwinging;
    private bool hasClosedRotation;
    private Vector3 closedLocalEulerAngles;
    // Angle about the door's up axis, relative to the closed rotation.
    private float currentAngle;
    private Coroutine swingCoroutine;

    public bool IsLockedByKey()
    {
        return isLockedByKey;
    }

    public bool HasBeenOpened()
    {
        return hasBeenOpened;
    }

    public bool IsOpen()
    {
        return isOpen;
    }

    public bool IsOpening()
    {
        return isOpening;
    }

    /// <summary>
    /// An enemy pushes the door open away from opener; instantly skips the swing. Locked, open or
    /// opening doors and dead enemies do nothing.
    /// </summary>
    public void ForceDoorOpenByEnemy(Transform opener, Enemy enemy, bool instantly)
    {
        if (!enemy.IsAlive())
        {
            return;
        }
        Open(opener, instantly);
    }

    /// <summary>
    /// Swings the door open away from opener. Locked, open or opening doors stay as they are.
    /// </summary>
    public void Open(Transform opener, bool instantly)
    {
        if (isLockedByKey || isOpen || isOpening)
        {
            return;
        }

        RememberClosedRotation();
        // The leaf runs from the hinge along its right (+x) axis; a positive turn about up swings
        // it towards the door's back, so an opener in front gets a positive turn and one behind a
        // negative one, and the door always swings away from the opener.
        float side = Vector3.Dot(transform.forward, opener.position - transform.position);
        float targetAngle = side > 0f ? openAngle : -openAngle;

        hasBeenOpened = true;

        if (instantly)
        {
            StopSwing();
            SetAngle(targetAngle);
            isOpen = true;
            return;
        }

        isOpening = true;
        StopSwing();
        swingCoroutine = StartCoroutine(SwingCo(targetAngle));
    }

    /// <summary>
    /// Swings the door back shut; it counts as closed from the moment it starts to swing.
    /// </summary>
    public void Close()
    {
        if (!isOpen && !isOpening)
        {
            return;
        }

        isOpen = false;
        isOpening = false;
        StopSwing();
        swingCoroutine = StartCoroutine(SwingCo(0f));
    }

    /// <summary>
    /// Turns the closed door by intensity times rattleAngle from its closed rotation (the sign
    /// picks the way); each rattle replaces the last, so the door never drifts. Open or moving
    /// doors do not rattle.
    /// </summary>
    public void RattleFromSmallEnemyGoingUnder(float intensity)
    {
        if (isOpen || isOpening || isSwinging)
        {
            return;
        }

        RememberClosedRotation();
        SetAngle(intensity * rattleAngle);
    }

    private IEnumerator SwingCo(float targetAngle)
    {
        isSwinging = true;
        while (currentAngle != targetAngle)
        {
            yield return null;
            SetAngle(Mathf.MoveTowards(currentAngle, targetAngle, swingSpeed * Time.deltaTime));
        }
        isSwinging = false;
        swingCoroutine = null;

        if (isOpening)
        {
            isOpening = false;
            isOpen = true;
        }
    }

    private void StopSwing()
    {
        if (swingCoroutine != null)
        {
            StopCoroutine(swingCoroutine);
            swingCoroutine = null;
        }
        isSwinging = false;
    }

    private void RememberClosedRotation()
    {
        if (!hasClosedRotation)
        {
            closedLocalEulerAngles = transform.localEulerAngles;
            hasClosedRotation = true;
        }
    }

    private void SetAngle(float angle)
    {
        currentAngle = angle;
        transform.localEulerAngles = closedLocalEulerAngles + new Vector3(0f, angle, 0f);
    }
}
