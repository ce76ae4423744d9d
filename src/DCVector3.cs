using System;
using UnityEngine;

/// <summary>
/// A position that can be saved with the user data (Vector3 itself is not serializable).
/// </summary>
[Serializable]
public class DCVector3 {
	public float	x;
	public float	y;
	public float	z;

	public DCVector3(float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public Vector3	getVector3() {
		return new Vector3(x, y, z);
	}

	public void	setVector3(Vector3 v) {
		x = v.x;
		y = v.y;
		z = v.z;
	}
}
