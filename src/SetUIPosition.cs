using UnityEngine;
using DG.Tweening;

/// <summary>
/// Holds a table file name, a name index and a z flag for one UI object, set in the inspector.
/// </summary>
public class SetUIPosition : MonoBehaviour {
	public string fileName;
	public int nameIndex;
	public bool zEnable;

	void Start () {
	}
}
