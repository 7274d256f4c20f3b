/*
 * Spins this object about its local up axis at a speed set by SpinLeft, SpinRight or StopSpinning.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoButtonController")]
public class tk2dDemoButtonController : MonoBehaviour
{
		private float spinSpeed = 0.0f;

		void Update()
		{
			// Scaling by deltaTime turns spinSpeed into degrees per second.
			transform.Rotate(Vector3.up, spinSpeed * Time.deltaTime);
		}

		void SpinLeft()
		{
			spinSpeed = 4.0f;
		}

		void SpinRight()
		{
			spinSpeed = -4.0f;
		}

		void StopSpinning()
		{
			spinSpeed = 0.0f;
		}
}
