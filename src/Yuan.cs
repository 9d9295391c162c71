/*
 * Draws a gizmo circle of m_Radius in the local x-z plane of m_Transform, as line segments
 * stepping m_Theta radians, in m_Color; the previous gizmo matrix and colour are restored
 * afterwards.
 */
using UnityEngine;

public class Yuan : MonoBehaviour {

	public Transform m_Transform;
	public float m_Radius = 1f;
	public float m_Theta =0.1f;
	public Color m_Color = Color.green;

	// Use this for initialization
	void Start () {
	
	}

	void OnDrawGizmos()
	{
		if (m_Transform == null)
		{
			return;
		}

		// The lower bound keeps the loop finite; the default 0.1 rad yields 63 points.
		if (m_Theta < 0.0001f)
		{
			m_Theta = 0.0001f;
		}

		Matrix4x4 oldM = Gizmos.matrix;

		Gizmos.matrix = m_Transform.localToWorldMatrix;

		Color oldColor = Gizmos.color;
		Gizmos.color = m_Color;

		Vector3 v = Vector3.zero;
		Vector3 first = Vector3.zero;

		for (float i = 0; i < Mathf.PI*2; i += m_Theta)
		{
			float x = m_Radius * Mathf.Cos(i);
			float z = m_Radius * Mathf.Sin(i);

			Vector3 newv = new Vector3(x, 0, z);

			if (i == 0)
			{
				first = newv;
			}
			else
			{
				Gizmos.DrawLine(v, newv);
			}

			v = newv;

		}

		// Closes the circle by joining the last sampled point back to the first.
		Gizmos.DrawLine(first, v);

		Gizmos.color = oldColor;
		Gizmos.matrix = oldM;
	}
}
