/*
 * Drives one expandable entry in the shop list. A click collapses every other entry through a
 * "DeselectAllItems" broadcast carrying this entry's itemNum, then toggles this one. The
 * BoxCollider is resized to match, and the camera is scrolled so the opened entry stays in view.
 * While the entry is open, CheckButtons sets the per-level purchase buttons (icon, padlock, shine,
 * scale animation) from the level and unlock tables on the ShopSelectionController found by tag.
 * OnUpdateItemInfo rewrites the labels and current-level sprites and then reruns CheckButtons. The
 * purchase buttons call back into OpenConfirmation and OpenWarning, which answer with Messenger
 * broadcasts.
 */
using UnityEngine;

public class ShopSelectionButton : MonoBehaviour {
    /// <summary>
    /// Overwritten in Awake by the object tagged "listSelection", so any value set in the inspector
    /// is lost; OnUpdateItemInfo looks it up again.
    /// </summary>
    public GameObject controller;
    public GameObject camera;
    /// <summary>
    /// Panel shown only while selected; SelectItem also switches on each of its direct children.
    /// </summary>
    public GameObject expanded;

    /// <summary>
    /// One button per purchasable level; CheckButtons indexes 4, 3, 1 or 4 of them by itemType, so
    /// the array and the sprite arrays below need at least that many entries.
    /// </summary>
    public GameObject[] buttonsPurchase;

    public GameObject[] spritesFrame;
    public GameObject[] spritesIcon;
    public GameObject[] spritesPadlock;
    public GameObject[] spritesShine;

    public GameObject spriteShopFrame;
    public GameObject spriteShopShine;

    /// <summary>
    /// The weapon and plain upgrade branches of OnUpdateItemInfo write indexes 0 and 1; the
    /// category branches loop over currentLevelsIcon.Length and use the same index into labelNames
    /// and currentLevelsLevel.
    /// </summary>
    public GameObject[] currentLevelsIcon;
    public GameObject[] currentLevelsLevel;

    public GameObject labelLevel;
    public GameObject[] labelNames;
    public GameObject labelDesc;

    /// <summary>
    /// 1-based: values below 5 read weaponLevels[itemNum - 1], all others read
    /// upgradeLevels[itemNum - 5]; 17 to 19 also read the category name tables at row itemNum - 17.
    /// itemLevelUnlocked is always read at row itemNum - 1.
    /// </summary>
    public int itemNum;
    public int itemType; //0 = weapon, 1 = upgrade, 2 = upgrade can't buy++, 3 = category item
    public bool selected;
    /// <summary>
    /// Header entries get taller colliders and different camera margins and offsets.
    /// </summary>
    public bool header;

    public tk2dSpriteCollectionData spriteCollectionShopFrame;
    public tk2dSpriteCollectionData[] spriteCollectionsButton;
    public tk2dSpriteCollectionData[] spriteCollectionsIcon;
    public tk2dSpriteCollectionData[] spriteCollectionsLevel;

    private ShopUnlockNowController _unlockNowController;
    /// <summary>
    /// Taken from the object named "UnlockNow"; OpenWarning forwards the item to it.
    /// </summary>
    private UnlockNowButton _unlockButton;

    /// <summary>
    /// Runs before Start, so controller is set by the time Start reads it. If either lookup finds
    /// nothing, the chained GetComponent throws a NullReferenceException.
    /// </summary>
    void Awake() {
        controller = GameObject.FindGameObjectWithTag("listSelection");
        _unlockButton = GameObject.Find("UnlockNow").GetComponent<UnlockNowButton>();
    }

    /// <summary>
    /// Each listener here has a matching RemoveListener in OnDisable; keep the names and delegate
    /// signatures of the two lists identical.
    /// </summary>
    void OnEnable() {
        Messenger.AddListener("UpdateItemInfo", OnUpdateItemInfo);
        Messenger.AddListener<int>("DeselectAllItems", OnDeselectAllItems);
        Messenger.AddListener("CloseAllItems", OnCloseAllItems);
    }

    void OnDisable() {
        Messenger.RemoveListener("UpdateItemInfo", OnUpdateItemInfo);
        Messenger.RemoveListener<int>("DeselectAllItems", OnDeselectAllItems);
        Messenger.RemoveListener("CloseAllItems", OnCloseAllItems);
    }

    /// <summary>
    /// Gives every purchase button a reference back to this entry, then starts collapsed, which
    /// also sets the collapsed collider size.
    /// </summary>
    void Start() {
        _unlockNowController = controller.GetComponent<ShopUnlockNowController>();

		for(int i = 0; i < buttonsPurchase.Length; i++) {
            buttonsPurchase[i].GetComponent<ButtonPurchase>().selection = this.gameObject;
        }
        DeselectItem();
    }

