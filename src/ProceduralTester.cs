/*
 * Holds two room references for testing and has no behaviour.
 */
using UnityEngine;

public class ProceduralTester : MonoBehaviour
{
    public ProceduralRoom room1;
    public ProceduralRoom room2;
}
