/*
 * Static helpers that compare floats within a fixed tolerance and flatten 3D points onto XZ.
 */
using UnityEngine;
using UnityEngine.Serialization;

		public class DalneroClass_PTools_ : MonoBehaviour {
		

		public static bool  isFloatEqual (float a,float b){
			// Absolute tolerance, so 1.005 equals 1.0 but 1.02 does not.
			return Mathf.Abs(a - b) < 0.01f;
		}
		

		public static Vector2  Vector3ToVector2_ExceptY (Vector3 temp){
			// Drops y and keeps z as the second component, e.g. (1,5,2) becomes (1,2).
			return new Vector2(temp.x, temp.z);
		}
		

	}
