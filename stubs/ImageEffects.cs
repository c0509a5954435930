// Stand-ins for the camera image effects DepthOfField and NoiseEffect. Rendering is not rebuilt:
// they are plain components that can be enabled and disabled.
using UnityEngine;

public class DepthOfField : MonoBehaviour { }

public class NoiseEffect : MonoBehaviour { }
