/*
 * An empty script: attaching it adds no behaviour or fields.
 */
using UnityEngine;

public class level_secimi : MonoBehaviour
{
}
