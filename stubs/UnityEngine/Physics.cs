// Stand-in for the Unity engine: 2D colliders, layer masks and point queries (no rigid bodies, no solving:
// only the overlaps that the scripts ask for and the trigger messages that the engine sends).
namespace UnityEngine {
	public struct LayerMask {
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
	}

	public class Collider2D : Behaviour {
		public Vector2 offset;
		// the world box: position + offset x scale, size x scale
		internal virtual bool Box(out Vector2 min, out Vector2 max) { min = max = default; return false; }
		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size;
		internal override bool Box(out Vector2 min, out Vector2 max) {
			Vector3 p = transform.position, s = transform.lossyScale;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			float hw = Mathf.Abs(size.x * s.x) / 2, hh = Mathf.Abs(size.y * s.y) / 2;
			min = new Vector2(cx - hw, cy - hh);
			max = new Vector2(cx + hw, cy + hh);
			return true;
		}
		internal override void CopyFrom(Component src) {
			BoxCollider2D b = (BoxCollider2D)src;
			offset = b.offset; size = b.size; enabled = b.enabled;
		}
	}

	public static class Physics2D {
		public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, -1); }
		public static Collider2D OverlapPoint(Vector2 point, int layerMask) {
			foreach (Component c in Engine.Components()) {
				if (c is Collider2D col && col.Live && (layerMask & (1 << col.gameObject.layer)) != 0 && col.Box(out Vector2 min, out Vector2 max)) {
					if (min.x <= point.x && point.x <= max.x && min.y <= point.y && point.y <= max.y) { return col; }
				}
			}
			return null;
		}
	}
}
