/*
 * Void callback signatures taking nothing, a string, an int or a Unity Vector3.
 */
using UnityEngine;

namespace DCHandler
{
	public delegate void Handler();
	public delegate void HandlerString(string str);
	public delegate void HandlerInt(int num);
	public delegate void HandlerVector3(Vector3 vec);
}
