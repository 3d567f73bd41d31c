/*
 * An empty script on the power object; tests check only its enabled flag.
 */
using UnityEngine;

public class Power : MonoBehaviour {
}
