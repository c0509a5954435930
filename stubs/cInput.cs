// Stand-in for the cInput key-binding plug-in: each named input hands on to the engine's Input
// under the same name.
using UnityEngine;

public static class cInput
{
	public static float GetAxis(string name) => Input.GetAxis(name);

	public static bool GetKey(string name) => Input.GetKey(name);
}
