// Small working replacement of the waypoint asset's SWS.splineMove: while enabled it moves its
// object toward the next waypoint at speed units a second.
using UnityEngine;

namespace SWS {

	public class splineMove : MonoBehaviour {
		public float speed = 5;
		public Vector3[] waypoints = new Vector3[0];
		int next;

		void Update () {
			if (next >= waypoints.Length) {
				return;
			}
			Vector3 way = waypoints [next] - transform.position;
			float step = speed * Time.deltaTime;
			if (way.magnitude <= step) {
				transform.position = waypoints [next];
				next++;
			} else {
				transform.position = transform.position + way * (step / way.magnitude);
			}
		}

		public void Stop () {
			enabled = false;
		}
	}
}