    /// <summary>
    /// The broadcast goes first. Other entries collapse, and this entry receives it but skips
    /// itself, so selected still holds the pre-click state when the toggle reads it. The camera is
    /// only adjusted when opening, and CheckButtons does nothing when the entry is collapsed.
    /// </summary>
    void OnClick() {
        Messenger.Broadcast<int>("DeselectAllItems", itemNum);

        if(selected) {
            DeselectItem();
        } else {
			SelectItem();
        }

        Messenger.Broadcast<int,bool>("ToggleItem", itemNum, selected);
        if(selected) {
            CheckCamera();
        }

        CheckButtons();
    }

    /// <summary>
    /// except is the clicked entry's itemNum; any entry sharing that number would stay open too.
    /// </summary>
    void OnDeselectAllItems(int except) {
        if(except != itemNum) {
            DeselectItem();
        }
    }

    /// <summary>
    /// Collapses this entry, reports the closed state with ToggleItem, and then still runs the
    /// camera check.
    /// </summary>
    void OnCloseAllItems() {
        DeselectItem();
        Messenger.Broadcast<int,bool>("ToggleItem", itemNum, selected);
        CheckCamera();
    }

    /// <summary>
    /// Only direct children are reactivated; deeper descendants keep their own active flags.
    /// </summary>
    void SelectItem() {
        selected = true;

        expanded.SetActive(true);

        foreach(Transform child in expanded.transform) {
            child.gameObject.SetActive(true);
        }

		for (int i = 0; i < spritesShine.Length; i++) {
            spritesShine[i].GetComponent<tk2dAnimatedSprite>().PlayFromFrame(1);
        }

		// The collider grows downward while its top edge stays at y = 15. Plain: collapsed 30 high
		// centred at 0 gives 0 + 15; expanded 60 centred at -15 gives -15 + 30. Header: collapsed
		// 50 at -10 and expanded 80 at -25 both top out at 15.
		if(header) {
			GetComponent<BoxCollider>().size = new Vector3(120, 80, 30);
			GetComponent<BoxCollider>().center = new Vector3(0, -20-5, 0);
		} else {
			GetComponent<BoxCollider>().size = new Vector3(120, 60, 30);
			GetComponent<BoxCollider>().center = new Vector3(0, -10-5, 0);
		}
    }

    void DeselectItem() {
        selected = false;

        expanded.SetActive(false);

		if(header) {
			GetComponent<BoxCollider>().size = new Vector3(120, 50, 30);
			GetComponent<BoxCollider>().center = new Vector3(0, -10, 0);
		} else {
			GetComponent<BoxCollider>().size = new Vector3(120, 30, 30);
			GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
		}
    }

