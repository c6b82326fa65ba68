using UnityEngine;

public class UIListItem : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Hook for subclasses; the base item holds no state to reset.
    /// </summary>
    public virtual void Reset()
    {

    }
}
