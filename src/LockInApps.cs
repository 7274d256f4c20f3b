/*
 * Empty MonoBehaviour that adds no fields or methods.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour {
}