    /// <summary>
    /// Offers a purchase only when the owned level is strictly below the requested one; otherwise
    /// it broadcasts "OpenWarning" with true. Example: a weapon with weaponLevels[itemNum - 1] = 1
    /// gets a confirmation for level 2 and a warning for level 1. All three upgrade types compare
    /// against upgradeLevels[itemNum - 5]. Any other itemType broadcasts nothing.
    /// </summary>
    public void OpenConfirmation(int level) {
        if(itemType == 0 ) {
            if(controller.GetComponent<ShopSelectionController>().weaponLevels[itemNum - 1] < level) {
                Messenger.Broadcast<int, int, int>("OpenConfirmation", itemNum, level, itemType);
            } else {
                Messenger.Broadcast<bool, int, int>("OpenWarning", true, itemNum, level);
            }
        } else if(itemType == 1 || itemType == 2) {
            if(controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5] < level) {
                Messenger.Broadcast<int, int, int>("OpenConfirmation", itemNum, level, itemType);
            } else {
                Messenger.Broadcast<bool, int, int>("OpenWarning", true, itemNum, level);
            }
        } else if(itemType == 3) {
            if(controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5] < level) {
                Messenger.Broadcast<int, int, int>("OpenConfirmation", itemNum, level, itemType);
            } else {
                Messenger.Broadcast<bool, int, int>("OpenWarning", true, itemNum, level);
            }
        }
    }

    /// <summary>
    /// Hands the item and level to the unlock button first, then broadcasts "OpenWarning" with
    /// false.
    /// </summary>
    public void OpenWarning(int level) {
        _unlockButton.OnOpenUnlock(itemNum, level, itemType);

        Messenger.Broadcast<bool, int, int>("OpenWarning", false, itemNum, level);
    }

    /// <summary>
    /// Runs only while selected. Padlocks are only ever switched off here, never on, so a padlock
    /// keeps whatever state it already had unless a rule clears it. Shine and scale are reset at
    /// the start of each level's pass. The shine test reads the padlock after the unlock rules, so
    /// those rules must stay first.
    /// </summary>
    void CheckButtons() {
        if(itemType == 0 && selected) {
            spriteCollectionsButton = new tk2dSpriteCollectionData[4];
            for (int i = 0; i < 4; i++) {
                spritesShine[i].SetActive(false);
                buttonsPurchase[i].GetComponent<AnimateScale>().isAnimating = false;
                spritesIcon[i].GetComponent<tk2dSprite>().spriteId = spritesIcon[i].GetComponent<tk2dSprite>().GetSpriteIdByName("weapon" + itemNum + "_" + (i + 1));
                Debug.Log("Check : " + controller.GetComponent<ShopSelectionController>().itemLevelUnlocked[itemNum - 1, (i + 1)]);
                // When level i is unlocked, the padlock clears if the owned level is at least i,
                // and the last level (i == 3) always clears. When it is not unlocked, the padlock
                // clears only at weaponLevels 4. The GameData weaponUnlock flag clears it as well.
                if(controller.GetComponent<ShopSelectionController>().itemLevelUnlocked[itemNum - 1, (i + 1)] ) {
                    if(controller.GetComponent<ShopSelectionController>().weaponLevels[itemNum - 1] >= i) {
                        spritesPadlock[i].SetActive(false);
                    } else if(i == 3) {
                        spritesPadlock[i].SetActive(false);
                    }
                }else {
                    if(controller.GetComponent<ShopSelectionController>().weaponLevels[itemNum - 1] == 4) {
                        spritesPadlock[i].SetActive(false);
                    }
                }

                if(controller.GetComponent<ShopSelectionController>().gameData.GetComponent<GameData>().weaponUnlock[itemNum - 1, i]) {
                    spritesPadlock[i].SetActive(false);
                }

                // Shine marks the owned and higher levels that are not padlocked; the last level
                // shines but never scale-animates. Example: weaponLevels = 1 with every level
                // unlocked clears padlocks 0, 1 and 3. Level 2 stays locked, so only levels 1 and
                // 3 shine, and only level 1 animates.
                if(controller.GetComponent<ShopSelectionController>().weaponLevels[itemNum - 1] <= i) {
                    if(!spritesPadlock[i].activeInHierarchy) {
                        spritesShine[i].SetActive(true);

                        if(i != 3) {
                            buttonsPurchase[i].GetComponent<AnimateScale>().isAnimating = true;
                        }
                    }
                }
            }
        } else if(itemType == 1 && selected) {
            // Same rules as the weapon branch over three levels: the last index is 2, the
            // clear-all level is 3, and there is no GameData weaponUnlock check.
            spriteCollectionsButton = new tk2dSpriteCollectionData[3];

            for (int i = 0; i < 3; i++) {
                spritesShine[i].SetActive(false);
                buttonsPurchase[i].GetComponent<AnimateScale>().isAnimating = false;
                spritesIcon[i].GetComponent<tk2dSprite>().spriteId = spritesIcon[i].GetComponent<tk2dSprite>().GetSpriteIdByName("upgrade" + (itemNum - 4) + "_" + (i + 1));
    
                if(controller.GetComponent<ShopSelectionController>().itemLevelUnlocked[itemNum - 1, (i + 1)]) {
                    if(controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5] >= i) {
                        spritesPadlock[i].SetActive(false);
                    } else if(i == 2) {
                        spritesPadlock[i].SetActive(false);
                    }
                }else {
                    if(controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5] == 3) {
                        spritesPadlock[i].SetActive(false);
                    }
                }
                
                if(controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5] <= i) {
                    if(!spritesPadlock[i].activeInHierarchy) {
                        spritesShine[i].SetActive(true);
                        if(i != 2) {
                            buttonsPurchase[i].GetComponent<AnimateScale>().isAnimating = true;
                        }
                    }
                }
            }
        } else if(itemType == 2 && selected) {
            // Single-button upgrade: the padlock is always cleared, and the button shines only
            // while upgradeLevels is still 0. It never scale-animates.
            spritesShine[0].SetActive(false);
            buttonsPurchase[0].GetComponent<AnimateScale>().isAnimating = false;
            spriteCollectionsButton = new tk2dSpriteCollectionData[1];

            Debug.Log("Sprites Icon = upgrade" + (itemNum - 4) + "_1");
            spritesIcon[0].GetComponent<tk2dSprite>().spriteId = spritesIcon[0].GetComponent<tk2dSprite>().GetSpriteIdByName("upgrade" + (itemNum - 4) + "_1");
            spritesPadlock[0].SetActive(false);

                if(controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5] < 1) {
                    if(!spritesPadlock[0].activeInHierarchy) {
                        spritesShine[0].SetActive(true);
                    }
                }

        } else if(itemType == 3 && selected) {
            // Category items walk four levels. A padlock clears only when the level is unlocked
            // and the owned level is at least i. There is no last-level exception, and every
            // shining level animates, including the last.
            spriteCollectionsButton = new tk2dSpriteCollectionData[3];
            for (int i = 0; i < 4; i++) {
                spritesShine[i].SetActive(false);
                buttonsPurchase[i].GetComponent<AnimateScale>().isAnimating = false;

                Debug.Log("Sprites Icon = upgrade" + (itemNum - 4) + "_1");
                spritesIcon[i].GetComponent<tk2dSprite>().spriteId = spritesIcon[i].GetComponent<tk2dSprite>().GetSpriteIdByName("upgrade" + (itemNum - 4) + "_" + (i+1));
                if(controller.GetComponent<ShopSelectionController>().itemLevelUnlocked[itemNum - 1, (i + 1)]) {
                    if(controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5] >= i) {
                        spritesPadlock[i].SetActive(false);
                    }
                }
                
                if(controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5] <= i) {
                    if(!spritesPadlock[i].activeInHierarchy) {
                        spritesShine[i].SetActive(true);
                        buttonsPurchase[i].GetComponent<AnimateScale>().isAnimating = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Looks the controller up again and fills the labels from the NameData tables, indexed by
    /// [row, current level], so each table needs a column for every reachable level. Example icon
    /// names: weapon 2 at level 3 becomes "weapon2_3" in frame "frame_upgrade_3"; upgrade 7 at
    /// level 1 becomes "upgrade3_1" with name row 2; category 18 becomes row 1 and
    /// "cat_13_&lt;level&gt;".
    /// </summary>
    void OnUpdateItemInfo() {
        controller = GameObject.FindGameObjectWithTag("listSelection");
        spriteCollectionsLevel = new tk2dSpriteCollectionData[2];
        spriteCollectionsIcon = new tk2dSpriteCollectionData[2];
        if(itemNum < 5) {
            for (int i = 0; i < 2; i++) {
                labelNames[i].GetComponent<tk2dTextMesh>().text =  controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().weaponName[itemNum - 1, controller.GetComponent<ShopSelectionController>().weaponLevels[itemNum - 1]];
                // Commit rebuilds the tk2dTextMesh after its text changes.
                labelNames[i].GetComponent<tk2dTextMesh>().Commit();

                currentLevelsLevel[i].GetComponent<tk2dSprite>().spriteId = currentLevelsLevel[i].GetComponent<tk2dSprite>().GetSpriteIdByName("frame_upgrade_" + controller.GetComponent<ShopSelectionController>().weaponLevels[itemNum - 1]);
                currentLevelsIcon[i].GetComponent<tk2dSprite>().spriteId = currentLevelsIcon[i].GetComponent<tk2dSprite>().GetSpriteIdByName("weapon" + itemNum + "_" + controller.GetComponent<ShopSelectionController>().weaponLevels[itemNum - 1]);
            }
            labelDesc.GetComponent<tk2dTextMesh>().text =  controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().weaponDesc[itemNum - 1, controller.GetComponent<ShopSelectionController>().weaponLevels[itemNum - 1]];
            labelDesc.GetComponent<tk2dTextMesh>().Commit();
        } else if(itemNum == 18 || itemNum == 17) {
            for (int i = 0; i < currentLevelsIcon.Length; i++) {
                int curLvl = controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5];
                string curLvlName = controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().upgradeCatName[itemNum - 17, controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]];
                labelNames[i].GetComponent<tk2dTextMesh>().text = controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().upgradeCatName[itemNum - 17, controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]];
                labelNames[i].GetComponent<tk2dTextMesh>().Commit();
                currentLevelsLevel[i].GetComponent<tk2dSprite>().spriteId = currentLevelsLevel[i].GetComponent<tk2dSprite>().GetSpriteIdByName("frame_upgrade_" + controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]);
                currentLevelsIcon[i].GetComponent<tk2dSprite>().spriteId = currentLevelsIcon[i].GetComponent<tk2dSprite>().GetSpriteIdByName("cat_" + (itemNum - 5) + "_" + controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]);
            }
            labelDesc.GetComponent<tk2dTextMesh>().text =  controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().upgradeCatDesc[itemNum - 17, controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]];
            labelDesc.GetComponent<tk2dTextMesh>().Commit();
        } else if(itemNum == 19) {
            for (int i = 0; i < currentLevelsIcon.Length; i++) {
                int curLvl = controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5];
                string curLvlName = controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().upgradeCatName[itemNum - 17, controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]];
                labelNames[i].GetComponent<tk2dTextMesh>().text = controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().upgradeCatName[itemNum - 17, controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]];
                labelNames[i].GetComponent<tk2dTextMesh>().Commit();
                currentLevelsLevel[i].GetComponent<tk2dSprite>().spriteId = currentLevelsLevel[i].GetComponent<tk2dSprite>().GetSpriteIdByName("frame_upgrade_" + controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]);
                currentLevelsIcon[i].GetComponent<tk2dSprite>().spriteId = currentLevelsIcon[i].GetComponent<tk2dSprite>().GetSpriteIdByName("cat_" + (itemNum - 5) + "_" + controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]);
            }
            labelDesc.GetComponent<tk2dTextMesh>().text =  controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().upgradeCatDesc[itemNum - 17, controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]];
            labelDesc.GetComponent<tk2dTextMesh>().Commit();
        }  else {//upgrade
            for (int i = 0; i < 2; i++) {
                int curLvl = controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5];
                string curLvlName = controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().upgradeName[itemNum - 5, controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]];
                labelNames[i].GetComponent<tk2dTextMesh>().text = controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().upgradeName[itemNum - 5, controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]];
                labelNames[i].GetComponent<tk2dTextMesh>().Commit();
                currentLevelsLevel[i].GetComponent<tk2dSprite>().spriteId = currentLevelsLevel[i].GetComponent<tk2dSprite>().GetSpriteIdByName("frame_upgrade_" + controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]);
                currentLevelsIcon[i].GetComponent<tk2dSprite>().spriteId = currentLevelsIcon[i].GetComponent<tk2dSprite>().GetSpriteIdByName("upgrade" + (itemNum - 4) + "_" + controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]);
            }
            labelDesc.GetComponent<tk2dTextMesh>().text =  controller.GetComponent<ShopSelectionController>().gameData.GetComponent<NameData>().upgradeDesc[itemNum - 5, controller.GetComponent<ShopSelectionController>().upgradeLevels[itemNum - 5]];
            labelDesc.GetComponent<tk2dTextMesh>().Commit();
        }

        // Restarts the shine animation, then refreshes the purchase buttons so they match the new
        // levels; CheckButtons does nothing if the entry is collapsed.
        for (int i = 0; i < spritesShine.Length; i++) {
            spritesShine[i].GetComponent<tk2dAnimatedSprite>().PlayFromFrame(1);
        }

        CheckButtons();
    }

    /// <summary>
    /// Compares world y values. The camera moves down when it sits more than 0.64 below the entry.
    /// It moves up when it sits more than 0.13 (header) or 0.33 (plain) above. Example: an entry at
    /// y = 2 with the camera at 1.2 shifts down because 1.2 &lt; 1.36; a plain entry with the
    /// camera at 2.4 shifts up because 2.4 &gt; 2.33.
    /// </summary>
    void CheckCamera() {
		if(header) {
			if (camera.transform.position.y < this.transform.position.y - 0.64f) {
            	ShiftCameraDown();
       		} else if (camera.transform.position.y > this.transform.position.y + 0.13f) {
           		 ShiftCameraUp();
        	}
		} else {
	        if(camera.transform.position.y < this.transform.position.y - 0.64f) {
	            ShiftCameraDown();
	        } else if(camera.transform.position.y > this.transform.position.y + 0.33f) {
	            ShiftCameraUp();
	        }
		}
    }

    /// <summary>
    /// Sets camera y to the entry's localPosition.y plus 0.4 for headers or 0.6 otherwise, keeping
    /// the camera's x and z.
    /// </summary>
    void ShiftCameraUp() {
		if(header) {
			camera.transform.position = new Vector3(camera.transform.position.x, this.transform.localPosition.y + 0.4f, camera.transform.position.z);
		} else {
       		camera.transform.position = new Vector3(camera.transform.position.x, this.transform.localPosition.y + 0.6f, camera.transform.position.z);
		}
    }
    
    /// <summary>
    /// Puts camera y level with the entry's localPosition.y; x and z are unchanged.
    /// </summary>
    void ShiftCameraDown() {
        camera.transform.position = new Vector3(camera.transform.position.x, this.transform.localPosition.y, camera.transform.position.z);
    }
}
