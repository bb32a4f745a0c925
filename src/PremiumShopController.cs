using UnityEngine;

// SCAFFOLD: members only, so that the build compiles; the premium shop issue gives it its behaviour.
public class PremiumShopController : MonoBehaviour {
	public GameObject gameData;
}
