/*
 * Follows the same pattern as the other cat controllers for a rig rooted at "Bip001", which has an
 * extra spine and neck bone. Start caches the hat and glasses anchors by bone path, then shows
 * those items when the Variables flags allow, using the current player's saved choices. Only hats
 * and glasses are handled.
 */
using UnityEngine;

public class NormalCatOutfitController : OutfitManager
{
    const string hatBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Hats";
    const string glassesBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Glasses";

    private Transform hatContainer;
    private Transform glassesContainer;

	private void Start ()
    {
        hatContainer = this.transform.FindChild(hatBody);
        glassesContainer = this.transform.FindChild(glassesBody);
        showOutfitOnStart();
    }

    public void showOutfitOnStart()
    {
        if (Variables.isHatOn)
        {
            showHat(UserPrefs.playerID);
        }
        if (Variables.isGlassesOn)
        {
            showGlasses(UserPrefs.playerID);
        }
    }

    public void showHat(int index)
    {
        setHat(hatContainer, index);
    }
    public void hideHat(int preHat)
    {
        resetHat(hatContainer, preHat);
    }

    public void showGlasses(int index)
    {
        setGlasses(glassesContainer, index);
    }
    public void hideGlasses(int preGlasses)
    {
        resetGlasses(glassesContainer, preGlasses);
    }
}
