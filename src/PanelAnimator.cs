using UnityEngine;

/// <summary>
/// One cutscene panel: it appears offset by offsetX/offsetY from where it was spawned, slides back
/// at moveSpeed units a second and fades in at fadeInSpeed alpha a second. "DestroyPanels" removes
/// it, when a skipped page is shown whole.
/// </summary>
public class PanelAnimator : MonoBehaviour {
	public float offsetX;
	public float offsetY;
	public float moveSpeed;
	public float fadeInSpeed;
	
	Vector3 target;
	
	void OnEnable () {
		Messenger.AddListener("DestroyPanels", OnDestroyPanels);
	}
	
	void OnDisable () {
		Messenger.RemoveListener("DestroyPanels", OnDestroyPanels);
	}
	
	void Start () {
		target = transform.position;
		transform.position = target + new Vector3(offsetX, offsetY, 0);
		GetComponent<tk2dBaseSprite>().color = new Color(1, 1, 1, 0);
	}
	
	void Update () {
		transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);
		Color color = GetComponent<tk2dBaseSprite>().color;
		color.a = Mathf.Min(1, color.a + fadeInSpeed * Time.deltaTime);
		GetComponent<tk2dBaseSprite>().color = color;
	}
	
	void OnDestroyPanels () {
		Destroy(gameObject);
	}
}
