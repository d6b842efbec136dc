/*
 * Holds inspector references to thirteen anchor transforms, one per field slot, for other
 * components to read; it has no behaviour.
 */
using UnityEngine;

public class Position : MonoBehaviour
{
    public Transform gkPos;
    public Transform def0Pos;
    public Transform def1Pos;
    public Transform def2Pos;
    public Transform def3Pos;
    public Transform mid0Pos;
    public Transform mid1Pos;
    public Transform mid2Pos;
    public Transform mid3Pos;
    public Transform atk0Pos;
    public Transform atk1Pos;
    public Transform atk2Pos;
    public Transform atk3Pos;
}
