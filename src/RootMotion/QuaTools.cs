using UnityEngine;

namespace RootMotion {
	// Utilities for Quaternions.
	public static class QuaTools {

		// Returns the inverse of Inverse(localSpace)*rotation
		public static Quaternion GetAxisConvert(Quaternion localSpace, Quaternion rotation) {
			// ConvertAxis(rotation, this result) gives back localSpace, since rotation *
			// Inverse(rotation) cancels.
			return Quaternion.Inverse(Quaternion.Inverse(localSpace) * rotation);
		}

		// Converts rotation into a different axis space.
		public static Quaternion ConvertAxis(Quaternion rotation, Quaternion axisConvert) {
			return rotation * axisConvert;
		}

		// Rotation from one vector to another, locked around an axis.
		public static Quaternion FromToAroundAxis(Vector3 fromDirection, Vector3 toDirection, Vector3 axis) {
			// Rotation from one vector to another
			Quaternion biasRotation = Quaternion.FromToRotation(fromDirection, toDirection);

			// Decompose that rotation into angle and axis
			float biasAngle = 0f;
            Vector3 biasAxis = Vector3.zero;
            biasRotation.ToAngleAxis(out biasAngle, out biasAxis);
			// ToAngleAxis yields a positive angle, so it is negated when biasAxis opposes axis,
			// e.g. biasAxis (0,-1,0) against up turns 90 into -90.
			float dot = Vector3.Dot (biasAxis, axis);
			if (dot < 0f) biasAngle = -biasAngle;

            // Rotation around the axis by the signed angle
			return Quaternion.AngleAxis (biasAngle, axis);
		}
	}
}
