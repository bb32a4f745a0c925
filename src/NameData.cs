using UnityEngine;

public class NameData : MonoBehaviour {
	public string[,] weaponName;
	public string[,] weaponDesc;
	public string[,] upgradeName;
	public string[,] upgradeDesc;
	public string[,] upgradeCatName;
	public string[,] upgradeCatDesc;
	public string[] premiumName;
	public string[] premiumDesc;
	
	void Awake() {
		InputWeaponName();
		InputWeaponDesc();
		InputUpgradeName();
		InputUpgradeDesc();
		InputUpgradeCatName();
		InputUpgradeCatDesc();
		InputPremiumName();
		InputPremiumDesc();
	}
	
	void InputWeaponName() {
		weaponName = new string[5,5];
		for (int i=0 ; i<5 ; i++) {
			for (int j=0 ; j<5 ; j++) {
#if UNITY_FLASH
				weaponName[i,j]= Localization.instance.Get("weaponName"+i+j);
#else
				weaponName[i,j]= Localization.instance.Get("weaponName"+i+j);
#endif
			}
		}
	}
	
	void InputWeaponDesc() {
		weaponDesc = new string[5,5];
		for (int i=0 ; i<5 ; i++) {
			for (int j=0 ; j<5 ; j++) {
#if UNITY_FLASH
				weaponDesc[i,j] = (Localization.instance.Get("weaponDesc"+i+j)).Replace("\\n", "\n");
#else
				weaponDesc[i,j] = (Localization.instance.Get("weaponDesc"+i+j)).Replace("\\n", "\n");
#endif
			}
		}
	}
	void InputUpgradeCatName() {
		upgradeCatName = new string[3,5];
		upgradeCatName[0,0] = "Babe Rude";
		upgradeCatName[0,1] = "ABG";
		upgradeCatName[0,2] = "ABBA";
		upgradeCatName[0,3] = "GOO";
		upgradeCatName[0,4] = "GOO";
		upgradeCatName[1,0] = "Short";
		upgradeCatName[1,1] = "Medium";
		upgradeCatName[1,2] = "Long";
		upgradeCatName[1,3] = "Very Long";
		upgradeCatName[1,4] = "Very Long";
		upgradeCatName[2,0] = "MultiCat";
		upgradeCatName[2,1] = "MultiCat";
	}
	
	void InputUpgradeCatDesc() {
		upgradeCatDesc = new string[3,5];
		upgradeCatDesc[0,0] = "Baseball Cannon,\nFires hi-speed baseball";
		upgradeCatDesc[0,1] = "Automatic Baseball Gun,\nRapid firing baseball launcher";
		upgradeCatDesc[0,2] = "Arsenal Burning Baseball Artillery,\nFires molting fireball";
		upgradeCatDesc[0,3] = "Gunvolt Organic Osmosis,\nFires radioactive baseball";
		upgradeCatDesc[0,4] = "Gunvolt Organic Osmosis,\nFires radioactive baseball";
		upgradeCatDesc[1,0] = "Short Time";
		upgradeCatDesc[1,1] = "Medium Time";
		upgradeCatDesc[1,2] = "Long Time";
		upgradeCatDesc[1,3] = "Very Long Time";
		upgradeCatDesc[1,4] = "Very Long Time";
		upgradeCatDesc[2,0] = "Now You've got double!!!";
		upgradeCatDesc[2,1] = "Now You've got double!!!";
	}

	void InputUpgradeName() {
		upgradeName = new string[13,4];
		for (int i=0 ; i<13 ; i++) {
			for (int j=0 ; j<4 ; j++) {
#if UNITY_FLASH
				upgradeName[i,j] = Localization.instance.Get("upgradeName"+i+j);
#else
				upgradeName[i,j] = Localization.instance.Get("upgradeName"+i+j);
#endif
			}
		}
	}
	
	void InputUpgradeDesc() {
		upgradeDesc = new string[13,4];
		for (int i=0 ; i<13 ; i++) {
			for (int j=0 ; j<4 ; j++) {
#if UNITY_FLASH
				upgradeDesc[i,j] = (Localization.instance.Get("upgradeDesc"+i+j)).Replace("\\n", "\n");
#else
				upgradeDesc[i,j] = (Localization.instance.Get("upgradeDesc"+i+j)).Replace("\\n", "\n");
#endif
			}
		}
	}
	
	void InputPremiumName() {
		premiumName = new string[8];
		for (int i=0 ; i<premiumName.Length ; i++) {
#if UNITY_FLASH
			premiumName[i] = Localization.instance.Get("premName"+(i+1));
#else
			premiumName[i] = Localization.instance.Get("premName"+(i+1));
#endif
		}
	}
	
	void InputPremiumDesc() {
		premiumDesc = new string[8];
		for (int i=0 ; i<premiumName.Length ; i++) {
#if UNITY_FLASH
			premiumDesc[i] = (Localization.instance.Get("premConfirm"+(i+1))).Replace("\\n", "\n");
#else
			premiumDesc[i] = (Localization.instance.Get("premConfirm"+(i+1))).Replace("\\n", "\n");
#endif
		}
	}
}
