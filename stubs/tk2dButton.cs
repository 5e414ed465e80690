// Stand-in for the UI toolkit's button component, which no registry serves: the scripts only set
// its enabled flag, so it is a component and nothing more. Clicks are routed by the start program.
using UnityEngine;

public class tk2dButton : MonoBehaviour { }
