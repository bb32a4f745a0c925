/*
 * Hides every assigned sprite object at start, then shows one picked at random.
 */
using UnityEngine;

public class RandomSpriteGenerator : MonoBehaviour {

	public GameObject[] sprites;
	public int count;
	public int spriteID;

	void Start () {
		count = sprites.Length;

		for (int i=0; i<count; i++) {
			if(sprites[i] != null)
				sprites[i].SetActive(false);
		}

		spriteID = Random.Range(0, count);
		// An empty slot steps down to the nearest earlier filled entry; reaching -1 shows nothing.
		while (sprites[spriteID] == null) {
			spriteID--;
			if(spriteID < 0) break;
		}
		
		if (spriteID >= 0)
			sprites[spriteID].SetActive(true);
	}
}
