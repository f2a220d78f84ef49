/// <summary>
/// At start, adds a BoxCollider to each entry of boxColliders and a MeshCollider to each entry of
/// meshColliders.
/// </summary>
[System.Serializable]
public class ColliderPlacer : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject[] boxColliders;
	public UnityEngine.GameObject[] meshColliders;
	public ColliderPlacer() {
	}
	public void Start() {
		int item = default(int);
		item = 0;
		UnityEngine.GameObject[] boxObjects = boxColliders;
		for (; (item < boxObjects.Length); ++item) {
			// An empty slot is filled with the root object "/box_collider". Because boxObjects
			// shares the array, this also changes the field. If no such object exists, the slot
			// stays null.
			if (boxObjects[item] == null) boxObjects[item] = UnityEngine.GameObject.Find("/box_collider");
			boxObjects[item].gameObject.AddComponent("BoxCollider");
		}
		item = 0;
		UnityEngine.GameObject[] meshObjects = meshColliders;
		for (; (item < meshObjects.Length); ++item) {
			// Same fallback as above, using the root object "/mesh_collider".
			if (meshObjects[item] == null) meshObjects[item] = UnityEngine.GameObject.Find("/mesh_collider");
			meshObjects[item].gameObject.AddComponent("MeshCollider");
		}
	}
	public void Update() {
	}
	public void Main() {
	}
}
